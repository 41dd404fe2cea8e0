namespace ValraVia.Data.RMS
    {
    /// <summary>
    /// The store configuration file's content: where the custom button data file is, relative to
    /// the data folder, and the tender buttons it holds as XML.
    /// </summary>
    public class GallariaRetailStore
        {
        public string CustomButtonFileLocation { get; set; }

        public string TenderCustomButtonXml { get; set; }
        }
    }
