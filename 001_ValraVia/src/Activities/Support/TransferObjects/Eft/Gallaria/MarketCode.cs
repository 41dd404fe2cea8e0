namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Industry of the merchant.
    /// </summary>
    public enum MarketCode
    {
        Retail = 0
    }
}
