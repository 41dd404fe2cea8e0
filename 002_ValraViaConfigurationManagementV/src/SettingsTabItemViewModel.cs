/*
 * Backs the settings tab's gift card, return, payment adjustment and tip options.
 * LoadConfiguration reads each option through RegistryManagement into the backing fields, so
 * loading raises neither PropertyChanged nor the gift card event, and then sets up gift card
 * cashout through the web service. ValidateInput checks the two tip strings, InputHasChanged
 * compares the fields with the stored settings, and UpdateConfiguration writes them back. Setting
 * GiftCardsEnabled through its property also raises GiftCardsEnabledChangedEvent, whose handler
 * from the constructor saves the gift card subsystem setting through StoreRepository at once, so
 * StoreRepository must be assigned before that setter is used.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Configuration.Management.Resources;
using ValraVia.Configuration.Management.Framework.Utilities;
using ValraVia.Configuration.Management.Views.Enums;
using ValraVia.Configuration.Management.Views.Interfaces;
using ValraVia;
using ValraVia.Data.Enums;
using ValraVia.Data.RMS.Repositories;
using ConfigurationRepositories = ValraVia.Data.RMS.Repositories;

namespace ValraVia.Configuration.Management.Views.Models
    {
    public class SettingsTabItemViewModel : INotifyPropertyChanged, IConfigurationViewModel
        {
        /// <summary>
        /// LoadConfiguration, InputHasChanged and UpdateConfiguration use these backing fields
        /// directly, bypassing the property setters.
        /// </summary>
        private bool GiftCards;
        private bool IndependentReturns;
        private bool ReturnsToGiftOnly;
        private bool GiftCardOnly;
        private bool AdjustPaymentsAllowed;
        private string TipLabel;
        private string TipName;

        public bool GiftCardsEnabled
            {
            get { return GiftCards; }
            set
                {
                GiftCards = value;
                RaisePropertyChanged("GiftCardsEnabled");
                // Runs after the notification. The constructor's handler saves at once, apart from
                // UpdateConfiguration, and fails if StoreRepository is still null.
                this.UpdateSetting(value, SettingChangedEventType.GiftCardSetting);
                }
            }

        public bool IndependentReturnsAllowed
            {
            get { return IndependentReturns; }
            set { IndependentReturns = value; RaisePropertyChanged("IndependentReturnsAllowed"); }
            }

        public bool ForceReturnsToGift
            {
            get { return ReturnsToGiftOnly; }
            set { ReturnsToGiftOnly = value; RaisePropertyChanged("ForceReturnsToGift"); }
            }

        public bool BlockOtherTenders
            {
            get { return GiftCardOnly; }
            set { GiftCardOnly = value; RaisePropertyChanged("BlockOtherTenders"); }
            }

        public bool PaymentAdjustmentsEnabled
            {
            get { return AdjustPaymentsAllowed; }
            set
                {
                AdjustPaymentsAllowed = value;
                RaisePropertyChanged("PaymentAdjustmentsEnabled");
                }
            }

        public string ReceiptTipLineLabel { get { return TipLabel; } set { TipLabel = value; RaisePropertyChanged("ReceiptTipLineLabel"); } }

        public string TipCodeLabel { get { return TipName; } set { TipName = value; RaisePropertyChanged("TipCodeLabel"); } }

        public ConfigurationRepositories.IItemRepository ItemRepository { get; set; }

        public ConfigurationRepositories.IStoreRepository StoreRepository { get; set; }

        public void LoadConfiguration()
            {
            using (var registryManagement = new RegistryManagement())
                {
                // When absent, gift cards default to allowed and unlinked returns to not allowed;
                // the other reads use the helper's own default.
                GiftCards = registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.GiftCardsAllowedText, true);
                IndependentReturns = registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.UnlinkedReturnsAllowedText, false);
                ReturnsToGiftOnly = registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.ReturnsToGiftCardOnlyText);
                GiftCardOnly = registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.BlockOtherTendersText);
                AdjustPaymentsAllowed = registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.AdjustPaymentsText);
                TipLabel = registryManagement.GetGallariaSettingValue(ConfigurationSettings.TipLineLabelText);
                // The tip name uses GetGallariaSettingActualValue while the label uses
                // GetGallariaSettingValue, so the two may be read differently.
                TipName = registryManagement.GetGallariaSettingActualValue(ConfigurationSettings.TipProductNameText);

                // Runs on every load, so opening or reloading the tab contacts the web service and
                // may set up cashout again.
                SetCashoutGiftItem();
                }
            }

        /// <summary>
        /// Checks run in order, and the first failure is returned with the cannot-save caption; a
        /// missing or whitespace tip string in either field fails first.
        /// </summary>
        public ViewModelValidationResult ValidateInput()
            {
            var tipProductName = TipCodeLabel;
            var tipLabel = ReceiptTipLineLabel;

            if (string.IsNullOrWhiteSpace(tipProductName) || string.IsNullOrWhiteSpace(tipLabel))
                {
                return new ViewModelValidationResult(false, Messages.CannotSaveCaption, Messages.NoTipsValuesFound);
                }

            // The limits are inclusive: a 60-character product name passes and a 61-character one
            // fails; the label allows up to 25 characters.
            if (tipProductName.Length > 60)
                {
                return new ViewModelValidationResult(false, Messages.CannotSaveCaption, Messages.TipCodeNameTooLong);
                }

            if (tipLabel.Length > 25)
                {
                return new ViewModelValidationResult(false, Messages.CannotSaveCaption, Messages.TipLabelTooLong);
                }

            return new ViewModelValidationResult();
            }

        public bool InputHasChanged()
            {
            bool giftCardsAllowed;
            using (var registryManagement = new RegistryManagement())
                {
                // The gift card flag is compared against the setting it was loaded from and
                // UpdateConfiguration writes, not against the gift card subsystem setting, which the
                // GiftCardsEnabled setter saves at once. Absent, it is on, as when loading.
                giftCardsAllowed = registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.GiftCardsAllowedText, true);

                // All seven must match for the method to report no change, and any single
                // difference returns true. Absent settings compare as false or as an empty string.
                if (giftCardsAllowed == GiftCards
                    && IndependentReturns == registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.UnlinkedReturnsAllowedText, false)
                    && ReturnsToGiftOnly == registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.ReturnsToGiftCardOnlyText, false)
                    && GiftCardOnly == registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.BlockOtherTendersText, false)
                    && AdjustPaymentsAllowed == registryManagement.GetBoolGallariaSettingValue(ConfigurationSettings.AdjustPaymentsText, false)
                    && TipLabel == registryManagement.GetGallariaSettingValue(ConfigurationSettings.TipLineLabelText, "")
                    && TipName == registryManagement.GetGallariaSettingValue(ConfigurationSettings.TipProductNameText, ""))
                    {
                    return false;
                    }
                }

            return true;
            }

        /// <summary>
        /// Writes all seven options, but not the gift card subsystem setting, which the
        /// GiftCardsEnabled event handler saves.
        /// </summary>
        public void UpdateConfiguration()
            {
            using (var registryManagement = new RegistryManagement())
                {
                registryManagement.SetBoolGallariaSetting(ConfigurationSettings.GiftCardsAllowedText, GiftCards);
                registryManagement.SetBoolGallariaSetting(ConfigurationSettings.UnlinkedReturnsAllowedText, IndependentReturns);
                registryManagement.SetBoolGallariaSetting(ConfigurationSettings.ReturnsToGiftCardOnlyText, ReturnsToGiftOnly);
                registryManagement.SetBoolGallariaSetting(ConfigurationSettings.BlockOtherTendersText, GiftCardOnly);
                registryManagement.SetBoolGallariaSetting(ConfigurationSettings.AdjustPaymentsText, AdjustPaymentsAllowed);
                registryManagement.SetGallariaSetting(ConfigurationSettings.TipProductNameText, TipName);
                registryManagement.SetGallariaSetting(ConfigurationSettings.TipLineLabelText, TipLabel);
                }
            }

        /// <summary>
        /// Takes the code of the first gift card tender and the item whose lookup code is held in
        /// the gift card cashout setting, then passes both to ConfigureCashout.
        /// </summary>
        public void SetCashoutGiftItem()
            {
            var client = new WebServiceClient();
            // Null when the service returns no gift card tender.
            var tenderCodeForPaymentAdjustment = client.GetConfigurationTenderByTypes(TenderType.GiftCard, false, null).FirstOrDefault()?.Code;

            Item gcItem;
            // The repository is disposed right after the lookup; only the item object is kept.
            using (var itemRepository = new ItemRepository())
                {
                gcItem = itemRepository.GetItemByLookupCode(RegistryManagement.GetStringSetting(SettingNames.GiftCardCashout, SettingDescriptions.GiftCardCashoutDescription));
                }

            // Without a gift card tender or a cashout item there is no cashout to configure, and
            // the tab loads as it is.
            if (tenderCodeForPaymentAdjustment == null || gcItem == null)
                return;

            client.ConfigureCashout(gcItem.ItemId, tenderCodeForPaymentAdjustment, gcItem.ItemDescription, gcItem.DisplayItemDescription);
            }

        private void RegisterEventHandlers()
            {
            // settingType is ignored; the value is saved as a Bool under the gift card subsystem
            // setting. StoreRepository is read when the event fires, not when the handler is
            // subscribed.
            GiftCardsEnabledChangedEvent +=
                (value, settingType) =>
                StoreRepository.SaveSetting(ConfigurationSettings.GiftCardSubsystemText, value,
                                                SettingValueType.Bool, SettingDescriptions.GiftCardSubsystemDescription);
            }

        private void UpdateSetting(bool value, SettingChangedEventType settingType)
            {
            // Copying the handler into a local before the null check means a handler removed
            // between the check and the call cannot cause a call on null.
            var handler = GiftCardsEnabledChangedEvent;
            if (handler != null)
                handler(value, settingType);
            }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
            {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        /// <summary>
        /// Uses the view's boolean setting delegate type, which takes the new value and the kind of
        /// setting that changed.
        /// </summary>
        public event ConfigurationView.BooleanSettingChanged GiftCardsEnabledChangedEvent;

        /// <summary>
        /// Subscribing in the constructor attaches the handler before any property can be set.
        /// </summary>
        public SettingsTabItemViewModel()
            {
            RegisterEventHandlers();
            }
        }
    }
