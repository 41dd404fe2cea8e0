/*
 * Bundles a custom button's caption, command and description as settable properties, run through
 * the parameterless IVoidActivity Execute.
 */
using System;
using ValraVia.Activities.Support;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Activities.Configuration
{
    public class CreateCustomButtonActivity : IVoidActivity
    {
        public String Caption { get; set; }
        public String Command { get; set; }
        public String Description { get; set; }

        public void Execute()
        {
        }
    }
}
