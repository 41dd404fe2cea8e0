using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// Starts the Tool through its own Main under the X display and works its window as a user would.
    /// </summary>
    public class ToolTests
    {
        /// <summary>
        /// Runs in a domain of its own: under Mono, once other threads of the process have shown forms
        /// (other tests do), a later window thread's Application.Run does not end when its window closes.
        /// </summary>
        private static void RunTool()
        {
            string image = Path.Combine(Path.GetTempPath(), "valravia-logo.bmp");
            File.WriteAllBytes(image, new byte[] { 66, 77 });
            Form view = null;
            string[] modes = null;
            bool typed = false;
            bool browsed = false;
            string[] shown = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    Func<string, Control> control = name => view.Controls.Find(name, true).Single();
                    Application.Idle += (sender, e) =>
                    {
                        if (view == null && Application.OpenForms.Count == 1)
                        {
                            view = Application.OpenForms[0];
                            modes = ((ComboBox)control("cboAdMode")).Items.Cast<string>().ToArray();
                            // Returns once the file dialog below has been answered and the copy started.
                            ((Button)control("btnImageBrowse")).PerformClick();
                            browsed = true;
                        }
                        else if (Application.OpenForms.Count == 2 && !typed)
                        {
                            // The open-file dialog: the file name box has the focus.
                            typed = true;
                            Application.OpenForms[1].ActiveControl.Text = image;
                            ((Button)Application.OpenForms[1].AcceptButton).PerformClick();
                        }
                        // Not before the click above has returned: Idle also runs inside the dialog's modal loop
                        // after it has left the open forms, while the browse button is still enabled.
                        else if (browsed && shown == null && control("btnImageBrowse").Enabled)
                        {
                            shown = new[] { view.GetType().Name, control("txtImageFile").Text, control("lblCopyImage").Text,
                                ((ProgressBar)control("pbCopyProgress")).Value.ToString() };
                            ((Button)control("btnClose")).PerformClick();
                        }
                    };
                    var program = typeof(ValraVia.Tool.LogoEditView).Assembly.GetType("ValraVia.Tool.Program");
                    program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            // A window left open then fails the test instead of keeping the run from ending.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            AppDomain.CurrentDomain.SetData("closed", thread.Join(TimeSpan.FromSeconds(30)));
            File.Delete(image);
            AppDomain.CurrentDomain.SetData("failure", failure == null ? null : failure.ToString());
            AppDomain.CurrentDomain.SetData("modes", modes);
            AppDomain.CurrentDomain.SetData("shown", shown);
            AppDomain.CurrentDomain.SetData("image", image);
        }

        [Fact]
        public void MainListsTheAdModesCopiesTheBrowsedImageAndCloses()
        {
            AppDomain domain = AppDomain.CreateDomain("ToolTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(RunTool);

            Assert.True((bool)domain.GetData("closed"), "the window did not close");
            Assert.Null(domain.GetData("failure"));
            Assert.Equal(new[] { "Disable Ad", "Display Single Ad", "Cycle Ad Once", "Cycle Ad Repeat", "Display Last Digit Specific Ad", "Display Device Specific Ad" }, (string[])domain.GetData("modes"));
            Assert.Equal(new[] { "LogoEditView", (string)domain.GetData("image"), "valravia-logo.bmp", "100" }, (string[])domain.GetData("shown"));
            AppDomain.Unload(domain);
        }
    }
}
