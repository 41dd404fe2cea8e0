/*
 * Holds a button command, the new caption meant for it and a custom-buttons repository as settable
 * properties, behind a parameterless void Execute.
 */
using System;
using ValraVia.Activities.Support;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Activities.Configuration
{
    public class UpdateCustomButtonCaptionActivity : IVoidActivity
    {
        public String Command { get; set; }
        public String NewCaption { get; set; }
        public ICustomButtonsRepository CustomButtonsRepository { get; set; }

        public void Execute()
        {
        }
    }
}
