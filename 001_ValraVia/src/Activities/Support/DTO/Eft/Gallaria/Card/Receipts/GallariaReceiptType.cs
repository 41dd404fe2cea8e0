using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Card.Receipts
{
    /// <summary>
    /// Reads receipt text from a reply's receipt lines (raw detail bytes, one line per text line):
    /// the merchant header is the first three lines.
    /// </summary>
    public static class GallariaReceiptType
    {
        private static string[] Lines(byte[] rawDetail)
        {
            return rawDetail == null ? new string[0] : Encoding.UTF8.GetString(rawDetail).Split('\n');
        }

        private static string Line(byte[] rawDetail, int index)
        {
            var lines = Lines(rawDetail);
            return lines.Length > index ? lines[index] + Environment.NewLine : string.Empty;
        }

        public static string GetMerchantName(byte[] rawDetail) => Line(rawDetail, 0);

        public static string GetMerchantAddress(byte[] rawDetail) => Line(rawDetail, 1);

        public static string GetMerchantCityStateZipCode(byte[] rawDetail) => Line(rawDetail, 2);

        /// <summary>All receipt lines, one per text line.</summary>
        public static string GetTextFor(byte[] rawDetail) => string.Join(Environment.NewLine, Lines(rawDetail));

        /// <summary>The date and time printed on the receipt, empty when there is none.</summary>
        public static string GetDateTimeAsText(byte[] rawDetail)
        {
            var line = Lines(rawDetail).FirstOrDefault(l => l.StartsWith("DATE/TIME ", StringComparison.Ordinal));
            return line == null ? string.Empty : line.Substring("DATE/TIME ".Length).Trim();
        }

        /// <summary>
        /// The food-stamp voucher text built from a reply: card, amount, balance and status.
        /// </summary>
        public static string GetFSVoucherEx(string responseXml)
        {
            XElement root;
            try { root = XDocument.Parse(responseXml ?? string.Empty).Root; }
            catch (Exception) { return string.Empty; }
            var tran = root.Element("TranResponse");
            if (tran == null) return string.Empty;
            var amount = tran.Element("Amount");
            var sb = new StringBuilder();
            sb.AppendLine(((string)tran.Element("CardType") ?? string.Empty) + " " + (string)tran.Element("TranCode"));
            sb.AppendLine("ACCT " + (string)tran.Element("AcctNo"));
            sb.AppendLine("AMOUNT " + (string)amount?.Element("Purchase"));
            sb.AppendLine("BALANCE " + (string)amount?.Element("Balance"));
            sb.AppendLine(((string)root.Element("CmdResponse")?.Element("CmdStatus") ?? string.Empty).ToUpperInvariant());
            return sb.ToString();
        }
    }
}
