// Stand-in for the PowerOffice Go API and its sign-in (OAuth/Token), which cannot be had here.
// A small HttpListener server on 127.0.0.1 that keeps everything in memory, seeded from one JSON data file:
//   mono GoApiServer.exe <data.json> <port>
// It signs in the client keys listed in the data file, stores the resources that are saved to it, and computes
// its reports, ledger matching, import posting and invoice PDFs from its data.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GoApiServer
{
    public class GoApiServer : IDisposable
    {
        private static readonly string[] StoredResources =
        {
            "productgroup", "product", "location", "projectactivity", "projectteammember", "project",
            "payroll/salaryline", "journalentryvoucher", "outgoinginvoice", "recurringinvoice"
        };
        private static readonly string[] GuidKeyed = { "journalentryvoucher", "outgoinginvoice", "recurringinvoice" };

        private readonly JObject data;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly HttpListener listener = new HttpListener();

        public static void Main(string[] args)
        {
            using (var server = new GoApiServer(File.ReadAllText(args[0]), int.Parse(args[1])))
            {
                Console.WriteLine("GoApiServer: stand-in for the PowerOffice Go API listening on " + server.BaseAddress);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public GoApiServer(string json, int port)
        {
            data = JObject.Parse(json);
            BaseAddress = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(BaseAddress);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string BaseAddress { get; }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                int status = 200;
                object answer;
                try
                {
                    lock (data)
                    {
                        answer = Handle(context);
                    }
                }
                catch (HttpError error)
                {
                    status = error.Status;
                    answer = error.Message;
                }
                catch (Exception exception)
                {
                    status = 500;
                    answer = exception.Message;
                }
                try
                {
                    var bytes = answer as byte[] ?? Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                    context.Response.StatusCode = status;
                    context.Response.ContentType = context.Response.ContentType ?? "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine("GoApiServer: no answer sent: " + exception.Message);
                }
            }
        }

        private object Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.Trim('/').ToLowerInvariant();
            var parts = path.Split('/');
            var query = request.QueryString;
            var method = request.HttpMethod;
            var body = new StreamReader(request.InputStream).ReadToEnd();
            var authorization = request.Headers["Authorization"] ?? "";

            if (path == "oauth/token")
            {
                return SignIn(method, authorization, body);
            }
            if (!authorization.StartsWith("Bearer ") || !tokens.Contains(authorization.Substring(7)))
            {
                throw new HttpError(401, "No valid access token");
            }

            DateTime? fromDate = ParseDate(query["fromDate"]), toDate = ParseDate(query["toDate"]);
            switch (parts[0] == "reporting" || parts[0] == "blob" || parts[0] == "payroll" ? parts[0] + "/" + parts[1] : parts[0])
            {
                case "payroll/payitem":
                    return Section("payItems");
                case "reporting/accounttransactions":
                    return new JArray(Rows("accountTransactions").Where(t => InRange(t["Date"], fromDate, toDate)
                        && (query["accountCode"] == null || (string)t["AccountCode"] == query["accountCode"])));
                case "reporting/trialbalance":
                    return TrialBalance(ParseDate(query["date"]));
                case "reporting/invoicejournal":
                    return InvoiceJournal(context, parts, query, fromDate, toDate);
                case "reporting/customerledger":
                case "reporting/supplierledger":
                    return Ledger(parts, query, body, fromDate, toDate);
                case "import":
                    return Import(parts, body);
                case "blob/voucherimage":
                case "blob/voucherehf":
                    return VoucherDocument(context, parts[1], query);
                case "project":
                    if (parts.Length > 1 && parts[1] == "projectactivity")
                    {
                        return Section("projectActivity");
                    }
                    if (parts.Length > 2)
                    {
                        var project = Find(Section("project"), parts[1]);
                        var projectCode = (string)project["Code"];
                        return Store(method, parts.Skip(3).ToArray(), body, Section(parts[2] == "activity" ? "projectActivity" : "projectTeamMember"),
                            item => (string)item["ProjectCode"] == projectCode, item => item["ProjectCode"] = projectCode, false);
                    }
                    break;
            }

            var resource = StoredResources.FirstOrDefault(r => path == r || path.StartsWith(r + "/"))
                ?? throw new HttpError(404, "No such resource: " + path);
            return Store(method, path.Substring(resource.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), body, Section(resource),
                item => true, item => SetTotalAmount(resource, item), GuidKeyed.Contains(resource));
        }

        /// <summary>
        /// Only the text after the colon of the Basic credentials is compared, case-insensitively,
        /// with the listed client keys; the application key before the colon is never checked,
        /// whereas an OAuth 2 token endpoint authenticates the whole client credential.
        /// </summary>
        private JToken SignIn(string method, string authorization, string body)
        {
            string clientKey = null;
            if (authorization.StartsWith("Basic "))
            {
                var pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6)));
                clientKey = pair.Substring(pair.IndexOf(':') + 1);
            }
            if (method != "POST" || !body.Contains("grant_type=client_credentials")
                || !Section("clients").Any(key => string.Equals((string)key, clientKey, StringComparison.OrdinalIgnoreCase)))
            {
                throw new HttpError(401, "Unknown client key");
            }

            var token = Guid.NewGuid().ToString("N");
            // Issued tokens stay valid for the life of the process even though expires_in
            // announces 3600 seconds, unlike OAuth 2 access tokens, which lapse after that
            // lifetime; a 401 therefore comes only for a token this process did not issue, such as
            // one read from a token store after a restart.
            tokens.Add(token);
            return new JObject { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 3600 };
        }

        private static object Store(string method, string[] rest, string body, JArray items, Func<JObject, bool> belongs, Action<JObject> prepare, bool guidKey)
        {
            if (rest.Length == 0 || rest[0] == "list")
            {
                if (method != "POST")
                {
                    return new JArray(items.OfType<JObject>().Where(belongs));
                }

                var entity = JObject.Parse(body);
                prepare(entity);
                var id = (string)entity["Id"];
                if (string.IsNullOrEmpty(id))
                {
                    entity["Id"] = guidKey ? (JToken)Guid.NewGuid().ToString() : NextNumber(items, "Id");
                }
                else
                {
                    items.OfType<JObject>().FirstOrDefault(i => SameId(i, id))?.Remove();
                }
                items.Add(entity);
                return entity;
            }

            var item = Find(items.OfType<JObject>().Where(belongs), rest[0]);
            if (method == "DELETE")
            {
                item.Remove();
                return new JObject { ["Success"] = true };
            }
            return item;
        }

        private static void SetTotalAmount(string resource, JObject voucher)
        {
            if (resource == "journalentryvoucher")
            {
                voucher["TotalAmount"] = (voucher["VoucherLines"] ?? new JArray()).Sum(line => (decimal)line["Amount"]);
            }
        }

        private JArray TrialBalance(DateTime? date)
        {
            return new JArray(Rows("accountTransactions").Where(t => InRange(t["Date"], null, date))
                .GroupBy(t => (long)t["AccountCode"])
                .OrderBy(account => account.Key)
                .Select(account => new JObject
                {
                    ["AccountCode"] = account.Key,
                    ["AccountName"] = Rows("accounts").FirstOrDefault(a => (long)a["Code"] == account.Key)?["Name"],
                    ["Balance"] = account.Sum(t => (decimal)t["Amount"])
                }));
        }

        private object InvoiceJournal(HttpListenerContext context, string[] parts, NameValueCollection query, DateTime? fromDate, DateTime? toDate)
        {
            if (parts.Length == 2)
            {
                return new JArray(Rows("invoiceJournal").Where(i => query["fromInvoiceNo"] != null
                    ? (long)i["InvoiceNo"] >= long.Parse(query["fromInvoiceNo"]) && (long)i["InvoiceNo"] <= long.Parse(query["toInvoiceNo"])
                    : InRange(i["VoucherDate"], fromDate, toDate)));
            }

            var invoice = Find(Section("invoiceJournal"), query["id"]);
            if (parts[2] == "getpdf")
            {
                context.Response.ContentType = "application/pdf";
                return Pdf("Invoice " + invoice["InvoiceNo"],
                    "Customer: " + invoice["Customer"]?["Code"] + " " + invoice["Customer"]?["Name"],
                    "Date: " + ((DateTime)invoice["VoucherDate"]).ToString("yyyy-MM-dd"),
                    "Total: " + invoice["TotalAmount"] + " " + invoice["Currency"]);
            }
            invoice["ExternalCaseNumber"] = query["externalCaseNumber"];
            return true;
        }

        private JToken Ledger(string[] parts, NameValueCollection query, string body, DateTime? fromDate, DateTime? toDate)
        {
            var ledger = Rows(parts[1] == "customerledger" ? "customerLedger" : "supplierLedger");
            if (parts.Length == 2)
            {
                return new JArray(query["matchId"] != null ? ledger.Where(e => (string)e["MatchId"] == query["matchId"])
                    : fromDate != null ? ledger.Where(e => InRange(e["VoucherDate"], fromDate, toDate))
                    : ledger.Where(e => (decimal)e["Balance"] != 0 && InRange(e["VoucherDate"], null, toDate)));
            }

            var ids = JObject.Parse(body)["EntryIds"].Select(id => (string)id).ToList();
            var entries = ledger.Where(e => ids.Contains((string)e["Id"])).ToList();
            if (parts[2] == "matchentries")
            {
                if (entries.Sum(e => (decimal)e["Amount"]) != 0)
                {
                    return new JObject { ["Success"] = false };
                }
                var matchId = ledger.Max(e => (long?)e["MatchId"] ?? 0) + 1;
                entries.ForEach(e => { e["MatchId"] = matchId; e["Balance"] = 0m; });
            }
            else
            {
                entries.ForEach(e => { e["MatchId"] = null; e["Balance"] = e["Amount"]; });
            }
            return new JObject { ["Success"] = true };
        }

        private JToken Import(string[] parts, string body)
        {
            var imports = Section("import");
            if (parts.Length == 1)
            {
                var saved = JObject.Parse(body);
                saved["Id"] = Guid.NewGuid().ToString();
                imports.Add(saved);
                return saved["Id"];
            }

            var import = Find(imports, parts[1] == "post" ? (string)JObject.Parse(body)["Id"] : parts[1]);
            if (parts[1] != "post")
            {
                return new JObject
                {
                    ["Id"] = import["Id"],
                    ["IsPosting"] = false,
                    ["IsPosted"] = import["IsPosted"],
                    ["HasError"] = import["HasError"] ?? false,
                    ["ErrorDescription"] = import["ErrorDescription"],
                    ["CanBePosted"] = !(bool)import["IsPosted"] && import["HasError"] == null
                };
            }

            var lines = import["ImportLines"].OfType<JObject>().ToList();
            var sum = lines.Sum(line => (decimal)line["Amount"]);
            if (sum != 0)
            {
                import["HasError"] = true;
                import["ErrorDescription"] = $"The import lines do not balance: their amounts sum to {sum}";
                return import["Id"];
            }

            var transactions = Section("accountTransactions");
            var voucherNo = NextNumber(transactions, "VoucherNo");
            foreach (var line in lines)
            {
                transactions.Add(new JObject
                {
                    ["Id"] = NextNumber(transactions, "Id"),
                    ["AccountCode"] = line["AccountNumber"],
                    ["Date"] = line["PostingDate"].Type == JTokenType.Null ? line["DocumentDate"] : line["PostingDate"],
                    ["VoucherNo"] = voucherNo,
                    ["DocumentNo"] = line["DocumentNumber"],
                    ["Text"] = line["Description"],
                    ["VatCode"] = line["VatCode"],
                    ["Amount"] = line["Amount"],
                    ["CurrencyCode"] = line["CurrencyCode"],
                    ["CreatedFromImportJournalId"] = import["Id"]
                });
            }
            import["IsPosted"] = true;
            return import["Id"];
        }

        private byte[] VoucherDocument(HttpListenerContext context, string kind, NameValueCollection query)
        {
            var document = Rows("voucherDocuments").FirstOrDefault(d => (string)d["VoucherNo"] == query["voucherNo"]);
            var pages = document?["Pages"]?.ToList() ?? new List<JToken>();
            int.TryParse(query["pageNo"], out var pageNo);
            if (kind == "voucherimage" && pageNo >= 1 && pageNo <= pages.Count)
            {
                context.Response.ContentType = "image/png";
                return Convert.FromBase64String((string)pages[pageNo - 1]);
            }
            if (kind == "voucherehf" && document?["Ehf"] != null)
            {
                context.Response.ContentType = "application/xml";
                return Encoding.UTF8.GetBytes((string)document["Ehf"]);
            }
            throw new HttpError(404, $"No {kind} for voucher {query["voucherNo"]}");
        }

        /// <summary>
        /// A one-page PDF with the given lines of text
        /// </summary>
        private static byte[] Pdf(params string[] lines)
        {
            var text = "BT /F1 14 Tf 60 780 Td 20 TL" + string.Concat(lines.Select(line =>
                " (" + line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '")) + " ET";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                $"<< /Length {text.Length} >>\nstream\n{text}\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(offset => pdf.Append($"{offset:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString());
        }

        private JArray Section(string name)
        {
            if (!(data.GetValue(name, StringComparison.OrdinalIgnoreCase) is JArray section))
            {
                data[name] = section = new JArray();
            }
            return section;
        }

        private IEnumerable<JObject> Rows(string name)
        {
            return Section(name).OfType<JObject>();
        }

        private static JObject Find(IEnumerable<JToken> items, string id)
        {
            return items.OfType<JObject>().FirstOrDefault(i => SameId(i, id)) ?? throw new HttpError(404, "No item with id " + id);
        }

        private static long NextNumber(JArray items, string field)
        {
            return items.Select(i => (long)i[field]).DefaultIfEmpty(0).Max() + 1;
        }

        private static bool SameId(JObject item, string id)
        {
            return string.Equals((string)item["Id"], id, StringComparison.OrdinalIgnoreCase);
        }

        private static DateTime? ParseDate(string value)
        {
            return value == null ? (DateTime?)null : DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static bool InRange(JToken date, DateTime? fromDate, DateTime? toDate)
        {
            return (fromDate == null || (DateTime)date >= fromDate) && (toDate == null || (DateTime)date <= toDate);
        }

        private class HttpError : Exception
        {
            public HttpError(int status, string message)
                : base(message)
            {
                Status = status;
            }

            public int Status { get; }
        }
    }
}
