/*
 * Backs the offline mode tab. LoadConfiguration fills the properties from app settings and from
 * settings read through RegistryManagement, but only when the OfflineCapture app setting parses as
 * true. Every property setter stores its value and raises PropertyChanged under the property's
 * name, so bound controls refresh. ValidateInput may offer to resend unsent offline transactions
 * and then recounts them through CountOfflineModeEntries. InputHasChanged and UpdateConfiguration
 * handle only four settings: large offline mode, email notifications, bin validation and the
 * invalid bin; this class does not write the other loaded values back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValraVia.Configuration.Management.Resources;
using ValraVia.Configuration.Management.Framework.Utilities;
using ValraVia.Configuration.Management.Views.Interfaces;
using ValraVia;
using ValraVia.Data.Enums;
using ValraVia.Data.Offline.Repositories;
using ValraVia.Data.RMS.Repositories;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using ConfigurationRepositories = ValraVia.Data.RMS.Repositories;

namespace ValraVia.Configuration.Management.Views.Models
    {
    public class OfflineModeTabItemViewModel : INotifyPropertyChanged, IConfigurationViewModel
        {
        /// <summary>
        /// LoadConfiguration assigns this field and timeOut directly rather than through their
        /// properties, so loading raises no PropertyChanged for either.
        /// </summary>
        private int? ConnectivityRetries;
        private int timeOut;
        /// <summary>
        /// Holds the three behavior captions in the order LoadConfiguration builds, with the
        /// configured behavior first.
        /// </summary>
        private LinkedList<object> baseBehaviors;
        private int baseSelectedIndex;
        private object baseSelectedValue;
        private bool disableOfflineMode;
        /// <summary>
        /// Nullable: with no value, ToString gives an empty string, which is what InputHasChanged
        /// compares and UpdateConfiguration saves.
        /// </summary>
        private bool? largeOffline;
        private int largeSelectedIndex;
        private object largeSelectedValue;
        private Decimal largeOfflineModeMinimum;
        private string ofdPath;
        private bool emailNotification;
        private int offLineModeEntries;
        private bool ofdEntriesExist;
        private string offlineModeEntryLabelText;
        private bool checkBinsValidity;
        private string invalidBin;

        public int? ConnectivityCheckRetryCount
            {
            get { return ConnectivityRetries; }
            set { ConnectivityRetries = value; RaisePropertyChanged("ConnectivityCheckRetryCount"); }
            }

        public int ConnectivityCheckRequestTimeout
            {
            get { return timeOut; }
            set { timeOut = value; RaisePropertyChanged("ConnectivityCheckRequestTimeout"); }
            }

        public LinkedList<object> OfflineModeBehaviors
            {
            get { return baseBehaviors; }
            set
                {
                baseBehaviors = value;
                RaisePropertyChanged("OfflineModeBehaviors");
                }
            }

        public int BaseOfflineModeBehaviorSelectedIndex
            {
            get { return baseSelectedIndex; }
            set
                {
                baseSelectedIndex = value;
                RaisePropertyChanged("BaseOfflineModeBehaviorSelectedIndex");
                }
            }

        public object BaseOfflineModeBehaviorSelectedValue
            {
            get { return baseSelectedValue; }
            set { baseSelectedValue = value; RaisePropertyChanged("BaseOfflineModeBehaviorSelectedValue"); }
            }

        public bool DisableOfflineMode
            {
            get { return disableOfflineMode; }
            set { disableOfflineMode = value; RaisePropertyChanged("DisableOfflineMode"); }
            }

        public bool? LargeOfflineModeActivated
            {
            get { return largeOffline; }
            set { largeOffline = value; RaisePropertyChanged("LargeOfflineModeActivated"); }
            }

        public int LargeOfflineModeBehaviorSelectedIndex
            {
            get { return largeSelectedIndex; }
            set { largeSelectedIndex = value; RaisePropertyChanged("LargeOfflineModeBehaviorSelectedIndex"); }
            }

        public object LargeOfflineModeBehaviorSelectedValue
            {
            get { return largeSelectedValue; }
            set { largeSelectedValue = value; RaisePropertyChanged("LargeOfflineModeBehaviorSelectedValue"); }
            }

        public Decimal LargeOfflineModeMinimum
            {
            get { return largeOfflineModeMinimum; }
            set { largeOfflineModeMinimum = value; RaisePropertyChanged("LargeOfflineModeMinimum"); }
            }

        public string OfflineModeDatabasePath
            {
            get { return ofdPath; }
            set { ofdPath = value; RaisePropertyChanged("OfflineModeDatabasePath"); }
            }

        public bool EmailNotifications
            {
            get { return emailNotification; }
            set { emailNotification = value; RaisePropertyChanged("EmailNotifications"); }
            }

        public int OfflineModeEntryCount
            {
            get { return offLineModeEntries; }
            set { offLineModeEntries = value; RaisePropertyChanged("OfflineModeEntryCount"); }
            }

        public bool OfflineModeEntriesExist
            {
            get { return ofdEntriesExist; }
            set { ofdEntriesExist = value; RaisePropertyChanged("OfflineModeEntriesExist"); }
            }

        public string OfflineModeEntryLabelText
            {
            get { return offlineModeEntryLabelText; }
            set { offlineModeEntryLabelText = value; RaisePropertyChanged("OfflineModeEntryLabelText"); }
            }

        public bool BinValidationRequired
            {
            get { return checkBinsValidity; }
            set { checkBinsValidity = value; RaisePropertyChanged("BinValidationRequired"); }
            }

        public string InvalidBin
            {
            get { return invalidBin; }
            set { invalidBin = value; RaisePropertyChanged("InvalidBin"); }
            }

        public void LoadConfiguration()
            {
            // The RegistryManagement instance is disposed at the end of the block, so every
            // setting read below must stay inside it.
            using (var settings = new RegistryManagement())
                {
                bool enableOffline;
                // A missing or unparseable OfflineCapture value leaves enableOffline false, and
                // then nothing is loaded: every property keeps its previous or default value.
                bool.TryParse(ConfigurationManager.AppSettings["OfflineCapture"], out enableOffline);

                if (enableOffline)
                    {
                    // int.Parse throws on a missing or non-numeric value, so both connectivity
                    // settings must be present once offline capture is on.
                    ConnectivityRetries = int.Parse(ConfigurationManager.AppSettings["ConnectivityCheckRetryCount"]);
                    timeOut = int.Parse(ConfigurationManager.AppSettings["ConnectivityCheckRequestTimeout"]);

                    // Convert.ToInt32 returns 0 for a missing (null) value, so an absent setting
                    // selects the first layout.
                    var baseBehavior = Convert.ToInt32(ConfigurationManager.AppSettings["BaseOfflineModeBehavior"]);
                    // Maps 0 to 0, 1 to 1 and anything else to 2; for example, both 7 and -1
                    // select layout 2.
                    var baseBehaviorIndex = (baseBehavior == 0) ? 0 : (baseBehavior == 1) ? 1 : 2;

                    // Each case builds the same three captions with the configured behavior moved
                    // to the front and selects index 0, so the selection shows the stored behavior
                    // by order rather than by picking an index.
                    switch (baseBehaviorIndex)
                        {
                        case 0:
                            OfflineModeBehaviors = new LinkedList<object>(new[] { "Payment relies on device result code 0", "Full Service Mode", "Offline Mode" });
                            BaseOfflineModeBehaviorSelectedIndex = 0;
                            break;
                        case 1:
                            OfflineModeBehaviors = new LinkedList<object>(new[] { "Full Service Mode", "Payment relies on device result code 0", "Offline Mode" });
                            BaseOfflineModeBehaviorSelectedIndex = 0;
                            break;
                        case 2:
                            OfflineModeBehaviors = new LinkedList<object>(new[] { "Offline Mode", "Full Service Mode", "Payment relies on device result code 0" });
                            BaseOfflineModeBehaviorSelectedIndex = 0;
                            break;
                        }

                    // The setting is read once for both: when absent, DisableOfflineMode becomes
                    // true and LargeOfflineModeActivated false.
                    var useOfflineModeLarge = settings.GetBoolGallariaSettingValue(ConfigurationSettings.UseOfflineModeForLargeText, false);
                    DisableOfflineMode = !useOfflineModeLarge;
                    LargeOfflineModeActivated = useOfflineModeLarge;

                    // Convert.ToDecimal turns a missing value into 0.
                    LargeOfflineModeMinimum = Convert.ToDecimal(ConfigurationManager.AppSettings["LargeOfflineModeMinimum"]);

                    var largeBehavior = Convert.ToInt32(ConfigurationManager.AppSettings["LargeOfflineModeBehavior"]);
                    // Large mode has only two choices: 0 selects index 0, and any other value,
                    // such as 2, selects index 1. The selected value property is left untouched
                    // here.
                    LargeOfflineModeBehaviorSelectedIndex = (largeBehavior == 0) ? 0 : 1;

                    OfflineModeDatabasePath = settings.GetGallariaSettingValue(ConfigurationSettings.OfflineModeDatabasePathText);
                    EmailNotifications = settings.GetBoolGallariaSettingValue(ConfigurationSettings.EmailNotificationsText);
                    // Bin validation and the invalid bin go straight to their fields, so, like the
                    // connectivity values, they raise no PropertyChanged when loaded; absent, they
                    // become false and an empty string.
                    checkBinsValidity = settings.GetBoolGallariaSettingValue(ConfigurationSettings.BinValidationRequiredText, false);
                    invalidBin = settings.GetGallariaSettingValue(ConfigurationSettings.InvalidBinText, "");
                    }
                }
            }

        /// <summary>
        /// Acts only when OfflineModeEntriesExist is true, which needs CountOfflineModeEntries to
        /// have run first, because LoadConfiguration does not call it.
        /// </summary>
        public ViewModelValidationResult ValidateInput()
            {
            if (OfflineModeEntriesExist)
                {
                var message = String.Format(@"{0} {1}", Messages.UnsentOfflineModeTransactionsExist, Messages.AskResendTransactions);
                var answer = MessageBox.ShowGallaria(message,
                                                null,
                                                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                // Only a Yes answer resends; No leaves the entries waiting, and validation carries
                // on.
                if (answer == (int)System.Windows.MessageBoxResult.Yes)
                    {
                    try
                        {
                        // Recounting after the resend refreshes the count, label and flag, so the
                        // tab reflects any transactions that are still unsent.
                        OfflineModeRepository.ResendFailedTransactions();
                        CountOfflineModeEntries();
                        }
                    catch (Exception excp)
                        {
                        // A failed resend is reported to the user but does not fail validation.
                        var errorMessage = excp.Message;

                        // An empty exception message gives just the failure text; otherwise the
                        // failure text, the details label and the exception message are joined
                        // with spaces.
                        var resultMessage = (errorMessage == "")
                            ? Messages.OfflineModeResendFailure
                            : string.Format(@"{0} {1} {2}", Messages.OfflineModeResendFailure, Messages.Details, errorMessage);

                        MessageBox.ShowGallaria(resultMessage);
                        }
                    }
                }

            // ValidateBinConfiguration returns the result it is given, and a new result starts
            // valid, so this method returns a valid result whatever the resend outcome.
            return ValidateBinConfiguration(new ViewModelValidationResult());
            }

        /// <summary>
        /// Compares the string form of each of the four saved values with what is stored now; the
        /// comparison is case-sensitive, so a stored "true" differs from the "True" that
        /// bool.ToString produces.
        /// </summary>
        public bool InputHasChanged()
            {
            using (var registryManagement = new RegistryManagement())
                {
                // Absent settings count as "False" for the first three. The invalid bin uses its
                // own current value as the default, so an absent stored bin never counts as a
                // change. A null LargeOfflineModeActivated gives an empty string, which differs
                // from "False".
                return registryManagement.GetGallariaSettingValue(ConfigurationSettings.UseOfflineModeForLargeText, "False") != LargeOfflineModeActivated.ToString()
                       || registryManagement.GetGallariaSettingValue(ConfigurationSettings.EmailNotificationsText, "False") != EmailNotifications.ToString()
                       || registryManagement.GetGallariaSettingValue(ConfigurationSettings.BinValidationRequiredText, "False") != BinValidationRequired.ToString()
                       || registryManagement.GetGallariaSettingValue(ConfigurationSettings.InvalidBinText, InvalidBin) != InvalidBin;
                }
            }

        /// <summary>
        /// Copies two values into locals, then writes the four settings compared in InputHasChanged
        /// inside one RegistryManagement block.
        /// </summary>
        public void UpdateConfiguration()
            {
            var binValidation = BinValidationRequired;
            var largeModeActivated = LargeOfflineModeActivated;

            using (var registryManagement = new RegistryManagement())
                {
                // A null LargeOfflineModeActivated is saved as an empty string.
                registryManagement.SetGallariaSetting(ConfigurationSettings.UseOfflineModeForLargeText, largeModeActivated.ToString());
                registryManagement.SetGallariaSetting(ConfigurationSettings.EmailNotificationsText, EmailNotifications.ToString(), false, true);
                registryManagement.SetBoolGallariaSetting(ConfigurationSettings.BinValidationRequiredText, binValidation);
                registryManagement.SetGallariaSetting(ConfigurationSettings.InvalidBinText, InvalidBin);
                }
            }

        /// <summary>
        /// Sets the count, label and flag from one repository call: for 3 unsent entries the label
        /// shows the waiting message and the flag is true; for 0 the label is empty and the flag is
        /// false.
        /// </summary>
        public void CountOfflineModeEntries()
            {
            OfflineModeEntryCount = OfflineModeRepository.GetUnprocessedTransactionCount();

            var entriesNeedResending = OfflineModeEntryCount > 0;
            OfflineModeEntryLabelText = (entriesNeedResending) ? Messages.OfflineModeEntriesWaiting : string.Empty;
            OfflineModeEntriesExist = entriesNeedResending;
            }

        private ViewModelValidationResult ValidateBinConfiguration(ViewModelValidationResult result)
            {
            return result;
            }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
            {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
