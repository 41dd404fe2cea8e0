// Stand-in for the Datacap pin pad and the processor behind it, shared by the DsiEMVX and
// DSICLientX stand-in controls. It reads the request XML the library builds and computes the
// response XML from it: approval for a well-formed request with an amount, a decline when the
// amount is not positive or a prepaid/EBT balance is too low, an error for a missing field or an
// unknown command, and a negative result code for a request it cannot read. Approved payments are
// kept (record numbers, card balances, the open batch) so stored-card, void, balance and batch
// summary requests answer from what went before.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace DatacapStandIn
{
    /// <summary>
    /// The simulated pad and processor.
    /// </summary>
    internal static class StandInDevice
    {
        private class Record
        {
            public string Account, CardType, TranCode, InvoiceNo, AuthCode;
            public decimal Amount;
            public bool Voided;
        }

        private static readonly object Sync = new object();
        private static int sequence;
        /// <summary>
        /// Records, balances and batches live only in this process's static memory, so they start
        /// empty on each run, unlike a real processor, whose batches and stored records persist
        /// between sessions.
        /// </summary>
        private static readonly Dictionary<string, Record> Records = new Dictionary<string, Record>();
        private static readonly Dictionary<string, decimal> Balances = new Dictionary<string, decimal>();
        private static readonly Dictionary<string, List<decimal>> OpenBatches = new Dictionary<string, List<decimal>>();
        private static readonly Dictionary<string, int> BatchNumbers = new Dictionary<string, int>();

        private static readonly string[] PrepaidCodes = { "Issue", "Reload", "Sale", "Return", "Balance", "VoidSale", "NoNSFSale" };

        /// <summary>
        /// Answers one request as the pad and processor would.
        /// </summary>
        public static Exchange Process(string requestXml, ControlSettings control)
        {
            lock (Sync)
            {
                var ex = new Exchange { Request = requestXml };
                XElement root;
                try
                {
                    root = XDocument.Parse(requestXml ?? string.Empty).Root;
                }
                catch (Exception)
                {
                    return Respond(ex, control, "-1", "Error", "Invalid XML request", null);
                }

                if (root.Name.LocalName == "Action")
                {
                    var action = (string)root.Element("ActionType");
                    return action == "OSSUSPD"
                        ? Respond(ex, control, "000000", "Success", "Pad Suspended", null)
                        : Respond(ex, control, "003002", "Error", "Unknown Action " + action, null);
                }

                var body = root.Name.LocalName == "TStream" ? root.Element("Transaction") ?? root.Element("Admin") : null;
                if (body == null) return Respond(ex, control, "-2", "Error", "Missing Transaction", null);

                var request = body.Elements().GroupBy(e => e.Name.LocalName)
                    .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
                string Field(string name) => request.TryGetValue(name, out var e) ? e.Value.Trim() : null;

                var tranCode = Field("TranCode");
                switch (tranCode)
                {
                    case null:
                    case "":
                        return Respond(ex, control, "003001", "Error", "Missing TranCode", null);
                    case "EMVPadReset":
                        return Respond(ex, control, "000000", "Success", "Reset", null);
                    case "EMVParamDownload":
                        // The download needs the connection argument; without it the pad refuses.
                        return string.IsNullOrEmpty(control.ArgAsString)
                            ? Respond(ex, control, "003327", "Declined", "Param Download Failed", null)
                            : Respond(ex, control, "000000", "Success", "Param Download Success", null);
                    case "BatchSummary":
                        return BatchSummary(ex, control);
                }

                if (tranCode == "EMVQueryStatus")
                {
                    var found = Records.Values.LastOrDefault(r => r.InvoiceNo == Field("InvoiceNo"));
                    if (found == null) return Respond(ex, control, "000000", "Declined", "Transaction Not Found", null);
                    return Respond(ex, control, "000000", "Approved", found.Voided ? "Voided" : "Captured", new Dictionary<string, string>
                    {
                        { "TranCode", found.TranCode }, { "InvoiceNo", found.InvoiceNo }, { "CardType", found.CardType },
                        { "AcctNo", "XXXXXXXXXXXX" + found.Account.Substring(found.Account.Length - 4) },
                        { "AuthCode", found.AuthCode }, { "Purchase", Money(found.Amount) },
                    });
                }

                var prepaid = string.Equals(Field("TranType"), "PrePaid", StringComparison.OrdinalIgnoreCase) || PrepaidCodes.Contains(tranCode);
                if (!prepaid && !tranCode.StartsWith("EMV", StringComparison.Ordinal))
                    return Respond(ex, control, "003001", "Error", "Invalid TranCode " + tranCode, null);

                var tran = new Dictionary<string, string>
                {
                    { "TranCode", tranCode },
                    { "MerchantID", Field("MerchantID") ?? control.MerchID },
                    { "InvoiceNo", Field("InvoiceNo") },
                    { "RefNo", Field("RefNo") },
                    { "OperatorID", Field("OperatorID") },
                };

                // The card: a stored record, a keyed account, track 2, or the card read on the pad.
                var recordNo = Field("RecordNo");
                // A void by record number names the record it voids.
                if (tranCode.StartsWith("EMVVoid", StringComparison.Ordinal) && tranCode.EndsWith("ByRecordNo", StringComparison.Ordinal) && string.IsNullOrEmpty(recordNo))
                    return Respond(ex, control, "003010", "Error", "Missing RecordNo", tran);
                Record original = null;
                string account, cardType = Field("CardType"), entry;
                if (!string.IsNullOrEmpty(recordNo) && recordNo != "RecordNumberRequested")
                {
                    if (!Records.TryGetValue(recordNo, out original))
                        return Respond(ex, control, "003010", "Error", "Invalid RecordNo", tran);
                    account = original.Account;
                    cardType = cardType ?? original.CardType;
                    entry = "RecordNo";
                }
                else if (!string.IsNullOrEmpty(request.TryGetValue("Account", out var acct) ? (string)acct.Element("AcctNo") : null))
                {
                    account = (string)acct.Element("AcctNo");
                    entry = "Keyed";
                }
                else if (!string.IsNullOrEmpty(Field("Track2")))
                {
                    account = Field("Track2").Split('=')[0].TrimStart(';');
                    entry = "Swiped";
                }
                else
                {
                    // With no card data in the request, the stub picks a fixed account number
                    // where the real pad would read a card.
                    account = prepaid ? "6050110000000001" : cardType != null && cardType.StartsWith("EBT", StringComparison.Ordinal) ? "6009000000000001" : "4003000123456781";
                    entry = tranCode.StartsWith("EMV", StringComparison.Ordinal) ? "CHIP" : "Swiped";
                }
                cardType = cardType ?? (prepaid ? "Other" : "VISA");
                tran["AcctNo"] = "XXXXXXXXXXXX" + account.Substring(Math.Max(0, account.Length - 4));
                tran["CardType"] = cardType;
                tran["EntryMethod"] = entry;

                var isVoid = tranCode.Contains("Void");
                var isInquiry = tranCode == "Balance" || tranCode == "EMVBalance";
                var purchaseText = request.TryGetValue("Amount", out var amountElement) ? (string)amountElement.Element("Purchase") : Field("Purchase");
                decimal amount = 0;
                if (isVoid)
                {
                    if (original == null)
                    {
                        var processData = Field("ProcessData");
                        original = Records.Values.FirstOrDefault(r => processData != null && r.AuthCode != null && processData.EndsWith(r.AuthCode, StringComparison.Ordinal))
                                   ?? Records.Values.LastOrDefault(r => r.Account == account && r.InvoiceNo == Field("InvoiceNo") && !r.Voided);
                    }
                    if (original == null || original.Voided)
                        return Respond(ex, control, "000000", "Declined", "Original Transaction Not Found", tran);
                    amount = original.Amount;
                }
                else if (!isInquiry)
                {
                    if (string.IsNullOrEmpty(purchaseText))
                        return Respond(ex, control, "004017", "Error", "Missing Amount", tran);
                    if (!decimal.TryParse(purchaseText, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
                        return Respond(ex, control, "004018", "Error", "Invalid Amount " + purchaseText, tran);
                    var gratuity = amountElement == null ? null : (string)amountElement.Element("Gratuity");
                    if (decimal.TryParse(gratuity, NumberStyles.Number, CultureInfo.InvariantCulture, out var tip)) amount += tip;
                    if (amount <= 0)
                        return Respond(ex, control, "000000", "Declined", "Invalid Amount", tran);
                }

                // Balances are kept for prepaid and EBT cards; a debit beyond the balance is declined.
                var keepsBalance = prepaid || cardType.StartsWith("EBT", StringComparison.Ordinal);
                var credit = tranCode.Contains("Return") || tranCode == "Issue" || tranCode == "Reload" || (isVoid && !original.TranCode.Contains("Return"));
                var balanceKey = cardType + ":" + account;
                if (keepsBalance && !Balances.ContainsKey(balanceKey))
                    Balances[balanceKey] = cardType == "EBTFS" ? 500m : cardType == "EBTCash" ? 200m : 0m;
                if (keepsBalance && !credit && !isInquiry && Balances[balanceKey] < amount)
                {
                    tran["Balance"] = Money(Balances[balanceKey]);
                    return Respond(ex, control, "000000", "Declined", "Insufficient Funds", tran);
                }

                var number = ++sequence;
                var authCode = "A" + number.ToString("00000", CultureInfo.InvariantCulture);
                var newRecordNo = "RN" + (account + number).GetHashCode().ToString("X8") + number.ToString(CultureInfo.InvariantCulture);
                if (keepsBalance && !isInquiry) Balances[balanceKey] += credit ? amount : -amount;
                if (isVoid) original.Voided = true;
                if (!isInquiry)
                {
                    Records[newRecordNo] = new Record { Account = account, CardType = cardType, TranCode = tranCode, InvoiceNo = Field("InvoiceNo"), Amount = amount, AuthCode = authCode };
                    Batch(control.MerchID).Add(tranCode.Contains("Return") != isVoid ? -amount : amount);
                }

                tran["AuthCode"] = authCode;
                tran["RefNo"] = Field("RefNo") ?? number.ToString(CultureInfo.InvariantCulture);
                tran["RecordNo"] = newRecordNo;
                tran["Purchase"] = Money(amount);
                tran["Authorize"] = Money(amount);
                if (keepsBalance) tran["Balance"] = Money(Balances[balanceKey]);
                tran["AcqRefData"] = "K" + number.ToString(CultureInfo.InvariantCulture) + cardType.Substring(0, 1);
                if (entry == "CHIP")
                {
                    // These EMV tags are constant in this stub, whereas a real chip transaction
                    // gets them from the card and terminal on each exchange.
                    tran["AID"] = "A0000000031010";
                    tran["TVR"] = "0000008000";
                    tran["TSI"] = "E800";
                    tran["CVM"] = "SIGN";
                }
                return Respond(ex, control, "000000", "Approved", isInquiry ? "Balance Inquiry" : "AP", tran);
            }
        }

        private static Exchange BatchSummary(Exchange ex, ControlSettings control)
        {
            var items = Batch(control.MerchID);
            if (!BatchNumbers.ContainsKey(control.MerchID ?? string.Empty)) BatchNumbers[control.MerchID ?? string.Empty] = 1;
            var tran = new Dictionary<string, string>
            {
                { "TranCode", "BatchSummary" },
                { "MerchantID", control.MerchID },
                { "BatchNo", BatchNumbers[control.MerchID ?? string.Empty].ToString(CultureInfo.InvariantCulture) },
                { "BatchItemCount", items.Count.ToString(CultureInfo.InvariantCulture) },
                { "NetBatchTotal", Money(items.Sum()) },
            };
            return Respond(ex, control, "000000", "Approved", "Batch Summary", tran);
        }

        private static List<decimal> Batch(string merchantId)
        {
            if (!OpenBatches.TryGetValue(merchantId ?? string.Empty, out var items)) OpenBatches[merchantId ?? string.Empty] = items = new List<decimal>();
            return items;
        }

        private static string Money(decimal value) => value.ToString("0.00", CultureInfo.InvariantCulture);

        private static Exchange Respond(Exchange ex, ControlSettings control, string returnCode, string status, string text, Dictionary<string, string> tran)
        {
            var number = sequence + 1;
            var origin = status == "Approved" || status == "Declined" ? "Processor" : "Client";
            var cmd = new XElement("CmdResponse",
                new XElement("ResponseOrigin", origin),
                new XElement("DSIXReturnCode", returnCode),
                new XElement("CmdStatus", status),
                new XElement("TextResponse", text),
                new XElement("SequenceNo", "00100100" + (number % 100).ToString("00", CultureInfo.InvariantCulture)));
            var stream = new XElement("RStream", cmd);
            ex.Fields["DSIXReturnCode"] = returnCode;
            ex.Fields["CmdStatus"] = status;
            ex.Fields["TextResponse"] = text;
            ex.Fields["ResponseOrigin"] = origin;
            ex.Fields["SequenceNo"] = (string)cmd.Element("SequenceNo");

            if (tran != null)
            {
                tran["ProcessData"] = "|00|" + (tran.TryGetValue("AuthCode", out var auth) ? auth : "0");
                var tranResponse = new XElement("TranResponse");
                XElement amount = null;
                foreach (var pair in tran.Where(p => p.Value != null))
                {
                    ex.Fields[pair.Key] = pair.Value;
                    if (pair.Key == "Purchase" || pair.Key == "Authorize" || pair.Key == "Balance")
                    {
                        if (amount == null) tranResponse.Add(amount = new XElement("Amount"));
                        amount.Add(new XElement(pair.Key, pair.Value));
                    }
                    else tranResponse.Add(new XElement(pair.Key, pair.Value));
                }
                stream.Add(tranResponse);

                // The receipt the pad prints for the exchange.
                var lines = new List<string>
                {
                    "MERCHANT ID " + (tran.TryGetValue("MerchantID", out var mid) ? mid : control.MerchID),
                    "TERMINAL " + (control.HardwareSoftName ?? "COM") + control.HardwareComPort.ToString(CultureInfo.InvariantCulture),
                    "DATE/TIME " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                };
                lines.AddRange(tran.Where(p => p.Value != null && p.Key != "MerchantID" && p.Key != "ProcessData").Select(p => p.Key.ToUpperInvariant() + " " + p.Value));
                lines.Add(status.ToUpperInvariant());
                var printData = new XElement("PrintData");
                for (var i = 0; i < lines.Count; i++) printData.Add(new XElement("Line" + (i + 1).ToString(CultureInfo.InvariantCulture), lines[i]));
                stream.Add(printData);
            }

            ex.Response = stream.ToString(SaveOptions.DisableFormatting);
            return ex;
        }

        /// <summary>
        /// The text of the last exchange with the card number and track data blanked.
        /// </summary>
        public static string Redact(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            var sb = new StringBuilder(text);
            foreach (var tag in new[] { "AcctNo", "Track2", "EncryptedBlock" })
            {
                var s = text.IndexOf("<" + tag + ">", StringComparison.Ordinal);
                while (s >= 0)
                {
                    var start = s + tag.Length + 2;
                    var end = text.IndexOf("</" + tag + ">", start, StringComparison.Ordinal);
                    if (end < 0) break;
                    for (var i = start; i < end; i++) if (char.IsDigit(sb[i])) sb[i] = 'X';
                    s = text.IndexOf("<" + tag + ">", end, StringComparison.Ordinal);
                }
            }
            return sb.ToString();
        }
    }
}
