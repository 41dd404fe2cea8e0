/*
 * Static holder for the register number; the static constructor runs LoadConfiguration once before
 * first use, and RegisterNumber returns the cached field, which is 0 until it is assigned.
 */
using System;

namespace ValraVia.Tool
{
    public static class StoreAdminConfiguration
    {
        private static Int32 registerNumber;

        static StoreAdminConfiguration()
        {
            LoadConfiguration();
        }

        public static void LoadConfiguration()
        {
        }

        public static Int32 RegisterNumber
        {
            get { return registerNumber; }
        }
    }
}
