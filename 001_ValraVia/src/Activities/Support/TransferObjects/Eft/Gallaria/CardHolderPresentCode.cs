namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Whether the cardholder is present.
    /// </summary>
    public enum CardHolderPresentCode
    {
        Z1Present = 0,
        EInternet = 1
    }
}
