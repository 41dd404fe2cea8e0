/*
 * Request builder for reading a configuration entry addressed by file and index. Each getter
 * passes its field to GetProperty with a lambda that yields 1 for the file and 5 for the index.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    public class ConfigurationReadRequestBuilderActivity : RequestBuilderActivity
    {
        private int fileNumber;
        private int indexNumber;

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCommandParts()
        {
        }
    }
}
