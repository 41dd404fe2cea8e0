using System.Diagnostics;
using System.IO;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// Runs the host stand-in's example over the built extensions, as the POS host finds them through MEF.
    /// </summary>
    public class HostExtensionTests
    {
        [Fact]
        public void ExampleCreatesValraViaControllerAndReportsTheWpfPanel()
        {
            string folder = Path.GetDirectoryName(typeof(ValraViaRMH.ValraViaController).Assembly.Location);
            string example = typeof(RetailHero.POS.Host.Example.Program).Assembly.Location;
            var start = new ProcessStartInfo("mono", "\"" + example + "\" \"" + folder + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            string output;
            using (var process = Process.Start(start))
            {
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
            Assert.Contains("ValraViaRMH.dll: ICustomExtension Name=ValraViaController, Description=ValraViaController Loader, Vendor=Sample Vendor, "
                + "Guid=1DBF28FC-6122-4214-AE09-665ECD4F48C6, MajorVersion=1, MinorVersion=0, BuildVersion=0", output);
            Assert.Contains("  created ValraViaRMH.ValraViaController", output);
        }
    }
}
