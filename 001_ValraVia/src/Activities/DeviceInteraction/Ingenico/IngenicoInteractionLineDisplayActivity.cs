/*
 * Overrides the interaction step that the base SetupSerialPortInteraction runs inside its
 * port-closing try/finally. The override writes the form command and then the built request,
 * without waiting for or filtering a reply.
 */
using System;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico
{
    /// <summary>
    /// Specific activity for line display device interaction, since line displays do not offer response
    /// </summary>
    public class IngenicoInteractionLineDisplayActivity : IngenicoInteractionActivity, IResultActivity<string>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AttemptIngenicoInteraction(SerialPort serialPort)
        {
            // This call sits outside the try, so a failure here is not wrapped as a display error.
            RequestBuilder.PrependInputParameters(this);

            try
            {
                var request = RequestBuilder.Execute();
                serialPort.Write(WriteCommands.FormCommand);
                serialPort.Write(request, 0, request.Length);
            }
            catch (Exception exception)
            {
                // Building or writing failures, including a null request rejected by Write,
                // surface as DisplayFormFailed.
                throw DisplayMessageException.DisplayFormFailed(exception);
            }
        }
    }
}
