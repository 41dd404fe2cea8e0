namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// How the card data were entered.
    /// </summary>
    public enum CardEntryMode
    {
        CardRead = 0,
        ManualEntry = 1
    }
}
