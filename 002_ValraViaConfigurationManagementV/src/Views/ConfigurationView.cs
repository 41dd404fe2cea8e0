using System.Collections.Generic;
using System.Linq;
using ValraVia.Configuration.Management.Framework.Utilities;
using ValraVia.Configuration.Management.Views.Enums;
using ValraVia.Configuration.Management.Views.Interfaces;
using ValraVia.Configuration.Management.Views.Models;
using ValraVia.Data.Offline.Repositories;
using ValraVia.Data.RMS.Repositories;
using ValraVia.VsDesign.Framework.Configuration;

namespace ValraVia.Configuration.Management.Views
    {
    /// <summary>
    /// The configuration view behind ConfigurationWindow: it creates the tab view models with their
    /// repositories, loads them, and saves them in tab order. It holds no WPF type, so the tabs can
    /// be loaded where WPF is absent.
    /// </summary>
    public class ConfigurationView
        {
        /// <summary>
        /// A boolean setting changed on a tab, saved at once (the Settings tab's gift card flag).
        /// </summary>
        public delegate void BooleanSettingChanged(bool value, SettingChangedEventType settingType);

        public ConfigurationView()
            {
            PasswordEntry = new PasswordEntryViewModel { RegisterRepository = new RegisterRepository() };
            Settings = new SettingsTabItemViewModel { StoreRepository = new StoreRepository(), ItemRepository = new ItemRepository() };
            OfflineMode = new OfflineModeTabItemViewModel();
            Tenders = new TendersTabItemViewModel { TenderRepository = new TenderRepository() };
            GiftCard = new GiftCardTabItemViewModel { ItemRepository = new ItemRepository() };
            ValraViaTab = new ValraViaTabItemViewModel();
            Advanced = new AdvancedTabItemViewModel();
            }

        public PasswordEntryViewModel PasswordEntry { get; private set; }

        public SettingsTabItemViewModel Settings { get; private set; }

        public OfflineModeTabItemViewModel OfflineMode { get; private set; }

        public TendersTabItemViewModel Tenders { get; private set; }

        public GiftCardTabItemViewModel GiftCard { get; private set; }

        public ValraViaTabItemViewModel ValraViaTab { get; private set; }

        public AdvancedTabItemViewModel Advanced { get; private set; }

        /// <summary>
        /// The tabs in the order the window shows and saves them.
        /// </summary>
        public IEnumerable<IConfigurationViewModel> Tabs
            {
            get { return new IConfigurationViewModel[] { Settings, OfflineMode, Tenders, GiftCard, ValraViaTab, Advanced }; }
            }

        /// <summary>
        /// Loads every tab, then the parts the tabs leave to the window: the register list, the
        /// offline entry count (from the configured offline database) and the terminal type choices
        /// with the stored one selected.
        /// </summary>
        public void Load()
            {
            foreach (var tab in Tabs)
                tab.LoadConfiguration();

            PasswordEntry.RegisterNumbers = new LinkedList<object>(RegisterRepository.GetRegisterGridRows());

            if (!string.IsNullOrEmpty(OfflineMode.OfflineModeDatabasePath))
                OfflineModeRepository.DatabasePath = OfflineMode.OfflineModeDatabasePath;
            OfflineMode.CountOfflineModeEntries();

            ValraViaTab.TerminalTypes = new LinkedList<object>(TerminalType.All);
            ValraViaTab.TerminalTypeSelectedValue = TerminalType.FromString(CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectTerminalType)) ?? TerminalType.All.First();
            }

        /// <summary>
        /// For each changed tab: validates it, showing the caption and message and stopping when it
        /// fails, then updates its store; finally writes the configuration file. The Tenders tab
        /// takes part only while a tender is displayed: its change check always reports a change, and
        /// its validation and update are those of the displayed tender. Returns false when a tab
        /// failed.
        /// </summary>
        public bool Save()
            {
            foreach (var tab in Tabs.Where(t => t != Tenders || Tenders.DisplayedTender != null))
                {
                if (!tab.InputHasChanged())
                    continue;

                var validation = tab.ValidateInput();
                if (!validation.ValidInput)
                    {
                    MessageBox.ShowGallaria(validation.Message, validation.Caption);
                    return false;
                    }

                tab.UpdateConfiguration();
                }

            Advanced.SaveConfiguration();
            return true;
            }
        }
    }
