// Stand-in for the Datacap pin pad: one request and the response it computed.
using System;
using System.Collections.Generic;

namespace DatacapStandIn
{
    /// <summary>
    /// One answered request: the response XML and its flat field values.
    /// </summary>
    internal class Exchange
    {
        public string Request;
        public string Response;
        public Dictionary<string, string> Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Get(string key) => Fields.TryGetValue(key, out var v) ? v : string.Empty;
    }
}
