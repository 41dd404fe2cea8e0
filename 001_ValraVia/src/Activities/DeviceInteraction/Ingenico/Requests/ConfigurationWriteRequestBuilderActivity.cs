/*
 * Request builder for writing Value into the configuration entry addressed by file and index. Each
 * numeric getter passes its field to GetProperty with a lambda that yields 1 or 5.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    public class ConfigurationWriteRequestBuilderActivity : RequestBuilderActivity
    {
        private int fileNumber;
        private int indexNumber;
        private string value;

        public int FileNumber
        {
            get
            {
                return this.GetProperty(fileNumber, () => 1);
            }
            set { fileNumber = value; }
        }

        public int IndexNumber
        {
            get
            {
                return this.GetProperty(indexNumber, () => 5);
            }
            set { indexNumber = value; }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            // this.value names the field, as opposed to the setter's implicit value parameter.
            set { this.value = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCommandParts()
        {
        }
    }
}
