/*
 * Runs the configuration view models end to end, each test against its own registry key, data
 * folder and configuration file. The constructor points the environment variables and
 * OfflineModeRepository.DatabasePath at those places and replaces MessageBox.Presenter with a
 * recorder that answers m_Answer. Loaded seeds the registry, the ini file and the shared store
 * database, then loads a ConfigurationView. Tests then edit tabs, save or validate, and read the
 * results back through the registry, the ini file, StoreDatabase.Run and Service. Rows a test adds
 * to the shared store are deleted before they are inserted again, so a run that failed halfway
 * does not break the next one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using ValraVia.Activities.Support.DTO.CO3.Buttons;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Configuration.Management.Framework.Utilities;
using ValraVia.Configuration.Management.Resources;
using ValraVia.Configuration.Management.Views;
using ValraVia.Configuration.Management.Views.Interfaces;
using ValraVia.Configuration.Management.Views.Models;
using ValraVia.Data.Enums;
using ValraVia.Data.Offline.Models;
using ValraVia.Data.Offline.Repositories;
using ValraVia.Data.RMS;
using ValraVia.Data.RMS.Repositories;
using ValraVia.VsDesign.Framework.Configuration;
using Xunit;
using MessageBox = ValraVia.Configuration.Management.Framework.Utilities.MessageBox;

namespace ValraVia.Tests
{
    /// <summary>
    /// The configuration window's (002) jobs, run through ConfigurationView and its tab view models
    /// against a registry key, a configuration file and a data folder of each test's own, the SQL
    /// Server stand-in (VALRAVIA_SQL_CONNECTION) and the configuration service stand-in
    /// (VALRAVIA_CONFIGURATION_SERVICE). Message boxes are answered by the test.
    /// </summary>
    [Collection("Offline store")]
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// The same number is used in three places: the registry's GiftCardCashout, the Item row
        /// that Loaded inserts, and the [GiftItems] key in the ini file. All three must agree for
        /// the cash-out to be found.
        /// </summary>
        private const string CashoutLookupCode = "31001";
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a folder of its own.
        /// Dispose deletes it.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "valravia-config-" + Guid.NewGuid().ToString("N"));
        private readonly string m_RegistryKey = @"Software\ValraViaTests\" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// Each message box shown, as "caption|message", in order. Many tests assert with Single(),
        /// which requires exactly one box to have appeared.
        /// </summary>
        private readonly List<string> m_Shown = new List<string>();
        /// <summary>
        /// The answer every message box returns. It is Yes unless a test changes it before the
        /// action that asks.
        /// </summary>
        private int m_Answer = (int)DialogResult.Yes;

        public ConfigurationTests()
        {
            Directory.CreateDirectory(m_Folder);
            // These variables are process-wide, and each test overwrites them with its own paths.
            // The tests therefore must not run at the same time, and xUnit runs the tests of one
            // collection one after another.
            Environment.SetEnvironmentVariable("VALRAVIA_REGISTRYKEY", m_RegistryKey);
            Environment.SetEnvironmentVariable("VALRAVIA_DATAFOLDER", m_Folder);
            Environment.SetEnvironmentVariable("VALRAVIA_CONFIGURATIONFILE", ConfigurationFile);
            // The same file that Loaded writes as OfflineModeDatabasePath and that the tests open
            // with new OfflineModeRepository. All three must name the same database.
            OfflineModeRepository.DatabasePath = Path.Combine(m_Folder, "offline.db3");
            // Replaces the real message box, so nothing blocks on user input. The test reads
            // m_Shown afterwards.
            MessageBox.Presenter = (message, caption, buttons, icon) =>
            {
                m_Shown.Add(caption + "|" + message);
                return m_Answer;
            };
        }

        public void Dispose()
        {
            // The false argument means a key that does not exist raises no exception, as in tests
            // that never call Loaded.
            Registry.CurrentUser.DeleteSubKeyTree(m_RegistryKey, false);
            Directory.Delete(m_Folder, true);
        }

        private string ConfigurationFile
        {
            get { return Path.Combine(m_Folder, "ValraVia.ini"); }
        }

        private static string Service(string path)
        {
            using (var client = new WebClient())
            {
                return Uri.UnescapeDataString(client.DownloadString(new Uri(new Uri(Environment.GetEnvironmentVariable(WebServiceClient.AddressVariable).TrimEnd('/') + "/"), path)));
            }
        }

        /// <summary>
        /// Reads a value from this test's registry key. The as cast gives null for a value that is
        /// missing or is not a string.
        /// </summary>
        private string Registered(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(m_RegistryKey))
            {
                return key.GetValue(name) as string;
            }
        }

        private static void SaveTender(int id, string code, string description, int type, bool removable)
        {
            StoreDatabase.Run("DELETE FROM Tender WHERE ID = @p0", id);
            StoreDatabase.Run("INSERT INTO Tender (ID, Code, Description, Name, TenderType, TenderSubTypeID, Removable) VALUES (@p0, @p1, @p2, @p1, @p3, 0, @p4)", id, code, description, type, removable);
        }

        /// <summary>
        /// Fills every store the window reads, then opens the window's view as the window does. A new
        /// store has the shipped configuration file and, of the processor settings, the cash-out.
        /// </summary>
        private ConfigurationView Loaded(bool newStore = false)
        {
            // The cash-out is written for every store. The other processor settings are written
            // only for an existing store.
            var settings = new List<string> { "GiftCardCashout=" + CashoutLookupCode };
            if (newStore)
            {
                // The ini file shipped next to the test binaries. A new store therefore starts
                // with that file and, in the registry, only GiftCardCashout.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValraVia.ini"), ConfigurationFile);
            }
            else
            {
                settings.AddRange(new[]
                {
                    "GiftCardsAllowed=True", "UnlinkedReturnsAllowed=True", "ReturnsToGiftCardOnly=False", "BlockOtherTenders=False", "AdjustPayments=True",
                    "TipLineLabel=Tip", "TipProductName=TIP", "UseOfflineModeForLarge=True", "EmailNotifications=False", "BinValidationRequired=False", "InvalidBin=",
                    "OfflineModeDatabasePath=" + Path.Combine(m_Folder, "offline.db3")
                });
                // The LoadFills test reads these values back: SecurityLevel 2, serial port 3 with
                // UseSerialPort=No, the one 31001 gift item and TransactionDetails=5.
                File.WriteAllLines(ConfigurationFile, new[]
                {
                    "[ValraViaConnect]", "NetEPayHost=host.example", "MerchantId=M100", "TerminalType=Verifone_VX805", "UseSerialPort=No", "SerialEftPortV2=3",
                    "EnableLogging=Yes", "DisplayScannedItem=Yes", "DisplayMerchantId=No", "RequireSignatureVoidReturn=No", "DisableAmountConfirm=No",
                    "GiftCardsEnabled=Yes", "GiftCardReloadEnabled=No", "GiftSecurityEnabled=Yes", "SecurityLevel=2",
                    "[GiftItems]", "31001=LevelFive,7,3,31001,Gift 25,Yes",
                    "[ProcessVariables]", "OfflineMode=1", "CreditCard=2", "SignatureInformation=3", "SignatureBitMap=4", "TransactionDetails=5"
                });
            }
            using (var key = Registry.CurrentUser.CreateSubKey(m_RegistryKey))
            {
                foreach (var setting in settings)
                {
                    // The name is the text before the first '=' and the value is everything after
                    // it. "InvalidBin=" therefore stores an empty string, and a value that
                    // contains '=' is kept whole.
                    key.SetValue(setting.Split('=')[0], setting.Substring(setting.IndexOf('=') + 1));
                }
            }

            // The store database is shared across tests, so the item is deleted and inserted
            // again. That keeps exactly one cash-out row, with CategoryID 7 and ProcessCode 3 as
            // in the ini line.
            StoreDatabase.Run("DELETE FROM Item WHERE ItemLookupCode = @p0", CashoutLookupCode);
            StoreDatabase.Run("INSERT INTO Item (ItemLookupCode, Description, ExtendedDescription, CategoryID, ProcessCode) VALUES (@p0, 'Gift cash out', 'Gift card cash out', 7, 3)", CashoutLookupCode);
            // Register 77 is the one the LoadFills test selects in the password tab.
            StoreDatabase.Run("DELETE FROM Register WHERE Number = 77");
            StoreDatabase.Run("INSERT INTO Register (Number) VALUES (77)");
            // The gift card tender GC1 (id 8800, not removable). Service("cashout") reports it
            // alongside the cash-out item.
            SaveTender(8800, "GC1", "Gift card", (int)TenderType.GiftCard, false);
            new ExternalTenderRepository(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString()).UpdateDatabase();

            // The view is loaded only after every store is filled. Tests that build a
            // ConfigurationView without calling Load use the tab view models with no stored data
            // read.
            var view = new ConfigurationView();
            view.Load();
            return view;
        }

        [Fact]
        public void LoadFillsEveryTabFromItsStoreAndTellsTheServiceTheCashout()
        {
            // One entry in Error status is written before loading, so the tab reports that entries
            // exist and shows the waiting message.
            new OfflineModeRepository(Path.Combine(m_Folder, "offline.db3")).Insert(new OfflineModeEntity { InvoiceNumber = "I1", Status = OfflineModeProcessingStatus.Error });

            var view = Loaded();

            // The six values are compared as arrays, so a single failure reports all of them. They
            // come from the registry settings GiftCardsAllowed, UnlinkedReturnsAllowed,
            // BlockOtherTenders, AdjustPayments, TipLineLabel and TipProductName.
            Assert.Equal(new object[] { true, true, false, true, "Tip", "TIP" },
                         new object[] { view.Settings.GiftCardsEnabled, view.Settings.IndependentReturnsAllowed, view.Settings.BlockOtherTenders, view.Settings.PaymentAdjustmentsEnabled, view.Settings.ReceiptTipLineLabel, view.Settings.TipCodeLabel });
            var itemId = StoreDatabase.Run("SELECT ID FROM Item WHERE ItemLookupCode = @p0", CashoutLookupCode);
            // Loading alone is expected to have told the service the cash-out. The reply is
            // tab-separated: item ID, tender code, description and extended description.
            Assert.Equal(itemId + "\tGC1\tGift cash out\tGift card cash out", Service("cashout"));

            Assert.Equal("Offline Mode", view.OfflineMode.OfflineModeBehaviors.First());
            Assert.True(view.OfflineMode.LargeOfflineModeActivated);
            Assert.True(view.OfflineMode.OfflineModeEntriesExist);
            Assert.Equal(Messages.OfflineModeEntriesWaiting, view.OfflineMode.OfflineModeEntryLabelText);

            Assert.Equal("Default", view.Tenders.CardTypes.First());
            Assert.Contains(view.Tenders.Tenders, t => t.BaseTender.TenderCode == "GC1");
            Assert.Equal("LevelFive,7,3,31001,Gift 25,Yes", view.GiftCard.GiftCardItems.Single().ToString());
            Assert.Equal(2, view.GiftCard.SecurityLevel);
            Assert.Equal("host.example", view.ValraViaTab.NetEPayHostAddress);
            // The ini's terminal type name is expected back with its underscore shown as a space.
            Assert.Equal("Verifone VX805", view.ValraViaTab.SelectedTerminalType.Description);
            // Port 3 comes from SerialEftPortV2. The field is expected to be disabled because
            // UseSerialPort=No.
            Assert.Equal(3, view.ValraViaTab.SerialPortNumberSelectedValue);
            Assert.False(view.ValraViaTab.SerialPortNumberIsEnabled);
            Assert.Equal("5", view.Advanced.TransactionDetailsVariable);

            // The register list is bound as DataRowView rows, so the row for register 77 is found
            // through its Number column.
            view.PasswordEntry.SelectedRegisterNumberValue = view.PasswordEntry.RegisterNumbers.Cast<DataRowView>().First(r => Convert.ToInt32(r["Number"]) == 77);
            Assert.Equal(77, view.PasswordEntry.SelectedRegisterNumber);
        }

        [Theory]
        [InlineData("tender")]
        [InlineData("item")]
        public void TheSettingsLoadWithoutAGiftCardTenderOrACashoutItem(string missing)
        {
            // The settings are loaded once with everything in place. The tender or the item is
            // then taken away, and LoadConfiguration is called again, where it must not fail.
            var settings = Loaded().Settings;
            if (missing == "tender")
                new WebServiceClient().SetConfigurationTenders(new Tender[0]);
            else
                StoreDatabase.Run("DELETE FROM Item WHERE ItemLookupCode = @p0", CashoutLookupCode);
            try
            {
                settings.LoadConfiguration();
            }
            finally
            {
                // This sits in finally, so it runs even when LoadConfiguration throws. The deleted
                // cash-out item is put back by the next Loaded.
                new ExternalTenderRepository(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString()).UpdateDatabase();
            }

            Assert.Equal("Tip", settings.ReceiptTipLineLabel);
        }

        [Fact]
        public void ANewStoreOpensOnTheShippedConfigurationFileAndReopensUnchangedAfterASave()
        {
            var view = Loaded(true);
            // Tip values are filled in because an empty tip code stops Save with
            // NoTipsValuesFound, as the "tips" case below shows.
            view.Settings.TipCodeLabel = "TIP";
            view.Settings.ReceiptTipLineLabel = "Tip";
            view.GiftCard.DisplayNewGiftCardItem();
            view.GiftCard.DisplayedGiftCardItem.ItemNumber = 31005;
            view.GiftCard.DisplayedGiftCardItem.Name = "Gift 5";
            Assert.True(view.GiftCard.ValidateGiftCardItemDetails().Result);
            view.GiftCard.SaveGiftCardItem();

            Assert.True(view.Save());
            // Item 31005 is not in the store, so its line carries 0,0 where a stored item has its
            // CategoryID and ProcessCode, and "No" at the end.
            Assert.Contains("31005=LevelFive,0,0,31005,Gift 5,No", File.ReadAllLines(ConfigurationFile));

            var reopened = new ConfigurationView();
            reopened.Load();
            // Every tab except Tenders must report no change after a fresh Load. This proves that
            // what was saved reads back the same.
            Assert.DoesNotContain(reopened.Tabs, tab => tab != reopened.Tenders && tab.InputHasChanged());
        }

        [Theory]
        [InlineData("Settings")]
        [InlineData("OfflineMode")]
        [InlineData("GiftCard")]
        [InlineData("ValraVia")]
        [InlineData("TerminalType")]
        [InlineData("Advanced")]
        public void ATabReportsAChangeOnlyAfterAnEdit(string tab)
        {
            var view = Loaded();
            // Maps each case to the view model it checks and one edit to it. ValraVia and
            // TerminalType both check ValraViaTab, each through a different field.
            var edits = new Dictionary<string, Tuple<IConfigurationViewModel, Action>>
            {
                { "Settings", Tuple.Create<IConfigurationViewModel, Action>(view.Settings, () => view.Settings.ReceiptTipLineLabel = "Gratuity") },
                { "OfflineMode", Tuple.Create<IConfigurationViewModel, Action>(view.OfflineMode, () => view.OfflineMode.InvalidBin = "411111") },
                { "GiftCard", Tuple.Create<IConfigurationViewModel, Action>(view.GiftCard, () => view.GiftCard.GiftSecurityLevelEnabled = false) },
                { "ValraVia", Tuple.Create<IConfigurationViewModel, Action>(view.ValraViaTab, () => view.ValraViaTab.EnableLogging = false) },
                { "TerminalType", Tuple.Create<IConfigurationViewModel, Action>(view.ValraViaTab, () => view.ValraViaTab.TerminalTypeSelectedValue = null) },
                { "Advanced", Tuple.Create<IConfigurationViewModel, Action>(view.Advanced, () => view.Advanced.OfflineModeVariable = "9") }
            };

            // After Load no tab counts as changed. Only the edit makes InputHasChanged true.
            Assert.False(edits[tab].Item1.InputHasChanged());
            edits[tab].Item2();
            Assert.True(edits[tab].Item1.InputHasChanged());
        }

        [Fact]
        public void SaveWritesEachChangedTabAndPersistsTheConfigurationFile()
        {
            var view = Loaded();
            view.Settings.TipCodeLabel = "TIPS";
            view.OfflineMode.EmailNotifications = true;
            view.GiftCard.GiftCardReloadActionEnabled = true;
            // Index 0 is the serial port terminal. The file checks below expect it saved as
            // TerminalType=SerialPort with UseSerialPort=Yes, an [Eft] section with IsV2=True, and
            // the minimum and chosen port.
            view.ValraViaTab.TerminalTypeSelectedIndex = 0;
            view.ValraViaTab.MinimumSerialPortNumber = 2;
            view.ValraViaTab.MaximumSerialPortNumber = 9;
            view.ValraViaTab.SerialPortNumberSelectedValue = 4;
            view.Advanced.CreditCardVariable = "8";

            Assert.True(view.Save());

            Assert.Equal(new[] { "TIPS", "True" }, new[] { Registered("TipProductName"), Registered("EmailNotifications") });
            var file = File.ReadAllLines(ConfigurationFile);
            // The unchanged gift item line must still be in the file after the save.
            foreach (var line in new[] { "CreditCard=8", "GiftCardReloadEnabled=Yes", "TerminalType=SerialPort", "UseSerialPort=Yes", "SerialEftPortV2Minimum=2", "SerialEftPortV2=4", "[Eft]", "IsV2=True", "31001=LevelFive,7,3,31001,Gift 25,Yes" })
            {
                Assert.Contains(line, file);
            }
            // A save that succeeds shows no message box at all.
            Assert.Empty(m_Shown);
        }

        [Theory]
        [InlineData("tips", "", Messages.NoTipsValuesFound)]
        [InlineData("tips", "long code", Messages.TipCodeNameTooLong)]
        [InlineData("tips", "long label", Messages.TipLabelTooLong)]
        [InlineData("gift", null, "Gift cards enabled without defining gift cards.")]
        [InlineData("advanced", "5", "Duplicate process variables")]
        [InlineData("advanced", "-1", "Invalid process variable entered in [Credit card]")]
        [InlineData("advanced", "two", "Invalid process variable entered in [Credit card]")]
        public void SaveStopsAtAnInvalidTabAndShowsItsMessage(string tab, string value, string expected)
        {
            var view = Loaded();
            if (tab == "tips")
            {
                // 61 characters for the code and 26 for the label are expected to be too long.
                // Each case sets only the value it tests and leaves the other valid.
                view.Settings.TipCodeLabel = value == "long code" ? new string('x', 61) : value;
                view.Settings.ReceiptTipLineLabel = value == "long label" ? new string('x', 26) : "Tip";
            }
            else if (tab == "gift")
            {
                // With gift cards still enabled, an empty item list is expected to stop Save.
                view.GiftCard.GiftCardItems.Clear();
            }
            else
            {
                // "5" duplicates the ini's TransactionDetails=5. "-1" and "two" are not accepted
                // as a variable.
                view.Advanced.CreditCardVariable = value;
            }
            var before = File.ReadAllText(ConfigurationFile);

            Assert.False(view.Save());

            Assert.Contains(expected, m_Shown.Single());
            // A save stopped by validation must leave the ini file byte for byte as it was.
            Assert.Equal(before, File.ReadAllText(ConfigurationFile));
        }

        [Fact]
        public void TurningGiftCardsOffSavesTheGiftCardSubsystemSettingAtOnce()
        {
            var view = Loaded();

            // The setter alone writes the store setting, without any call to Save.
            view.Settings.GiftCardsEnabled = false;

            Assert.Equal("False", StoreDatabase.Run("SELECT Value FROM ValraViaStoreSetting WHERE Name = 'GiftCardSubsystem' AND ValueType = @p0", (int)SettingValueType.Bool));
        }

        [Theory]
        [InlineData(DialogResult.Yes, 0)]
        [InlineData(DialogResult.No, 2)]
        public void OfflineModeOffersToResendTheWaitingEntries(DialogResult answer, int errorsLeft)
        {
            var store = new OfflineModeRepository(Path.Combine(m_Folder, "offline.db3"));
            store.Insert(new OfflineModeEntity { InvoiceNumber = "I1", Status = OfflineModeProcessingStatus.Error });
            store.Insert(new OfflineModeEntity { InvoiceNumber = "I2", Status = OfflineModeProcessingStatus.Error });
            // The entries are written before Loaded, so the tab loads with two waiting errors.
            var view = Loaded();
            m_Answer = (int)answer;

            // Validation asks exactly once whether to resend. Yes is expected to resend both
            // entries, leaving 0 in Error status; No leaves 2.
            Assert.True(view.OfflineMode.ValidateInput().ValidInput);

            Assert.Contains(Messages.AskResendTransactions, m_Shown.Single());
            Assert.Equal(errorsLeft, store.CountByStatus(OfflineModeProcessingStatus.Error));
            // The entry count the tab shows stays at 2 with either answer.
            Assert.Equal(2, view.OfflineMode.OfflineModeEntryCount);
        }

        private static int NextTenderId()
        {
            // The id a new tender is expected to get: the largest id plus 10000. For example, with
            // 8800 the largest, the next id is 18800.
            return Convert.ToInt32(StoreDatabase.Run("SELECT MAX(ID) FROM Tender")) + 10000;
        }

        /// <summary>
        /// Clicks New and types the code and description into the tender details.
        /// </summary>
        private static TendersTabItemViewModel NewTender(ConfigurationView view, string code, string description)
        {
            view.Tenders.DisplayNewTender();
            view.Tenders.DisplayedTender.BaseTender.TenderCode = code;
            view.Tenders.DisplayedTender.BaseTender.TenderDescription = description;
            return view.Tenders;
        }

        [Fact]
        public void ANewTenderIsDisplayedWithTheNextId()
        {
            var tenders = Loaded().Tenders;

            // The new tender is shown with the next id but is not added to the list until it is
            // saved.
            tenders.DisplayNewTender();

            Assert.Equal(NextTenderId(), tenders.DisplayedTender.BaseTender.TenderId);
            Assert.DoesNotContain(tenders.DisplayedTender, tenders.Tenders);

            // A store with no tenders starts at 10000.
            tenders.Tenders = new LinkedList<TenderViewModel>();
            tenders.DisplayNewTender();
            Assert.Equal(10000, tenders.DisplayedTender.BaseTender.TenderId);
        }

        [Theory]
        [InlineData("EB-2", "Food stamps", Messages.GallariaTenderCodeInvalid)]
        [InlineData("MyGift", "Food stamps", Messages.GallariaTenderCodeInvalid)]
        [InlineData("CASH", "Food stamps", Messages.GallariaTenderCodeExists)]
        [InlineData("btn88", "Food stamps", Messages.GallariaTenderCodeExists)]
        [InlineData("EBT2", "Cash", Messages.GallariaTenderDescriptionExists)]
        public void SaveStopsAtABadTenderAndShowsWhy(string code, string description, string expected)
        {
            StoreDatabase.Run("DELETE FROM CustomButtons WHERE ID = 8888");
            // The caption 'BTN88 ' has a trailing blank and upper case. The code "btn88" must
            // still be rejected as existing, so the check ignores case and the trailing blank.
            StoreDatabase.Run("INSERT INTO CustomButtons (ID, Caption) VALUES (8888, 'BTN88 ')");
            // Tender CASH/Cash is what the "CASH" case collides with by code and the "Cash" case
            // by description.
            SaveTender(8810, "CASH", "Cash", 0, true);
            var view = Loaded();
            NewTender(view, code, description);

            Assert.False(view.Save());

            // The whole "caption|message" is compared, so the caption must be CannotSaveCaption.
            Assert.Equal(Messages.CannotSaveCaption + "|" + expected, m_Shown.Single());
            // Cleanup runs only when the asserts pass. A failed run leaves row 8810, which
            // SaveTender deletes before it inserts next time.
            StoreDatabase.Run("DELETE FROM Tender WHERE ID = 8810");
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SavingATenderStoresItWithTheDebitButtonAndTellsTheService(bool selectedWithoutTender)
        {
            var view = Loaded();
            // The id is taken before the tender is created, so it must equal the id the saved row
            // gets.
            var id = NextTenderId();
            var tenders = NewTender(view, "EBT3", "Food stamps 3");

            // A selection without a tender leaves the new one displayed, and it is that one saved.
            if (selectedWithoutTender)
                tenders.SelectedTender = new TenderViewModel();
            // Saving is expected to write the Tender row, tell the service, and write
            // CustomButtons.xml with a "Default Debit" button plus GallariaRetailStore.xml
            // pointing at that file.
            tenders.SaveTender();

            Assert.Equal("EBT3", StoreDatabase.Run("SELECT Code FROM Tender WHERE ID = @p0", id));
            Assert.Contains(id + "\tEBT3\tFood stamps 3", Service("tenders?type=0"));
            var buttons = SharedKernels.DeserializeFromXml<Buttons>(Path.Combine(m_Folder, "CustomButtons.xml"));
            // "Default" is the first card type, as the LoadFills test shows.
            Assert.Equal("Default Debit", buttons.Single().DisplayText);
            var store = SharedKernels.DeserializeFromXml<GallariaRetailStore>(Path.Combine(m_Folder, "GallariaRetailStore.xml"));
            Assert.Equal("CustomButtons.xml", store.CustomButtonFileLocation);
            Assert.Contains("<ButtonName>Default</ButtonName>", store.TenderCustomButtonXml);
            // The success message has an empty caption, so the recorded text starts with "|".
            Assert.Equal("|" + Messages.GallariaTenderAddSuccessful, m_Shown.Single());
            // The saved tender is deleted, so later NextTenderId values do not grow from it.
            StoreDatabase.Run("DELETE FROM Tender WHERE ID = @p0", id);
        }

        [Fact]
        public void TendersAreNotSavedWhileASaleIsOpen()
        {
            var view = Loaded();
            var id = NextTenderId();
            var tenders = NewTender(view, "EBT4", "Food stamps 4");
            // A Transaction row with Status 0 stands for an open sale. Transaction needs brackets
            // here because it is a reserved word.
            StoreDatabase.Run("INSERT INTO [Transaction] (ReferenceNumber, Status) VALUES ('config-open', 0)");
            try
            {
                tenders.SaveTender();
            }
            finally
            {
                // The open sale is removed in finally, before the assert, so it cannot block
                // tender saves in later tests even when SaveTender throws.
                StoreDatabase.Run("DELETE FROM [Transaction] WHERE ReferenceNumber = 'config-open'");
            }

            // No row with the expected id may exist after the refused save.
            Assert.Null(StoreDatabase.Run("SELECT Code FROM Tender WHERE ID = @p0", id));
        }

        [Theory]
        [InlineData(true, Messages.GallariaTenderRemoval)]
        [InlineData(false, Messages.GallariaTenderNotRemovable)]
        public void RemovingATenderDeletesItWhenItIsRemovable(bool removable, string expected)
        {
            SaveTender(8820, "OLD", "Old tender", 0, removable);
            var tenders = Loaded().Tenders;
            // The tender is selected by its position in the list, found through its id.
            tenders.SelectedTenderIndex = tenders.Tenders.ToList().FindIndex(t => t.TenderId == 8820);

            tenders.RemoveTender();

            // The Removable flag alone decides the outcome. When removable, the tender is gone
            // from the store and the list; otherwise both keep it, and the reason is shown.
            Assert.Equal(removable, StoreDatabase.Run("SELECT Code FROM Tender WHERE ID = 8820") == null);
            Assert.Equal(removable, tenders.Tenders.All(t => t.TenderId != 8820));
            if (removable)
                Assert.DoesNotContain("8820\tOLD", Service("tenders?type=0"));
            Assert.Equal("|" + expected, m_Shown.Single());
            StoreDatabase.Run("DELETE FROM Tender WHERE ID = 8820");
        }

        [Fact]
        public void TheDebitButtonOfACardTypeIsAddedOnceAndRemoved()
        {
            // No Load is needed here. Only the selected card type and the data folder matter.
            var tenders = new ConfigurationView().Tenders;
            tenders.CardTypeSelectedValue = "MC";
            var file = Path.Combine(m_Folder, "CustomButtons.xml");

            tenders.CreateEBTCustomButton();
            // Created twice on purpose: Single() below proves the second call added no duplicate.
            tenders.CreateEBTCustomButton();
            var added = SharedKernels.DeserializeFromXml<Buttons>(file).Single();
            tenders.RemoveEBTCustomButton();

            // The button expected: text "MC Debit", name "MC", TenderType 21 and StoreId 1.
            Assert.Equal(new object[] { "MC Debit", "MC", 21, 1 }, new object[] { added.DisplayText, added.ButtonName, added.TenderType, added.StoreId });
            Assert.Empty(SharedKernels.DeserializeFromXml<Buttons>(file));
        }

        [Theory]
        [InlineData(true, "LevelFive,7,3,31002,Gift 50,No")]
        [InlineData(false, "LevelFive,0,0,31002,LevelFive,No")]
        public void AGiftItemIsLookedUpInTheStore(bool inStore, string expected)
        {
            StoreDatabase.Run("DELETE FROM Item WHERE ItemLookupCode = '31002'");
            if (inStore)
                StoreDatabase.Run("INSERT INTO Item (ItemLookupCode, Description, CategoryID, ProcessCode) VALUES ('31002', 'Gift 50', 7, 3)");
            var giftCard = new ConfigurationView().GiftCard;
            giftCard.DisplayedGiftCardItem = new GiftCardItemViewModel("31002", string.Empty, false, 31002, 0, 0);

            Assert.Equal(expected, giftCard.QueryGiftCardItem());
        }

        [Fact]
        public void AGiftItemIsShownEditedAddedAndCheckedForDuplicates()
        {
            var view = Loaded();
            var giftCard = view.GiftCard;

            // Selecting an item copies it into DisplayedGiftCardItem, where the name is edited and
            // saved back.
            giftCard.SelectedGiftCardItem = giftCard.GiftCardItems.First();
            Assert.Equal("Gift 25", giftCard.DisplayedGiftCardItem.Name);
            giftCard.DisplayedGiftCardItem.Name = "Gift 30";
            Assert.True(giftCard.ValidateGiftCardItemDetails().Result);
            giftCard.SaveGiftCardItem();

            // "+" as the window's NewGiftCardItem_Click does it, then Save item with nothing typed.
            giftCard.SelectedGiftCardItem = null;
            giftCard.DisplayNewGiftCardItem();
            // Validated before anything is typed, so the new blank entry counts as already in the
            // list. The result is kept and its message checked at the end.
            var duplicate = giftCard.ValidateGiftCardItemDetails();
            giftCard.DisplayedGiftCardItem.ItemNumber = 31003;
            giftCard.DisplayedGiftCardItem.Name = "Gift 50";
            Assert.True(giftCard.ValidateGiftCardItemDetails().Result);
            giftCard.SaveGiftCardItem();
            // Both the edited 31001 line and the new 31003 line must reach the ini file. A
            // reopened view then lists the names in that order.
            Assert.True(view.Save());

            Assert.Equal("The gift card item entry is already in the list.", duplicate.OptionalMessage);
            var file = File.ReadAllLines(ConfigurationFile);
            Assert.Contains("31001=LevelFive,7,3,31001,Gift 30,Yes", file);
            Assert.Contains("31003=LevelFive,7,3,31003,Gift 50,Yes", file);
            var reopened = new ConfigurationView();
            reopened.Load();
            Assert.Equal(new[] { "Gift 30", "Gift 50" }, reopened.GiftCard.GiftCardItems.Select(i => i.Name));
        }

        [Theory]
        [InlineData(DialogResult.Yes, 0)]
        [InlineData(DialogResult.No, 1)]
        public void RemovingTheLastGiftItemAsksFirst(DialogResult answer, int left)
        {
            var giftCard = Loaded().GiftCard;
            giftCard.SelectedGiftCardItem = giftCard.GiftCardItems.First();
            // Removing the last remaining item asks first, with caption "Removing Last Gift Card".
            // Yes empties the list and No keeps the one item.
            m_Answer = (int)answer;

            giftCard.RemoveGiftCardItem();

            Assert.Equal(left, giftCard.GiftCardItems.Count);
            Assert.StartsWith("Removing Last Gift Card|", m_Shown.Single());
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(2, false)]
        public void OnlyTheSerialPortTerminalUsesTheSerialPortFields(int index, bool serial)
        {
            var view = Loaded();
            var valraVia = view.ValraViaTab;
            // Starts from index 1 with the port enabled and minimum 4, so the switch below can
            // show whether they are kept or reset.
            valraVia.TerminalTypeSelectedIndex = 1;
            valraVia.SerialPortNumberIsEnabled = true;
            valraVia.MinimumSerialPortNumber = 4;

            // Index 0 keeps the port fields enabled and the minimum at 4. Index 2 disables them
            // and resets the minimum to 1.
            valraVia.TerminalTypeSelectedIndex = index;

            Assert.Equal(serial, valraVia.SerialPortNumberIsEnabled);
            Assert.Equal(serial, valraVia.SelectedTerminalType.GetPConfigDescriptor().IsV2);
            Assert.Equal(serial ? 4 : 1, valraVia.MinimumSerialPortNumber);

            // Back on the serial port terminal, the range saved is one the next load reads.
            valraVia.TerminalTypeSelectedIndex = 0;
            Assert.True(view.Save());
            var reopened = new ConfigurationView();
            reopened.Load();
            Assert.Equal(new int?[] { serial ? 4 : 1, 20 }, new[] { reopened.ValraViaTab.MinimumSerialPortNumber, reopened.ValraViaTab.MaximumSerialPortNumber });
        }
    }
}
