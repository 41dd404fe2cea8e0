/*
 * Byte-array result activity that holds a command buffer in BaseCommandBuffer; Execute returns
 * null whatever buffer has been set.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    public class AddRequestControlDataActivity : IResultActivity<byte[]>
    {
        private byte[] baseCommandBuffer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Execute()
        {
            return null;
        }
        public byte[] BaseCommandBuffer
        {
            get
            {
                return baseCommandBuffer;
            }
            set
            {
                baseCommandBuffer = value;
            }
        }
    }
}
