namespace ValraVia.Configuration.Management.Support.Enums
    {
    /// <summary>
    /// The XML data files of the store configuration, found through SharedKernels.GetDataFilePath.
    /// </summary>
    public enum DataFile
        {
        CustomButtons = 0
        }
    }
