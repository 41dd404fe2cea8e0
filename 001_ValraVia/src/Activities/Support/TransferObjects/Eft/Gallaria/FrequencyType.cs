namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// How often a card may be charged.
    /// </summary>
    public enum FrequencyType
    {
        OneTime = 0
    }
}
