using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Store configuration rows in the Configuration table.
    /// </summary>
    public interface IConfigurationRepository : IRepositoryBase<ConfigurationEntity>
    {
    }
}
