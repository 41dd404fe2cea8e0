/*
 * Carries the fields of one registration request, all as strings, filled in by Program.Main before
 * it sends the request.
 */
namespace ValraVia.TrackSoftwareService
{
    public class ServiceParam
    {
        private string _company;
        private string _storeName;
        private string _productName;
        private string _registerName;
        private string _productVersion;
        private string _actionType;
        private string _processorId;

        /// <summary>
        /// Each lower-case property only reads or writes its backing field; company holds the store
        /// name and state code joined by a hyphen.
        /// </summary>
        public string company { get { return _company; } set { _company = value; } }
        public string productName { get { return _productName; } set { _productName = value; } }
        public string registerName { get { return _registerName; } set { _registerName = value; } }
        public string productVersion { get { return _productVersion; } set { _productVersion = value; } }
        public string storeName { get { return _storeName; } set { _storeName = value; } }
        /// <summary>
        /// actionType holds "2" or "3", the only values Main accepts.
        /// </summary>
        public string actionType { get { return _actionType; } set { _actionType = value; } }
        public string processorId { get { return _processorId; } set { _processorId = value; } }
    }
}
