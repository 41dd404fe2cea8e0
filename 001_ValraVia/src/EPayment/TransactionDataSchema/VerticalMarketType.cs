namespace ValraVia.EPayment.TransactionDataSchema
{
    /// <summary>
    /// Market of the merchant in an EPayment record.
    /// </summary>
    public enum VerticalMarketType
    {
        Retail = 0
    }
}
