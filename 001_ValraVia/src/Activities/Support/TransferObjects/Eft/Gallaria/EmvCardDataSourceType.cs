namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Where EMV card data come from; a text value with named values.
    /// </summary>
    public class EmvCardDataSourceType
    {
        public const string SERTransPresentToken = "SERTransPresentToken";

        private readonly string value;

        private EmvCardDataSourceType(string value)
        {
            this.value = value;
        }

        public static implicit operator string(EmvCardDataSourceType type) => type?.value;

        public static implicit operator EmvCardDataSourceType(string value) => value == null ? null : new EmvCardDataSourceType(value);

        public override string ToString() => value;
    }
}
