/*
 * Static logging entry points that each accept a message string and return at once with no effect,
 * so callers need no setup or call order.
 */
using Microsoft.Win32;

namespace ValraVia.Activities
{
    public static class Logger
    {
        public static void Log(string message)
        {
        }

        public static void ForceLog(string message)
        {
        }

        private static void LogToFile(bool force, string message)
        {
        }

        public static void LogSnF(string message)
        {
        }
    }
}
