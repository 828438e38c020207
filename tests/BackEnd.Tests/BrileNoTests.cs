using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests
{
    public class BrileNoTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own home folder and
        /// any token or result file it stores there.
        /// </summary>
        private readonly string home = StandIn.NewFolder();

        private string[] Run(string arguments, string data = StandIn.Data)
        {
            using (var server = new StandIn(data))
            {
                return StandIn.RunBrileNo(home, server.BaseAddress, "/CI:" + StandIn.ClientKey + " " + arguments);
            }
        }

        /// <summary>
        /// Keeps only the payload rows, dropping the parameter echo, log, subheading and code
        /// lines.
        /// </summary>
        private static string[] Data(string[] lines)
        {
            return lines.Where(line => line.StartsWith("DATA|")).ToArray();
        }

        /// <summary>
        /// Single throws if a run writes no CODE line or more than one, so every caller also checks
        /// that exactly one exit code was written.
        /// </summary>
        private static string Code(string[] lines)
        {
            return lines.Single(line => line.StartsWith("CODE|"));
        }

        [Fact]
        public void ParametersThatIsCorrectRefusesGiveCode1()
        {
            // KONTOPLAN is given without /DS dates, so the tool reports NoOfDates as 0 and rejects
            // the parameters before it signs in.
            var lines = StandIn.RunBrileNo(home, "http://127.0.0.1:9/", "/CI:" + StandIn.ClientKey + " /DT:KONTOPLAN");

            Assert.Contains("PARM|DataType|KONTOPLAN", lines);
            // The client key is echoed masked as 36 asterisks, never in clear.
            Assert.Contains("PARM|GoClientId|" + new string('*', 36), lines);
            Assert.Contains("PARM|NoOfDates|0", lines);
            Assert.Contains("ERROR|Ugyldige parametre.", lines);
            Assert.Equal("CODE|1", Code(lines));
        }

        [Fact]
        public void ConnectTestSignsIn()
        {
            var lines = Run("/DT:CONNECTTEST");

            Assert.Contains("LOG|Logget inn", lines);
            Assert.Equal("CODE|0", Code(lines));
        }

        [Fact]
        public void RefusedClientKeyGivesCode3()
        {
            using (var server = new StandIn())
            {
                var lines = StandIn.RunBrileNo(home, server.BaseAddress, "/CI:" + Guid.NewGuid() + " /DT:CONNECTTEST");

                Assert.DoesNotContain("LOG|Logget inn", lines);
                Assert.Equal("CODE|3", Code(lines));
            }
        }

        [Fact]
        public void StoredTokenThatTheServerNoLongerKnowsIsRenewed()
        {
            // The first server is disposed by hand instead of in a using block, so a second server
            // can be started on the same port.
            var first = new StandIn();
            var port = new Uri(first.BaseAddress).Port;
            // This connect run signs in and leaves a token stored in the home folder.
            StandIn.RunBrileNo(home, first.BaseAddress, "/CI:" + StandIn.ClientKey + " /DT:CONNECTTEST");
            first.Dispose();

            // The restarted server has the same data but a fresh state. The FAKTURA run must still
            // succeed with code 0 after getting a new token for the stale one.
            using (var restarted = new StandIn(StandIn.Data, port))
            {
                var lines = StandIn.RunBrileNo(home, restarted.BaseAddress, "/CI:" + StandIn.ClientKey + " /DT:FAKTURA /FD:01.01.2025 /TD:31.12.2025");

                Assert.Equal(2, Data(lines).Length);
                Assert.Equal("CODE|0", Code(lines));
            }
        }

        [Fact]
        public void KontoplanWritesTheTrialBalanceOfEachDate()
        {
            // The /DS range gives two dates. Each date gets a SUBHEAD line, and DATA row indexes
            // restart at 0 under it. Balances have two decimals, and credit balances such as Salg
            // come out negative.
            var lines = Run("/DT:KONTOPLAN /DS:31.12.2024-31.12.2025");

            Assert.Equal(new[]
            {
                "SUBHEAD|KONTOPLAN|0|31.12.2024", "DATA|KONTOPLAN|0|1920|Bank|125.00", "DATA|KONTOPLAN|1|3000|Salg|-100.00",
                "SUBHEAD|KONTOPLAN|1|31.12.2025", "DATA|KONTOPLAN|0|1920|Bank|175.00", "DATA|KONTOPLAN|1|3000|Salg|-140.00"
            }, lines.Where(line => line.StartsWith("SUBHEAD|") || line.StartsWith("DATA|")));
            Assert.Equal("CODE|0", Code(lines));
        }

        [Fact]
        public void KontotransWritesTheTransactionsOfTheAccountInThePeriod()
        {
            // /DI names the account here. Only one transaction on account 1920 falls between 1 and
            // 10 January 2025.
            var lines = Run("/DT:KONTOTRANS /DI:1920 /FD:01.01.2025 /TD:10.01.2025");

            Assert.StartsWith("DATA|KONTOTRANS|0|10.01.2025|2|50.00|", Data(lines).Single());
        }

        [Fact]
        public void MvatransWritesTheTransactionsWithTheVatCode()
        {
            // For MVATRANS, /DI is the VAT code. The period spans both years, so one transaction
            // from 2024 and one from 2025 are returned in date order.
            var lines = Data(Run("/DT:MVATRANS /DI:3 /FD:01.01.2024 /TD:31.12.2025"));

            Assert.Equal(2, lines.Length);
            // The VAT amount follows from the base and the rate: -100.00 × 25.00 % = -25.00, and
            // on the next row -40.00 × 25 % = -10.00.
            Assert.StartsWith("DATA|MVATRANS|0|01.06.2024|1|-100.00|3|25.00|-25.00|", lines[0]);
            Assert.StartsWith("DATA|MVATRANS|1|10.01.2025|2|-40.00|3|25.00|-10.00|", lines[1]);
        }

        [Fact]
        public void BilagSavesEachPageAsPng()
        {
            var data = JObject.Parse(StandIn.Data);
            // Replaces the stock voucher documents with one voucher, number 9, whose two pages are
            // PNGs of 3×2 and 4×5 pixels.
            data["voucherDocuments"] = JArray.FromObject(new[] { new { VoucherNo = 9, Pages = new[] { Png(3, 2), Png(4, 5) } } });

            var lines = Run("/DT:BILAG /BN:9 /AN:2", data.ToString());

            var files = lines.Where(line => line.StartsWith("FILE|")).Select(line => line.Substring(5)).ToArray();
            // BILAG reports full paths, numbered RESULT_0, RESULT_1 in page order.
            Assert.Equal(new[] { Path.Combine(home, "RESULT_0.png"), Path.Combine(home, "RESULT_1.png") }, files);
            // The second file is 4×5, which proves the pages were saved in order and not swapped.
            Assert.Equal(new Size(4, 5), Image.FromFile(files[1]).Size);
            Assert.Equal("CODE|0", Code(lines));
        }

        /// <summary>
        /// Builds a blank PNG of the given size, Base64-encoded so it can sit in the JSON seed
        /// data.
        /// </summary>
        private static string Png(int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        [Fact]
        public void EhfbilagSavesTheEhfXml()
        {
            var lines = Run("/DT:EHFBILAG /BN:10 /AN:1");

            // Unlike BILAG, EHFBILAG reports the bare file name, but the file is still written
            // into the home folder.
            Assert.Contains("FILE|RESULT.xml", lines);
            Assert.Equal("<Invoice>EHF</Invoice>", File.ReadAllText(Path.Combine(home, "RESULT.xml")));
        }

        [Fact]
        public void FakturaWritesTheInvoicesOfThePeriod()
        {
            var lines = Data(Run("/DT:FAKTURA /FD:01.01.2025 /TD:31.01.2025"));

            Assert.StartsWith("DATA|FAKTURA|0|24.01.2025||7|6a1c0e55-0c1b-4a57-9d2e-3f1e2d3c4b01|Unpaid|2|10.01.2025|", lines.Single());
        }

        [Fact]
        public void FakturadocSavesThePdfOfTheInvoice()
        {
            var lines = Run("/DT:FAKTURADOC /DI:6a1c0e55-0c1b-4a57-9d2e-3f1e2d3c4b02");

            Assert.Contains("FILE|RESULT.pdf", lines);
            var pdf = File.ReadAllText(Path.Combine(home, "RESULT.pdf"));
            Assert.StartsWith("%PDF-", pdf);
            Assert.Contains("(Invoice 8)", pdf);
            Assert.Contains("(Customer: 10002 Bok AS)", pdf);
        }

        [Fact]
        public void KreskontroWritesTheOpenCustomerEntries()
        {
            var lines = Data(Run("/DT:KRESKONTRO /FD:01.01.2024 /TD:31.12.2025"));

            // Customer ledger rows use the KRESK tag, and the three date fields follow the entry
            // number.
            Assert.StartsWith("DATA|KRESK|0|10001|Kafé AS||1||10.01.2025|10.01.2025|24.01.2025|", lines.Single());

            var data = JObject.Parse(StandIn.Data);
            // Removes the three date fields and the currency amount from the first customer entry
            // to check how missing values are handled.
            foreach (var name in new[] { "DueDate", "CreatedDate", "LastChanged", "CurrencyAmount" })
            {
                // Parent is the JProperty holding the value, so removing it takes the key out of
                // the object instead of leaving a null.
                data["customerLedger"][0][name].Parent.Remove();
            }

            var withoutDates = Run("/DT:KRESKONTRO /FD:01.01.2024 /TD:31.12.2025", data.ToString());
            var line = Data(withoutDates).Single();

            // The missing dates become empty fields, so the column positions stay the same.
            Assert.StartsWith("DATA|KRESK|0|10001|Kafé AS||1|||||", line);
            // The missing currency amount also leaves an empty field, while the run still ends
            // with code 0.
            Assert.EndsWith("|50.00|50.00||", line);
            Assert.Equal("CODE|0", Code(withoutDates));
        }

        [Fact]
        public void LreskontroWritesTheOpenSupplierEntries()
        {
            var lines = Data(Run("/DT:LRESKONTRO /FD:01.01.2024 /TD:31.12.2025"));

            Assert.Equal(2, lines.Length);
            // Supplier rows reuse the KRESK tag. The first of the two open entries is entry 11.
            Assert.StartsWith("DATA|KRESK|0|20001|Lager AS||11||", lines[0]);
            Assert.EndsWith("|-300.00|-300.00|-300.00|", lines[0]);
        }

        [Fact]
        public void GettillegspostListsTheVouchersAndSavesNone()
        {
            File.WriteAllText(Path.Combine(home, @"c:\Users\Examplesoft\Desktop\Dotnetproj\go-api-master\Examples\JournalEntryDemo\Avtalevilkaar__Prosjekt.pdf"), "%PDF-1.4");

            var lines = Run("/DT:GETTILLEGSPOST /FD:15.03.2025");

            // Only one voucher is listed, and the data lines carry no FILE entry.
            Assert.Equal(new[] { "DATA|TLGPOST|0|5|ManualJournal|28.02.2025|70.00" }, Data(lines));
            Assert.Equal("CODE|0", Code(lines));
        }
    }
}
