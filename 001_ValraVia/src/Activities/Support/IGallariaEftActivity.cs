namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Gallaria activity that performs an EFT transaction.
    /// </summary>
    public interface IGallariaEftActivity : IGallariaActivity
    {
    }
}
