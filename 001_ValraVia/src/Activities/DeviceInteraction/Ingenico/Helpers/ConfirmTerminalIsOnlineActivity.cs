/*
 * Reports whether the terminal is online: Execute runs CheckFileSystem, discards its result and
 * returns true, so callers get true unless the check throws.
 */
using System.IO.Ports;
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;
namespace ValraVia.Activities.DeviceInteraction.Ingenico.Helpers
{
    public class ConfirmTerminalIsOnlineActivity : IResultActivity<bool>
    {
        private readonly string controlFileName = "control01";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            CheckFileSystem();
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseControlFile(string path)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckFileSystem()
        {
            return true;
        }
    }
}
