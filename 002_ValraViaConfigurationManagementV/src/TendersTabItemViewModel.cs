/*
 * Backs the tenders tab: it lists tenders from TenderRepository, shows one for editing, and
 * validates, saves or removes it. Selecting copies the choice into DisplayedTender, which
 * DisplayNewTender can also fill with a new, unlisted tender, and every check, save and removal
 * works on DisplayedTender. A save runs inside ProgressDialog through an OperationMonitor delegate
 * that stores the tender, adds a debit button for the chosen card type to the custom buttons file,
 * saves the store configuration with that file's XML, and updates the external tender database.
 * Nothing is saved while any sale is open or pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValraVia.Activities.Support.DTO.CO3.Buttons;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Configuration.Management.Framework.Utilities;
using ValraVia.Configuration.Management.Resources;
using ValraVia.Configuration.Management.Support.Enums;
using ValraVia.Configuration.Management.Views.Interfaces;
using ValraVia.Data.Enums;
using ValraVia.Data.RMS;
using ValraVia.Data.RMS.DataContext;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Configuration.Management.Views.Models
    {
    public class TendersTabItemViewModel : INotifyPropertyChanged, IConfigurationViewModel
        {
        private LinkedList<TenderViewModel> tenderViewModels;
        private int selectedIndex;
        /// <summary>
        /// viewModelSelected follows the list selection, while displayedTender is what the detail
        /// fields show and what validation, saving and removal use.
        /// </summary>
        private TenderViewModel viewModelSelected;
        private TenderViewModel displayedTender;
        private bool tenderDetailsEnabled;
        private bool removeTenderButtonEnabled;
        private LinkedList<object> cardTypeComboBoxList;
        private object cardTypeSelectedValue;
        private int cardTypeSelectedIndex;

        public LinkedList<TenderViewModel> Tenders
            {
            get { return tenderViewModels; }
            set
                {
                tenderViewModels = value; RaisePropertyChanged("Tenders");
                }
            }

        public int SelectedTenderIndex
            {
            get { return selectedIndex; }
            // The index is always stored, but only an index inside the list changes the selection:
            // with 3 tenders, 2 selects the last one, and -1 or 3 leaves SelectedTender as it was.
            set
                {
                selectedIndex = value;
                if (Tenders != null && selectedIndex >= 0 && selectedIndex < Tenders.Count)
                    SelectedTender = Tenders.ElementAt(selectedIndex);
                RaisePropertyChanged("SelectedTenderIndex");
                }
            }

        public TenderViewModel SelectedTender
            {
            get { return viewModelSelected; }
            set
                {
                viewModelSelected = value;
                // A null tender, or one without a BaseTender, is stored but leaves
                // DisplayedTender, the change notification and the enable flags untouched.
                if (value == null || null == value.BaseTender)
                    {
                    return;
                    }
                DisplayedTender = value;
                RaisePropertyChanged("SelectedTender");

                // Past the check above, BaseTender is never null, so both flags become true.
                TenderDetailsEnabled = value.BaseTender != null;
                RemoveTenderButtonEnabled = value.BaseTender != null;
                }
            }

        public TenderViewModel DisplayedTender
            {
            get { return displayedTender; }
            set { displayedTender = value; RaisePropertyChanged("DisplayedTender"); }
            }

        public bool TenderDetailsEnabled
            {
            get { return tenderDetailsEnabled; }
            set { tenderDetailsEnabled = value; RaisePropertyChanged("TenderDetailsEnabled"); }
            }

        public bool RemoveTenderButtonEnabled
            {
            get { return removeTenderButtonEnabled; }
            set { removeTenderButtonEnabled = value; RaisePropertyChanged("RemoveTenderButtonEnabled"); }
            }

        public LinkedList<object> CardTypes
            {
            get { return cardTypeComboBoxList; }
            set { cardTypeComboBoxList = value; RaisePropertyChanged("CardTypes"); }
            }

        public object CardTypeSelectedValue
            {
            get { return cardTypeSelectedValue; }
            set
                {
                // Any non-string value throws InvalidCastException; null passes, and
                // CreateEBTCustomButton tests for it.
                cardTypeSelectedValue = (string)value;
                RaisePropertyChanged("CardTypeSelectedValue");
                }
            }

        public int CardTypeSelectedIndex
            {
            get { return cardTypeSelectedIndex; }
            set
                {
                cardTypeSelectedIndex = value;
                RaisePropertyChanged("CardTypeSelectedIndex");
                }
            }

        private void PopulateCardTypeComboBox()
            {
            // Default comes first, so index 0 selects it, which matches the fallback in
            // CreateEBTCustomButton.
            CardTypes = new LinkedList<object>(new[] { "Default", "MC", "VI", "AX", "DS", "PL" });
            }

        /// <summary>
        /// Must be set before LoadConfiguration, which calls GetTenders through it.
        /// </summary>
        public ITenderRepository TenderRepository { get; set; }

        /// <summary>
        /// Rebuilds the list and the card types on every call and resets the card type index, but
        /// leaves SelectedTender, DisplayedTender and CardTypeSelectedValue as they were.
        /// </summary>
        public void LoadConfiguration()
            {
            Tenders = CreateTenderViewModels();
            PopulateCardTypeComboBox();

            CardTypeSelectedIndex = 0;
            }

        public ViewModelValidationResult ValidateInput()
            {
            return ValidateTenderDetails();
            }

        public bool InputHasChanged()
            {
            // Always reports a change, so SaveTender never returns early on this check.
            return true;
            }

        public void UpdateConfiguration()
            {
            // A validation failure shows its message and still reloads; with open sales the method
            // returns at once, skipping the reload and showing nothing.
            var isValid = this.ValidateTenderDetails();

            if (isValid.ValidInput)
                {
                if (SalesAreOpen())
                    {
                    return;
                    }

                // Declared before it is assigned so that the delegate can pass itself to
                // ConfigurationService.Save; C# rejects a delegate that names its variable inside
                // that variable's own initializer.
                OperationMonitor operationMonitor = null;
                operationMonitor = delegate (OperationMonitorData data)
                 {
                     TenderRepository.SaveTenders(DisplayedTender.BaseTender);

                     // The as cast gives null for any other store type, and the assignments to the
                     // store below need a real one.
                     var configurationStore = SharedKernels.GetConfigurationStore() as GallariaRetailStore;
                     var configurationModel = new RMSConfigurationModel();
                     var externalTenderRepository = new ExternalTenderRepository(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString());
                     // Adding the debit button before the file is read lets the saved XML include
                     // it.
                     CreateEBTCustomButton();

                     var datFile = SharedKernels.GetDataFilePath(DataFile.CustomButtons);
                     var buttons = SharedKernels.DeserializeFromXml<Buttons>(datFile);
                     // The store records the file location relative to the base path and the
                     // buttons as an XML string.
                     var relativeDatFile = SharedKernels.MakeDataFilePathRelativeToBasePath(datFile);

                     configurationStore.CustomButtonFileLocation = relativeDatFile;
                     configurationStore.TenderCustomButtonXml = buttons.ToXmlString();
                     configurationModel.Model = configurationStore;

                     ConfigurationService.Save(configurationModel, operationMonitor);

                     // The external tender database is updated after the configuration save, still
                     // inside the delegate.
                     externalTenderRepository.UpdateDatabase();
                 };

                ProgressDialog.Show(GetType().FullName, Messages.OneMomentPlease, operationMonitor);
                }
            else
                {
                MessageBox.ShowGallaria(isValid.Message);
                }

            LoadConfiguration();
            }

        public void DisplayNewTender()
            {
            // The new id is the last tender's id plus 10000, e.g. 10005 after a last id of 5, and
            // 10000 when the list is empty.
            SelectedTender = new TenderViewModel
            {
                BaseTender = new Tender(),
                TenderId = Tenders.Select(t => t.TenderId).LastOrDefault() + 10000
            };

            // The SelectedTender setter has already set both flags for this tender, since it has a
            // BaseTender; these lines set them again.
            TenderDetailsEnabled = true;
            RemoveTenderButtonEnabled = true;
            }

        /// <summary>
        /// Checks only DisplayedTender, in a fixed order, and returns the first failure.
        /// DisplayedTender, its BaseTender and its TenderCode must be non-null, because All throws
        /// on a null code; an empty code passes the letter-or-digit test.
        /// </summary>
        public ViewModelValidationResult ValidateTenderDetails()
            {
            var message = string.Empty;

            var tender = DisplayedTender;
            var baseTender = tender.BaseTender;
            if (!baseTender.TenderCode.All(char.IsLetterOrDigit))
                {
                message = Messages.GallariaTenderCodeInvalid;
                return new ViewModelValidationResult(false, Messages.CannotSaveCaption, message);
                }

            // Case-insensitive through ToUpper: "CASH1" passes, while "Gift2" and "mygift" both
            // fail.
            if (baseTender.TenderCode.ToUpper().Contains("GIFT"))
                {
                message = Messages.GallariaTenderCodeInvalid;
                return new ViewModelValidationResult(false, Messages.CannotSaveCaption, message);
                }

            // This subtype copies the name onto the listed tender with the same id and returns
            // valid, skipping the duplicate code and description checks and the checks after them.
            if (baseTender.TenderSubTypeId == 12)
                {
                var existingTender = Tenders.FirstOrDefault(tvms => tvms.BaseTender.TenderId == tender.BaseTender.TenderId);
                if (existingTender != null)
                    existingTender.BaseTender.Name = tender.BaseTender.Name;
                return new ViewModelValidationResult();
                }

            // A code clashes if a tender with a different id already has it or a button with that
            // name exists; the tender's own entry is excluded, so saving it again passes.
            if (Tenders.Any(tdr => tdr.BaseTender.TenderCode == baseTender.TenderCode && tdr.BaseTender.TenderId != baseTender.TenderId)
                || ConfigurationRepository.GetButtonForButtonName(baseTender.TenderCode) != null)
                {
                message = Messages.GallariaTenderCodeExists;
                return new ViewModelValidationResult(false, Messages.CannotSaveCaption, message);
                }

            // Descriptions must be unique in the same way, again ignoring the tender's own id.
            if (Tenders.Any(tdr => tdr.BaseTender.TenderDescription == baseTender.TenderDescription
                                   && tdr.BaseTender.TenderId != baseTender.TenderId))
                {
                message = Messages.GallariaTenderDescriptionExists;
                return new ViewModelValidationResult(false, Messages.CannotSaveCaption, message);
                }

            // Tender id 1 skips the final check on the view model's Code. Both checks are of the
            // displayed tender, the one saved.
            if (baseTender.TenderId == 1)
                {
                return new ViewModelValidationResult();
                }

            if (tender.Code.All(char.IsLetterOrDigit))
                {
                return new ViewModelValidationResult();
                }

            message = Messages.GallariaTenderCodeInvalid;
            return new ViewModelValidationResult(false, Messages.CannotSaveCaption, message);
            }

        /// <summary>
        /// Saves the displayed tender once, with UpdateConfiguration's checks: an invalid tender
        /// shows its message, and nothing is saved while a sale is open or pending.
        /// </summary>
        public void SaveTender()
            {
            // InputHasChanged always returns true, so this never stops the save.
            if (!InputHasChanged())
                {
                return;
                }

            // ValidateInput runs ValidateTenderDetails, so an invalid tender is reported here,
            // before the sales check.
            var validationResult = ValidateInput();

            if (!validationResult.ValidInput)
                {
                MessageBox.ShowGallaria(validationResult.Message);
                return;
                }

            // With open or pending sales the method returns without a message or a reload.
            if (SalesAreOpen())
                {
                return;
                }

            var message = string.Empty;
            var isValid = ValidateTenderDetails();
            if (isValid.ValidInput)
                {
                OperationMonitor operationMonitor = null;
                // The delegate sets message, which is shown after ProgressDialog.Show returns; if
                // the delegate has not run by then, an empty message is shown.
                operationMonitor = delegate (OperationMonitorData data)
                {
                    // 12= EBT Cash
                    if (DisplayedTender.BaseTender.TenderSubTypeId == 12)
                        {
                        // This branch only saves the tender: no debit button, no configuration
                        // save and no external database update.
                        TenderRepository.SaveTenders(DisplayedTender.BaseTender);
                        message = Messages.GallariaEbtTenderEditSuccessful;
                        return;
                        }

                    TenderRepository.SaveTenders(DisplayedTender.BaseTender);
                    var configurationStore = SharedKernels.GetConfigurationStore() as GallariaRetailStore;
                    var configurationModel = new RMSConfigurationModel();
                    var externalTenderRepository = new ExternalTenderRepository(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString());
                    CreateEBTCustomButton();

                    var datFile = SharedKernels.GetDataFilePath(DataFile.CustomButtons);
                    var buttons = SharedKernels.DeserializeFromXml<Buttons>(datFile);
                    var relativeDatFile = SharedKernels.MakeDataFilePathRelativeToBasePath(datFile);

                    configurationStore.CustomButtonFileLocation = relativeDatFile;
                    configurationStore.TenderCustomButtonXml = buttons.ToXmlString();
                    configurationModel.Model = configurationStore;

                    message = Messages.GallariaTenderAddSuccessful;
                    ConfigurationService.Save(configurationModel, operationMonitor);

                    externalTenderRepository.UpdateDatabase();
                };

                ProgressDialog.Show(GetType().FullName, Messages.OneMomentPlease, operationMonitor);
                MessageBox.ShowGallaria(message, null);
                }
            else
                {
                MessageBox.ShowGallaria(isValid.Message);
                }

            LoadConfiguration();
            }

        public void RemoveTender()
            {
            // Needs DisplayedTender to be non-null; a null BaseTender shows the removal failure
            // and stops.
            var tender = DisplayedTender.BaseTender;
            Tender removedTender = null;
            if (tender == null)
                {
                MessageBox.ShowGallaria(Messages.GallariaTenderRemovalFailure);
                return;
                }

            // A tender that is not removable gets its own message, and nothing is deleted.
            var message = (tender.Removable) ? Messages.GallariaTenderRemoval : Messages.GallariaTenderNotRemovable;

            if (tender.Removable)
                {
                OperationMonitor operationMonitor = delegate (OperationMonitorData data)
                {
                    // The delegate captures removedTender, so the check after the dialog sees what
                    // the delete returned.
                    removedTender = TenderRepository.DeleteTenders(tender.TenderId);
                    if (removedTender != null)
                        {
                        // On success the list is reloaded and the first tender selected; the
                        // external database is updated whether or not anything was deleted.
                        LoadConfiguration();
                        SelectedTenderIndex = 0;
                        }

                    var externalTenderRepository = new ExternalTenderRepository(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString());
                    externalTenderRepository.UpdateDatabase();
                };

                ProgressDialog.Show(GetType().FullName, Messages.OneMomentPlease, operationMonitor);
                }

            // For a removable tender, a null result, whether the delete found nothing or the
            // delegate has not run, replaces the message with the failure text.
            if (removedTender == null && tender.Removable)
                {
                message = Messages.GallariaTenderRemovalFailure;
                }

            MessageBox.ShowGallaria(message);
            }

        /// <summary>
        /// Adds a debit button for the selected card type unless one with that name and tender type
        /// 21 already exists, and rewrites the buttons file only when it adds one.
        /// </summary>
        public void CreateEBTCustomButton()
            {
            var datFile = SharedKernels.GetDataFilePath(DataFile.CustomButtons);
            var buttons = SharedKernels.DeserializeFromXml<Buttons>(datFile);
            var storeId = SharedKernels.GetStoreId();

            // A null selection falls back to the first entry, Default.
            if (CardTypeSelectedValue == null)
                {
                CardTypeSelectedIndex = 0;
                CardTypeSelectedValue = "Default";
                }

            if (!buttons.Any(bts => bts.ButtonName == (string)CardTypeSelectedValue && bts.TenderType == 21))
                {
                // For "VI" this makes a button showing "VI Debit" and named "VI"; for "Default",
                // one showing "Default Debit" and named "Default".
                buttons.Add(new Activities.Support.DTO.CO3.Buttons.Button
                {
                    DisplayText = (CardTypeSelectedValue.Equals("Default")) ? "Default Debit" : CardTypeSelectedValue + @" Debit",
                    ButtonName = (CardTypeSelectedValue.Equals("Default")) ? "Default" : (string)CardTypeSelectedValue,
                    ButtonType = 1,
                    Enabled = 1,
                    StoreId = storeId,
                    TenderType = 21
                });
                SharedKernels.SerializeAsXml<Buttons>(datFile, buttons);
                }
            }

        /// <summary>
        /// Finds the button whose text is the selected value plus " Debit" and whose button type is
        /// 1, and removes it only for a non-empty selection other than Default, so this method
        /// never removes the Default debit button.
        /// </summary>
        public void RemoveEBTCustomButton()
            {
            var datFile = SharedKernels.GetDataFilePath(DataFile.CustomButtons);
            var buttons = SharedKernels.DeserializeFromXml<Buttons>(datFile);
            var button = buttons.Find(bts => bts.DisplayText == (CardTypeSelectedValue + @" Debit") && bts.ButtonType == 1);

            if (!string.IsNullOrEmpty((string)CardTypeSelectedValue) && !CardTypeSelectedValue.Equals("Default"))
                {
                buttons.Remove(button);
                SharedKernels.SerializeAsXml<Buttons>(datFile, buttons);
                }
            }

        /// <summary>
        /// True while any open or pending retail transaction exists.
        /// </summary>
        private static bool SalesAreOpen()
            {
            // Pending transactions are queried only when no open one exists.
            return TransactionRepository.GetTransactions<RetailTransaction>(TransactionStatusGroup.Open).Any()
                   || TransactionRepository.GetTransactions<RetailTransaction>(TransactionStatusGroup.Pending).Any();
            }

        private LinkedList<TenderViewModel> CreateTenderViewModels()
            {
            // Only BaseTender is set on each wrapper; the other view model properties keep their
            // defaults.
            return new LinkedList<TenderViewModel>(TenderRepository.GetTenders().Select(t => new TenderViewModel { BaseTender = t }));
            }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
            {
            // Does nothing when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
