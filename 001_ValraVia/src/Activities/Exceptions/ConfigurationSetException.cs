using System;

namespace ValraVia.Activities.Exceptions
{
    /// <summary>
    /// Raised when a terminal configuration value was not set; carries its file and index numbers.
    /// </summary>
    public class ConfigurationSetException : Exception
    {
        public ConfigurationSetException(int fileNumber, int indexNumber)
            : base(string.Format("The configuration value in file {0}, index {1} was not set.", fileNumber, indexNumber))
        {
            FileNumber = fileNumber;
            IndexNumber = indexNumber;
        }

        public int FileNumber { get; private set; }

        public int IndexNumber { get; private set; }
    }
}
