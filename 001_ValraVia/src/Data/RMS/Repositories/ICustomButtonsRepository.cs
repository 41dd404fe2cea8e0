namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Register buttons in the CustomButton table.
    /// </summary>
    public interface ICustomButtonsRepository
    {
    }
}
