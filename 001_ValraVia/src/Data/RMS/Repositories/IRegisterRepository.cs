namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Registers in the Register table.
    /// </summary>
    public interface IRegisterRepository
    {
    }
}
