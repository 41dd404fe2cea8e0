using ValraVia.Activities.Support.DTO.Eft.Helpers.Connectivity;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// an activity used as a container to inject the query to check on connectivity status.
    /// </summary>
    public interface IConnectivityQueryActivity : IResultActivity<ConnectivityQueryResult>
    {
        /// <summary>
        /// Set once the query has run.
        /// </summary>
        bool QueryComplete { get; set; }
    }
}
