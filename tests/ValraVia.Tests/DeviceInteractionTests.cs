/*
 * Runs the terminal and card-reader activities against resources that one fixture sets up for the
 * whole class. Socat links a pseudo-terminal to a terminal program, which takes its behaviour from
 * a control file and appends each message it receives to a journal file. The serial port and HID
 * report file settings point at these through environment variables. Each test constructor resets
 * the control file to "reply" and empties the journal, so a mode set by one test never reaches the
 * next. Terminal tests pass fixed frames through a request builder, the signature test builds a
 * bitmap from point text through reflection, and card tests write hexadecimal input reports that
 * successive reads take one line at a time.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using HidLibrary;
using ValraVia.Activities.DeviceInteraction.IDTechMSR;
using ValraVia.Activities.DeviceInteraction.Ingenico;
using ValraVia.Activities.Exceptions;
using ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.DeviceInteraction;
using ValraVia.Activities.Support.DTO.Eft.Mobile;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// Starts the terminal stand-in on a pseudo-terminal made by socat (the serial port setting names
    /// it) and an empty input report file for the card reader stand-in; stops them at the end.
    /// Opening a pseudo-terminal under Mono 6.8 needs the Mono config that tests/run sets.
    /// </summary>
    public sealed class DeviceStandInFixture : IDisposable
    {
        private readonly Process socat;
        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no hyphens, so every fixture gets its own
        /// folder, and Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "valravia-devices-" + Guid.NewGuid().ToString("N"));

        public DeviceStandInFixture()
        {
            Directory.CreateDirectory(folder);
            Port = Path.Combine(folder, "tty0");
            ControlFile = Path.Combine(folder, "terminal-mode");
            JournalFile = Path.Combine(folder, "terminal-journal");
            ReportFile = Path.Combine(folder, "hid-reports");
            // The file exists but holds no reports, so the reader has nothing to read until a test
            // writes a line; the last test deletes this file to unplug the reader.
            File.WriteAllText(ReportFile, string.Empty);
            // Both settings are set in the process environment before socat starts and before any
            // test runs, so every activity created later sees these paths.
            Environment.SetEnvironmentVariable(SerialPortParameters.SerialPortNameSetting, Port);
            Environment.SetEnvironmentVariable(HidDevices.ReportFileSetting, ReportFile);

            var terminal = Path.Combine(Path.GetDirectoryName(typeof(DeviceStandInFixture).Assembly.Location), "IngenicoTerminal.exe");
            // raw and echo=0 pass bytes through unchanged and echo nothing back; link= makes Port
            // a symbolic link to the pseudo-terminal; EXEC runs the terminal under mono with the
            // control and journal paths as its two arguments.
            socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} \"EXEC:mono {1} {2} {3}\"", Port, terminal, ControlFile, JournalFile)) { UseShellExecute = false });
            // Waits at most 100 × 50 ms = 5 s for socat to create the link, then returns whether
            // or not it appeared.
            for (var i = 0; i < 100 && !File.Exists(Port); i++)
                Thread.Sleep(50);
        }

        public string Port { get; }
        public string ControlFile { get; }
        public string JournalFile { get; }
        public string ReportFile { get; }

        public void Dispose()
        {
            // Kill on a process that has already exited throws, so it is only called while socat
            // still runs.
            if (!socat.HasExited)
                socat.Kill();
            // Waits at most 5 s so the folder is deleted only after socat has had time to release
            // the link.
            socat.WaitForExit(5000);
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// The device tests run alone, after the others: the card reader cancels its listening task when
    /// it has not started within about a second (OpenMSRDevice's CancelAfter), which a loaded machine
    /// can miss.
    /// </summary>
    [CollectionDefinition("Devices", DisableParallelization = true)]
    public class DevicesCollection
    {
    }

    /// <summary>
    /// The Ingenico terminal activities against the terminal stand-in, the signature image, and the
    /// IDTech card reader against the HidLibrary stand-in.
    /// </summary>
    [Collection("Devices")]
    public class DeviceInteractionTests : IClassFixture<DeviceStandInFixture>
    {
        private readonly DeviceStandInFixture devices;

        public DeviceInteractionTests(DeviceStandInFixture devices)
        {
            this.devices = devices;
            // xUnit makes a new instance of the class for each test while sharing the fixture, so
            // this reset runs before every test.
            File.WriteAllText(devices.ControlFile, "reply");
            File.WriteAllText(devices.JournalFile, string.Empty);
        }

        /// <summary>
        /// Gives the message's frame, as a request builder would; a refused frame carries a wrong LRC,
        /// which the terminal answers with a NAK.
        /// </summary>
        private class FixedRequest : IIngenicoCommandBuilderActivity
        {
            private readonly byte[] request;

            public FixedRequest(string message, bool refused = false)
            {
                // A null message gives a null frame, which Execute hands to the activity
                // unchanged; otherwise each character of the frame becomes one byte.
                var frame = message == null ? null : WriteCommands.Frame(message).Select(c => (byte)c).ToArray();
                // XOR with 0xFF changes every bit of the last byte, so it can never match its old
                // value; for example 0x2A becomes 0xD5.
                if (refused)
                    frame[frame.Length - 1] ^= 0xFF;
                request = frame;
            }

            public byte[] Execute()
            {
                return request;
            }
        }

        [Fact]
        public void InteractionWritesTheRequestAndReturnsTheTerminalsReply()
        {
            // The terminal in "reply" mode answers the frame with the single byte 0x06, which the
            // activity returns as a one-character string.
            var activity = new IngenicoInteractionActivity { RequestBuilder = new FixedRequest("29.00000398"), DeviceInteractionWaitTime = 2000 };

            Assert.Equal("\u0006", activity.Execute());
        }

        /// <summary>
        /// "exit" and "silent" change how the terminal answers, while "reply" with a corrupted
        /// frame draws a NAK; the 500 ms wait keeps the silent case short.
        /// </summary>
        [Theory]
        [InlineData("exit", false, typeof(DeviceInteractionCanceledException))]
        [InlineData("silent", false, typeof(DeviceInteractionTimeoutException))]
        [InlineData("reply", true, typeof(ActivityException))]
        public void InteractionEndsOnTheExitKeyASilentTerminalOrANak(string mode, bool refused, Type exception)
        {
            File.WriteAllText(devices.ControlFile, mode);
            var activity = new IngenicoInteractionActivity { RequestBuilder = new FixedRequest("29.00000398", refused), DeviceInteractionWaitTime = 500 };

            Assert.Throws(exception, () => activity.Execute());

            // The interaction that ended so still releases the shared connection.
            Assert.Null(typeof(SerialPortConnectionManager).GetField("connectedSerialPort", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        }

        [Fact]
        public void LineDisplayWritesTheFormThenTheRequest()
        {
            // The form message reaches the journal before the request, so the expected journal is
            // "24.0" followed by the request's text.
            new IngenicoInteractionLineDisplayActivity { RequestBuilder = new FixedRequest("28.Coffee 2.50") }.Execute();
            // Execute can return before the terminal has appended to its journal, so the test
            // waits before reading it.
            Thread.Sleep(300);

            Assert.Equal(new[] { "24.0", "28.Coffee 2.50" }, File.ReadAllLines(devices.JournalFile));
        }

        [Theory]
        [InlineData("reply", "60.1 5 Y", false, null)]
        [InlineData("reply", null, false, null)]
        [InlineData("reply", "60.1 5 Y", true, typeof(ActivityException))]
        [InlineData("exit", "60.1 5 Y", false, typeof(DeviceInteractionCanceledException))]
        [InlineData("silent", "60.1 5 Y", false, typeof(DeviceInteractionTimeoutException))]
        public void WriteInteractionWaitsForTheAcknowledgement(string mode, string message, bool refused, Type exception)
        {
            File.WriteAllText(devices.ControlFile, mode);
            // With a null message the request builder returns a null frame.
            var activity = new IngenicoWriteInteractionActivity { RequestBuilder = new FixedRequest(message, refused) };

            if (exception != null)
                Assert.Throws(exception, () => activity.Execute());
            else
                Assert.Equal(message != null, activity.Execute());
        }

        /// <summary>
        /// In the first case the points other than 255,0 span x 10–30 and y 10–40, so the size is
        /// 21 × 31 (span plus one); the 255,0 pairs add nothing to the size, and input with only
        /// those pairs, or empty input, yields null.
        /// </summary>
        [Theory]
        [InlineData("10,10,20,20,255,0,255,0,255,0,30,10,30,40", 21, 31)]
        [InlineData("255,0,255,0,255,0", 0, 0)]
        [InlineData("", 0, 0)]
        public void SignaturePointsBecomeABitmap(string points, int width, int height)
        {
            // The type is found by its full name and created with nonPublic: true, which allows a
            // constructor that is not public; its point text is set through reflection as well.
            var type = typeof(IngenicoInteractionActivity).Assembly.GetType("ValraVia.Activities.DeviceInteraction.Ingenico.Helpers.Signature.GetSignatureDataActivity");
            var activity = Activator.CreateInstance(type, true);
            type.GetProperty("SignatureDataAsASCII").SetValue(activity, points);

            var bytes = ((IResultActivity<byte[]>)activity).Execute();

            if (width == 0)
            {
                Assert.Null(bytes);
                return;
            }
            using (var bitmap = new Bitmap(new MemoryStream(bytes)))
            {
                Assert.Equal(new Size(width, height), bitmap.Size);
                // After shifting by the smallest x and y, (10,10)–(20,20) becomes (0,0)–(10,10),
                // which passes through (5,5); the other segment moves to x 20, so (5,25) stays
                // white.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(5, 25).ToArgb());
            }
        }

        private const string Track1 = "%B4111111111111111^DOE/JOHN^25121010000000000000FFFF9876543210E00001";
        private const string EncryptedBlock = "0123456789ABCDEF0123456789ABCDEFFFFF9876543210E00002";

        /// <summary>
        /// One SecureHead input report as a line of hexadecimal bytes.
        /// </summary>
        private static string Swipe(byte cardType, byte status, params string[] fields)
        {
            // Each field is written as one length byte followed by its characters; for example "1"
            // becomes 01 31.
            var body = fields.SelectMany(f => new[] { (byte)f.Length }.Concat(f.Select(c => (byte)c))).ToArray();
            // FieldsIndex zero bytes make up the header, and the encoded fields follow it.
            var report = new byte[MSRDataEntity.FieldsIndex].Concat(body).ToArray();
            // The stored length leaves out the first three bytes, the report ID and the two length
            // bytes, and is written high byte first: a length of 300 is stored as 0x01, 0x2C.
            var length = report.Length - 3;
            report[0] = MSRDataEntity.ReportId;
            report[1] = (byte)(length >> 8);
            report[2] = (byte)length;
            report[MSRDataEntity.StatusIndex] = status;
            // The card type goes at offset 13, the same offset that the mapping test varies to
            // pick the entry type.
            report[13] = cardType;
            // BitConverter gives upper-case hex pairs separated by hyphens; removing the hyphens
            // gives the one-line form that the report file holds.
            return BitConverter.ToString(report).Replace("-", "");
        }

        /// <summary>
        /// Card type 0xA1 with status 0 is the swipe that MobileCardReadMapsTheSwipe maps to
        /// "Credit".
        /// </summary>
        private static readonly string GoodSwipe = Swipe(0xA1, 0, Track1, "411111******1111=2512101", "5A5A", EncryptedBlock, "1") + Environment.NewLine;

        /// <summary>
        /// One card read; Execute waits for the reader with no time limit, so this bounds it.
        /// </summary>
        private static IngenicoCardReadResponse Read(MobileCardReadRequestActivity activity)
        {
            // Running the read on a task and waiting 30 s turns a read that never ends into a
            // failed assertion instead of a hung test run.
            var read = System.Threading.Tasks.Task.Run(() => activity.Execute());
            Assert.True(read.Wait(30000), "the card read did not end");
            // If Execute threw, Result rethrows it wrapped in an AggregateException.
            return read.Result;
        }

        [Theory]
        [InlineData(0xA1, "Credit", "DOE/JOHN", "411111", "FFFF9876543210E00001", "2512")]
        [InlineData(0xA3, "Debit", "DOE/JOHN", "411111", "FFFF9876543210E00001", "2512")]
        [InlineData(0xAE, "Private Label", null, null, null, "25/12")]
        public void MobileCardReadMapsTheSwipe(int cardType, string entryType, string name, string bin, string ksn, string expiry)
        {
            // Each case replaces the report file with a single swipe that differs only in card
            // type.
            File.WriteAllText(devices.ReportFile, Swipe((byte)cardType, 0, Track1, "411111******1111=2512101", "5A5A", EncryptedBlock, "1") + Environment.NewLine);

            var response = Read(new MobileCardReadRequestActivity { DisplayMessage = "Swipe card" });

            Assert.Equal(entryType, response.EntryType);
            Assert.Equal(name, response.CardHolderName);
            Assert.Equal(bin, response.CardIssuerId);
            Assert.Equal(ksn, response.KeySerialNumber);
            Assert.Equal("411111******1111", response.MaskedAccountNumber);
            Assert.Equal(expiry, response.ExpirationDate);
            // Only the 0xAE card type leaves the service code unset.
            Assert.Equal(cardType == 0xAE ? null : "101", response.ServiceCode);
            Assert.Equal("Success", ValraViaBridge.Instance.StatusDisplayText);
        }

        [Fact]
        public void CardReadEndsOnAnEmptyReportOrABadSwipeAndTakesTheNextSwipe()
        {
            // Three lines: an empty report, a report with status 1 and only the first field, and a
            // good swipe; successive reads take them in that order, so one activity returns null,
            // null and then a credit read.
            File.WriteAllText(devices.ReportFile, Environment.NewLine + Swipe(0xA1, 1, Track1) + Environment.NewLine + GoodSwipe);
            var activity = new MobileCardReadRequestActivity();

            Assert.Null(Read(activity));
            Assert.Null(Read(activity));
            Assert.Equal("Credit", Read(activity).EntryType);
        }

        [Fact]
        public void CardReadGoesOnWhenTheReaderIsUnpluggedAfterARead()
        {
            File.WriteAllText(devices.ReportFile, GoodSwipe);
            Assert.Equal("Credit", Read(new MobileCardReadRequestActivity()).EntryType);

            // The next read opens the reader again and finds it unplugged; its removal clears the
            // reader's device (a failing removal handler ends the process), and the swipe made once
            // it is plugged back in ends the read.
            File.Delete(devices.ReportFile);
            // The reader's device is held in a private static field, read through reflection to
            // see when the removal has cleared it.
            var device = typeof(IDTechMSRDeviceReader).GetField("hidIdTechMsrDevice", BindingFlags.NonPublic | BindingFlags.Static);
            var read = System.Threading.Tasks.Task.Run(() => new MobileCardReadRequestActivity().Execute());
            // Polls up to 300 × 100 ms = 30 s for the field to become null.
            for (var i = 0; i < 300 && device.GetValue(null) != null; i++)
                Thread.Sleep(100);
            Assert.Null(device.GetValue(null));
            // Writing the file again plugs the reader back in, and its one good swipe ends the
            // pending read.
            File.WriteAllText(devices.ReportFile, GoodSwipe);

            Assert.True(read.Wait(30000), "the card read did not end");
            Assert.Equal("Credit", read.Result.EntryType);
        }
    }
}
