/*
 * Calls the private static Main of the TrackSoftwareService program through reflection with each
 * bad argument set, capturing console output. Every case must leave the exit code at 1. A missing
 * or non-numeric actionType, or an argument without its colon, prints nothing; actionType 4, a
 * non-numeric productType and productType 15 each print their own message.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// Runs TrackSoftwareService's Main with its two arguments and reads the exit code and message it sets.
    /// </summary>
    public class TrackSoftwareServiceTests
    {
        [Theory]
        [InlineData(new[] { "productType:5" }, "")]
        [InlineData(new[] { "productType5", "actionType:2" }, "")]
        [InlineData(new[] { "productType:5", "actionType:x" }, "")]
        [InlineData(new[] { "productType:5", "actionType:4" }, "Valid actionType: 2 or 3")]
        [InlineData(new[] { "productType:x", "actionType:2" }, "Necessary parameters NOT FOUND")]
        [InlineData(new[] { "productType:15", "actionType:3" }, "The productType is not supported on this program -> applicationType:")]
        public void MainRejectsEachBadOrUnresolvedCallWithExitCodeOne(string[] args, string message)
        {
            var main = typeof(ValraVia.TrackSoftwareService.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // The exit code is reset first, so the assertion reflects this call alone.
                Environment.ExitCode = 0;
                main.Invoke(null, new object[] { args });
            }
            finally
            {
                // The console is restored even when Main throws.
                Console.SetOut(console);
            }

            Assert.Equal(1, Environment.ExitCode);
            Assert.Equal(message, output.ToString().Trim());
            // Left at 1, this would become the exit code of the whole test process.
            Environment.ExitCode = 0;
        }
    }
}
