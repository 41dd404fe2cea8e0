/*
 * Base for request builders. It implements the command-builder and byte-array result interfaces
 * and keeps command parts for subclasses in BaseCommandParts; its Execute returns null.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    public abstract class RequestBuilderActivity : IIngenicoCommandBuilderActivity, IResultActivity<byte[]>
    {
        private string[] baseCommandParts;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Execute()
        {
            return null;
        }

        protected string[] BaseCommandParts
        {
            get { return baseCommandParts; }
            set { baseCommandParts = value; }
        }
    }
}
