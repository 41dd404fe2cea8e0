/*
 * Checks two things about the hooks. First, HookBase's InvokeHookActivity runs an activity once
 * and hands back its answer unchanged. Second, the host example program is run under mono over the
 * folder of the built ValraViaRMH assembly. It must exit with 0, report the controller's extension
 * details, create the controller, and not report ValraVia.dll.
 */
using System.Diagnostics;
using System.IO;
using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Activities.Support;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// Runs the host stand-in's example over the built extensions, as the POS host finds them through MEF,
    /// and a hook's activity through the hooks' base.
    /// </summary>
    public class HostExtensionTests
    {
        /// <summary>
        /// Exposes the protected InvokeHookActivity so the test can call it.
        /// </summary>
        private class Hook : ValraViaRMH.HookBase
        {
            public bool Invoke(IHookActivity hookActivity)
            {
                return InvokeHookActivity(hookActivity);
            }
        }

        /// <summary>
        /// An activity that refuses its hook, and counts its runs.
        /// </summary>
        private class RefusingActivity : IHookActivity
        {
            public int Runs;

            public ITransaction Transaction { get; set; }

            public bool Execute()
            {
                Runs++;
                return false;
            }
        }

        [Fact]
        public void HookBaseRunsTheActivityAndGivesItsResult()
        {
            var activity = new RefusingActivity();

            // The refusal comes back as false, and the activity ran exactly once.
            Assert.False(new Hook().Invoke(activity));
            Assert.Equal(1, activity.Runs);
        }

        [Fact]
        public void ExampleCreatesValraViaControllerAndReportsTheWpfPanel()
        {
            string folder = Path.GetDirectoryName(typeof(ValraViaRMH.ValraViaController).Assembly.Location);
            string example = typeof(RetailHero.POS.Host.Example.Program).Assembly.Location;
            // Both paths are quoted so spaces in them survive; UseShellExecute must be false for
            // standard output to be redirected.
            var start = new ProcessStartInfo("mono", "\"" + example + "\" \"" + folder + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            string output;
            using (var process = Process.Start(start))
            {
                // The output is read to the end before waiting, so the child cannot stall on a
                // full pipe.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
            Assert.Contains("ValraViaRMH.dll: ICustomExtension Name=ValraViaController, Description=ValraViaController Loader, Vendor=Sample Vendor, "
                + "Guid=1DBF28FC-6122-4214-AE09-665ECD4F48C6, MajorVersion=1, MinorVersion=0, BuildVersion=0", output);
            Assert.Contains("  created ValraViaRMH.ValraViaController", output);
            // Only ValraViaRMH.dll may be reported as holding an extension.
            Assert.DoesNotContain("ValraVia.dll", output);
        }
    }
}
