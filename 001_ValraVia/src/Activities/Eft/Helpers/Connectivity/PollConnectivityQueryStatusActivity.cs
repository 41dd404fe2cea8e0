/*
 * An IVoidActivity whose Execute returns without side effects; its two private checks, for query
 * completion and connection, each return true on every call regardless of state.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.Eft.Helpers.Connectivity
{
    public class PollConnectivityQueryStatusActivity : IVoidActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsQueryComplete()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsConnected()
        {
            return true;
        }
    }
}
