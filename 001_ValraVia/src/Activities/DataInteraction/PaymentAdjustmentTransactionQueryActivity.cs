using System;
using ValraVia.Data.RMS.Models;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Activities.DataInteraction
{
    public class PaymentAdjustmentTransactionQueryActivity
    {
        /// <summary>
        /// account last four 
        /// </summary>
        public String AccountLastFour { get; set; }
       

        /// <summary>
        /// tender entry repository
        /// </summary>
        public ITenderEntryRepository TenderEntryRepository { get; set; }

        /// <summary>
        /// payment repository
        /// </summary>
        public IVIPayPaymentRepository ValraViaPaymentRepository { get; set; }

        /// <summary>
        /// transaction number 
        /// </summary>
        public Int32 TransactionNumber { get; set; }


        /// <summary>
        /// finds the payment of the transaction that matches the account last four
        /// </summary>
        /// <returns>the payment entry</returns>
        public ValraViaPaymentEntity Execute()
        {
        
            // Checks each tender entry of the transaction for its payment row.
            var tenderEntries = TenderEntryRepository.GetTenderEntriesByTransactionNumber(TransactionNumber);

            foreach (var tenderEntry in tenderEntries)
            {
                
                var payment = ValraViaPaymentRepository.GetByPaymentId(tenderEntry.Id);
                

                if (payment != null)
                {
                    // Compares as plain strings, so the case and format of the last four digits
                    // must match.
                    if (payment.AccountLastFour == AccountLastFour)
                    {
                        // Returns the first match in entry order.
                        return payment;
                        
                    }
                    
                }
            }

            // Null when no payment matches.
            return null;
        
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public PaymentAdjustmentTransactionQueryActivity() { }
    }
}
