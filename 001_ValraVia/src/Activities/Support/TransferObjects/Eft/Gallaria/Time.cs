namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Time constants of the device timeouts.
    /// </summary>
    public static class Time
    {
        public const int MillisecondsInASecond = 1000;

        public const int ThirtyThousandMillisecondTimeout = 30000;
    }
}
