/*
 * Connects the window's buttons to its ConfigurationView. The constructor loads the settings and
 * makes the view the data context. The tender and gift card buttons pass straight to the Tenders
 * and GiftCard parts of that view. Save closes the window only when saving succeeds. The view
 * model is the only state; it is created with the window and kept for the window's life.
 */
using System.Windows;
using MessageBox = ValraVia.Configuration.Management.Framework.Utilities.MessageBox;

namespace ValraVia.Configuration.Management.Views
    {
    /// <summary>
    /// The configuration window: one tab per view model of its ConfigurationView, which it loads
    /// when opened and saves on Save.
    /// </summary>
    public partial class ConfigurationWindow : Window
        {
        private readonly ConfigurationView m_Models = new ConfigurationView();

        public ConfigurationWindow()
            {
            InitializeComponent();
            // Load runs before DataContext is set, so the first binding pass already sees the
            // loaded values.
            m_Models.Load();
            DataContext = m_Models;
            }

        private void Save_Click(object sender, RoutedEventArgs e)
            {
            // When Save returns false the window stays open and keeps the user's edits.
            if (m_Models.Save())
                Close();
            }

        private void NewTender_Click(object sender, RoutedEventArgs e)
            {
            m_Models.Tenders.DisplayNewTender();
            }

        private void SaveTender_Click(object sender, RoutedEventArgs e)
            {
            m_Models.Tenders.SaveTender();
            }

        private void RemoveTender_Click(object sender, RoutedEventArgs e)
            {
            m_Models.Tenders.RemoveTender();
            }

        private void AddDebitButton_Click(object sender, RoutedEventArgs e)
            {
            m_Models.Tenders.CreateEBTCustomButton();
            }

        private void RemoveDebitButton_Click(object sender, RoutedEventArgs e)
            {
            m_Models.Tenders.RemoveEBTCustomButton();
            }

        private void NewGiftCardItem_Click(object sender, RoutedEventArgs e)
            {
            // Nothing stays selected, so Save item adds the new copy instead of replacing the selection.
            m_Models.GiftCard.SelectedGiftCardItem = null;
            m_Models.GiftCard.DisplayNewGiftCardItem();
            }

        private void SaveGiftCardItem_Click(object sender, RoutedEventArgs e)
            {
            var validation = m_Models.GiftCard.ValidateGiftCardItemDetails();
            // An invalid item is not saved. Its message is shown through ShowGallaria of the
            // utilities MessageBox, which the using alias puts in place of the WPF one.
            if (validation.Result)
                m_Models.GiftCard.SaveGiftCardItem();
            else
                MessageBox.ShowGallaria(validation.OptionalMessage);
            }

        private void RemoveGiftCardItem_Click(object sender, RoutedEventArgs e)
            {
            m_Models.GiftCard.RemoveGiftCardItem();
            }
        }
    }
