/*
 * Request builder for reading a terminal variable by number. VariableNumber passes its field to
 * GetProperty with a lambda that yields the integer value of VariableNumberCommand.TerminalModel.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    public class GetVariableRequestActivity : RequestBuilderActivity
    {
        private int variableNumber;

        public int VariableNumber
        {
            get
            {
                return this.GetProperty(variableNumber, () => (int)VariableNumberCommand.TerminalModel);
            }
            set { variableNumber = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCommandParts()
        {
        }
    }
}
