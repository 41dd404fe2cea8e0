using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// Starts the Tool through its own Main under the X display and closes its window once it is up.
    /// </summary>
    public class ToolTests
    {
        [Fact]
        public void MainOpensTheLogoEditViewAndClosesCleanly()
        {
            string shown = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    Application.Idle += (sender, e) =>
                    {
                        if (Application.OpenForms.Count == 1 && shown == null)
                        {
                            shown = Application.OpenForms[0].GetType().Name;
                            Application.OpenForms[0].Close();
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
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "the window did not close");
            Assert.Null(failure);
            Assert.Equal("LogoEditView", shown);
        }
    }
}
