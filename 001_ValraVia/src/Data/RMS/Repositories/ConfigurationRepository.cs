using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Reads and writes the Configuration table of the store database.
    /// </summary>
    public class ConfigurationRepository : RepositoryBase<ConfigurationEntity>, IConfigurationRepository
    {
        public ConfigurationRepository()
        {
        }

        public override DatabaseTable PrimaryTable
        {
            get { return DatabaseTable.Configuration; }
        }

        /// <summary>
        /// The id of the store's custom button captioned buttonName, or null when there is none.
        /// </summary>
        public static object GetButtonForButtonName(string buttonName)
        {
            return new ConfigurationRepository().Scalar("SELECT [ID] FROM [" + DatabaseTable.CustomButtons + "] WHERE [Caption] = @Caption", Parameter("@Caption", buttonName));
        }
    }
}
