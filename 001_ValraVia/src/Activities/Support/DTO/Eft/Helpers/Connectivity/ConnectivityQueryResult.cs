namespace ValraVia.Activities.Support.DTO.Eft.Helpers.Connectivity
{
    /// <summary>
    /// Result of a connectivity status query.
    /// </summary>
    public class ConnectivityQueryResult
    {
    }
}
