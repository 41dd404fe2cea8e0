/*
 * Static holder for a store register number; the static constructor runs LoadConfiguration once,
 * before the class is first used.
 */
using RMSDB.Payments.Configuration;

namespace ValraVia.TrackSoftwareService
{
    public static class StoreAdminConfiguration
    {
        static int _RegisterNumber = 0;

        static StoreAdminConfiguration()
        {
            LoadConfiguration();
        }

        public static void LoadConfiguration()
        {
        }

        public static int RegisterNumber
        {
            get
            {
                return 0;
            }
        }
    }
}
