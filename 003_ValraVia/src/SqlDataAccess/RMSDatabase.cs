namespace SqlDataAccess
{
    /// <summary>
    /// An RMS database (store or headquarters) that a configuration's connection details refer to.
    /// </summary>
    public class RMSDatabase
    {
    }
}
