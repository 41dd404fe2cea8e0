/*
 * POS extension exported through MEF as an ICustomExtension, with metadata naming it to the host.
 * It keeps references to the current transaction, its view model, the main window and the layout
 * view. It defines handlers for form, line editor, payment screen, tender and transaction events.
 * Those that react all call RunControllerActivity, so opening the form, adding, deleting or
 * changing a line, finishing line editing, cancelling payment, and clearing, voiding or suspending
 * a transaction all lead to one place.
 */
using System;
using System.Xml.Serialization;
using System.Windows;
using System.ComponentModel;
using RetailHero.POS.Core.Shared;
using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Contracts.ViewModels;
using RetailHero.POS.Core.Shared.Contracts.Views;
using RetailHero.POS.Core.Shared.Services;
using RetailHero.POS.Core.Shared.Contracts.Extensions;
using RetailHero.POS.Core.Shared.MetaData;
using RetailHero.POS.Core.Shared.Enumerations;
using ValraVia.Activities;
using ValraVia.Activities.Support;


namespace ValraViaRMH
{
    [ExtensionMetadata("ValraViaController", "ValraViaController Loader", "Sample Vendor", "1DBF28FC-6122-4214-AE09-665ECD4F48C6", 1, 0, 0)]
    [System.ComponentModel.Composition.Export(typeof(ICustomExtension))]
    public class ValraViaController : HookBase, ICustomExtension
    {
        #region Fields

        private ServiceProvider _serviceProvider;

        /// <summary>
        /// Each field backs the private property of the same name below, which reads and writes it
        /// directly.
        /// </summary>
        private ITransaction _Transaction;
        private ITransactionViewModel _TransactionViewModel;
        private IPOSMainWindow _MainWindow;
        private ILayoutView _LayoutView;

        #endregion

        #region Properties

        private ITransaction Transaction
        {
            get { return _Transaction; }
            set { _Transaction = value; }
        }
        private ITransactionViewModel TransactionViewModel
        {
            get { return _TransactionViewModel; }
            set { _TransactionViewModel = value; }
        }
        private IPOSMainWindow MainWindow
        {
            get { return _MainWindow; }
            set { _MainWindow = value; }
        }
        private ILayoutView LayoutView
        {
            get { return _LayoutView; }
            set { _LayoutView = value; }
        }
        #endregion

        /// <summary>
        /// MEF needs this public parameterless constructor to create the exported instance.
        /// </summary>
        public ValraViaController()
        {

        }

        /// <summary>
        /// Runs once for every handled event, so any change here affects all the handlers that call
        /// it.
        /// </summary>
        private void RunControllerActivity()
        {
        }

        private void _Cashier_Over2MaxLimit(ICashier cashier)
        {
        }
        private void formOpenForm(object sender, EventArgs e)
        {
RunControllerActivity();
        }

        private void formDidOpen(EventArgs e)
        {
        }

        /// <summary>
        /// Add, delete and change each trigger the activity separately, so one edit that raises
        /// several of these events runs it several times.
        /// </summary>
        private void LineEditor_LineAdded(ITransactionItem line, EventArgs e)
        {
RunControllerActivity();
        }
        private void LineEditor_LineDeleted(ITransactionItem line, EventArgs e)
        {
RunControllerActivity();
        }
        private void LineEditor_LineChanged(ITransactionItem line, EventArgs e)
        {
RunControllerActivity();
        }

        private void LineEditor_Cancelled(object sender, CancelEventArgs e)
        {
        }

        private void PaymentScreen_TransactionCompleted(int transaction_id, TransactionType transaction_type)
        {
        }

        private void Hook_ItemsAddOrRefreshFinished()
        {
        }

        private void DoTransaction()
        {
        }

        private void PaymentScreen_Started(EventArgs e)
        {
        }

        private void LineEditor_Completed()
        {
            RunControllerActivity();
        }

        private void TenderController_NewTenderStarted(ITenderEntry tender, EventArgs e)
        {
        }

        private void PaymentScreen_Cancelled()
        {
            RunControllerActivity();
        }

        private void _Transaction_TransactionCleared()
        {
RunControllerActivity();
        }

        /// <summary>
        /// Voided and Suspended receive CancelEventArgs, and neither handler sets Cancel, so the
        /// void or suspend goes ahead.
        /// </summary>
        private void _TransactionViewModel_Voided(object sender, CancelEventArgs e)
        {
            RunControllerActivity();
        }

        private void _TransactionViewModel_Suspended(object sender, CancelEventArgs e)
        {
            RunControllerActivity();
        }
    }
}
