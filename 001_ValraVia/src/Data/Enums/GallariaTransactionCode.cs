/*
 * Codes for Gallaria operations, from EMV sales, returns and voids to batch, issue, balance,
 * reload and signature calls. The card-on-file builder handles Adjust separately and maps EmvSale,
 * EmvReturn, EmvVoidSale and EmvVoidReturn to request types.
 */
namespace ValraVia.Data.Enums
{
    public enum GallariaTransactionCode
    {
        NotDefined=0,
        EmvPadReset=1,
        EmvSale=2,
        EmvVoidSale=3,
        VoidSaleByRecordNumber=4,
        EmvReturn=5,
        EmvVoidReturn=6,
        VoidReturnByRecordNumber=7,
        EmvVoiceAuthorization=8,
        EmvZeroAuthorization=9,
        AdjustByRecordNumber=10,
        EmvParameterDownload=11,
        ServerVersion=12,
        BatchSummary=13,
        BatchClose=14,
        SaleByRecordNumber=15,
        Issue=16,
        Balance=17,
        Reload=18,
        Sale=19,
        Return=20,
        VoidSale=21,
        VoidIssue=22,
        ReturnByRecordNumber=23,
        GetSignature=24,
        Adjust=25
    }
}
