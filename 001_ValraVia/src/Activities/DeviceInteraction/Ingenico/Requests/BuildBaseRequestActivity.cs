/*
 * Byte-array result activity that holds string command parts in BaseCommandParts; Execute returns
 * null whatever parts have been set.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    public class BuildBaseRequestActivity : IResultActivity<byte[]>
    {
        private string[] baseCommandParts;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Execute()
        {
            return null;
        }

        public string[] BaseCommandParts
        {
            get
            {
                return baseCommandParts;
            }
            set
            {
                baseCommandParts = value;
            }
        }
    }
}
