/*
 * Loads replacement panel content at construction from a XAML file stored beside the extension
 * assembly, if that file exists; otherwise the compiled content stays. Load errors are shown in a
 * message box rather than thrown. The view's data context is exposed to the host through the IView
 * contract.
 */
using RetailHero.POS.Core.Shared.BaseClasses;

using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ValraViaCreditInfoExtension.Views
{
    public partial class InfoPanelContentView : UserControl, IView
    {
        private const string _creditInfoPanelFileName = "CustomCreditInfoPanelContent.xaml";

        public InfoPanelContentView()
        {
            InitializeComponent();
            LoadXamlContent();
        }

        #region Methods

        private void LoadXamlContent()
        {
            try
            {
                // Get path to core/extension folder
                string pathToAssembly = new Uri(this.GetType().Assembly.CodeBase).LocalPath;

                // Get full path and check if file exists
                string fullPath = Path.Combine(Path.GetDirectoryName(pathToAssembly),
                    _creditInfoPanelFileName);
                // Without the file, the content from InitializeComponent is kept.
                if (!File.Exists(fullPath)) return;

                // Load panel content
                using (FileStream fileStream = new FileStream(fullPath, FileMode.Open))
                {
                    // If the file's root element is not a DependencyObject, the cast yields null
                    // and the panel is left empty.
                    this.Content = XamlReader.Load(fileStream) as DependencyObject;
                }
            }
            catch (Exception ex)
            {
                // Catching here keeps a malformed or unreadable file from failing the constructor.
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        #endregion

        #region IView Members

        /// <summary>
        /// Explicit implementation that forwards to the WPF DataContext, so a view model assigned
        /// through IView reaches the loaded XAML's bindings.
        /// </summary>
        object IView.DataContext
        {
            get
            {
                return this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }
        #endregion
    }
}
