using System.Windows;

namespace ValraVia.Configuration.Management
    {
    /// <summary>
    /// The configuration program; it opens ConfigurationView.
    /// </summary>
    public partial class App : Application
        {
        }
    }
