using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Data.Enums;

namespace ValraVia
{
    /// <summary>
    /// Client of the ValraVia configuration service, at the address in the environment variable
    /// VALRAVIA_CONFIGURATION_SERVICE (e.g. http://127.0.0.1:14339/). The service keeps the store's
    /// tenders and its gift card cash-out item; records travel as lines of tab-separated, URL-escaped
    /// fields.
    /// </summary>
    public class WebServiceClient
    {
        /// <summary>
        /// Name of the environment variable that holds the service address.
        /// </summary>
        public const string AddressVariable = "VALRAVIA_CONFIGURATION_SERVICE";

        private readonly Uri m_Address;

        public WebServiceClient()
        {
            var address = Environment.GetEnvironmentVariable(AddressVariable);
            if (string.IsNullOrEmpty(address))
                throw new InvalidOperationException(AddressVariable + " is not set.");
            m_Address = new Uri(address.EndsWith("/") ? address : address + "/");
        }

        /// <summary>
        /// The service's tenders of the type; removableOnly and tenderSubTypeId narrow the list.
        /// </summary>
        public IEnumerable<Tender> GetConfigurationTenderByTypes(TenderType tenderType, bool removableOnly, int? tenderSubTypeId = null)
        {
            var query = string.Format("tenders?type={0}&removableOnly={1}&subType={2}", (int)tenderType, removableOnly, tenderSubTypeId);
            return Lines(Send("GET", query, null)).Select(f => new Tender
            {
                TenderId = int.Parse(f[0]),
                TenderCode = f[1],
                TenderDescription = f[2],
                Name = f[3],
                TenderType = int.Parse(f[4]),
                TenderSubTypeId = int.Parse(f[5]),
                Removable = bool.Parse(f[6])
            }).ToList();
        }

        /// <summary>
        /// Replaces the service's tenders with these.
        /// </summary>
        public void SetConfigurationTenders(IEnumerable<Tender> tenders)
        {
            Send("PUT", "tenders", string.Join("\n", tenders.Select(t => Line(t.TenderId, t.TenderCode, t.TenderDescription, t.Name, t.TenderType, t.TenderSubTypeId, t.Removable))));
        }

        /// <summary>
        /// Tells the service the item sold when a gift card is cashed out and the tender paying it.
        /// </summary>
        public void ConfigureCashout(int? itemId, string tenderCode, string itemDescription, string displayItemDescription)
        {
            Send("PUT", "cashout", Line(itemId, tenderCode, itemDescription, displayItemDescription));
        }

        private static string Line(params object[] fields)
        {
            return string.Join("\t", fields.Select(f => Uri.EscapeDataString(Convert.ToString(f) ?? string.Empty)));
        }

        private static IEnumerable<string[]> Lines(string text)
        {
            return text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                       .Select(l => l.Split('\t').Select(Uri.UnescapeDataString).ToArray());
        }

        private string Send(string method, string path, string body)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                var address = new Uri(m_Address, path);
                return body == null ? client.DownloadString(address) : client.UploadString(address, method, body);
            }
        }
    }
}
