namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// How a mobile return gets its card data; a text value with named values.
    /// </summary>
    public class MobileReturnType
    {
        public const string Manual = "Manual";

        private readonly string value;

        private MobileReturnType(string value)
        {
            this.value = value;
        }

        public static implicit operator string(MobileReturnType type) => type?.value;

        public static implicit operator MobileReturnType(string value) => value == null ? null : new MobileReturnType(value);

        public override string ToString() => value;
    }
}
