/*
 * Tables a repository can work on, as exposed through IRepositoryBase.PrimaryTable; None is zero,
 * and the named tables run from one to 17.
 */
namespace ValraVia.DataAccess
{
    public enum DatabaseTable
    {
        None=0,
        Item=1,
        Batch=2,
        Store=3,
        Tender=4,
        Register=5,
        DailySales=6,
        TenderEntry=7,
        Transaction=8,
        TenderTotals=9,
        ValraViaPayment=10,
        Configuration=11,
        CustomButtons=12,
        ValraViaCardOnFile=13,
        TransactionEntry=14,
        ValraViaConfiguration=15,
        ValraViaPaymentAdjustment=16,
        POA_Charge=17
    }
}
