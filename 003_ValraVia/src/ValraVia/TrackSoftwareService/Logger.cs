/*
 * Static entry point for writing a log message from the service.
 */
namespace ValraVia.TrackSoftwareService
{
    public static class Logger
    {
        public static void Log(string message)
        {
           
        }
    }
}
