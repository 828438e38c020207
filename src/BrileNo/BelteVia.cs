/*
 * Exports data from the accounting API client into the pipe-delimited text file named by
 * ProgParameters.ResultFile, and saves voucher images, EHF XML and invoice PDFs next to it. Each
 * public Do method first appends a HEAD line, then its Make method calls Login and, on success, a
 * data method that fetches records and appends one DATA line per record. The same file also
 * receives LOG, FILE and ERROR lines through ProgParameters.Log, so all these record types appear
 * mixed in the order they happen. Errors are caught in each data method and handed to
 * ProgParameters.ReportError, which records an error code instead of letting the exception escape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;

using GoApi;
using GoApi.Core;
using GoApi.Reporting;
using GoApi.Reporting.TrialBalance;
using GoApi.Party;
using System.Drawing;
using System.Drawing.Imaging;
using GoApi.Reporting.AccountTransactions;
using GoApi.Reporting.Ledger;
using GoApi.JournalEntry;
using GoApi.Reporting.InvoiceJournal;
using GoApi.Voucher;

namespace BrileNo
{
    /// <summary>
    /// Every output line is written by a separate File.AppendAllText call, so the file is opened
    /// and closed for each line and lines already written stay in place when a later step fails.
    /// </summary>
    class BelteVia
    {
        /// <summary>
        /// Holds the parsed command line; it supplies the client id, dates, ids and counts, and it
        /// is also the log and error sink.
        /// </summary>
        private ProgParameters fProgParms;
        private string fFilename = "";
        /// <summary>
        /// Stays null until Login succeeds; the data methods are only reached through a Make method
        /// that checks Login first.
        /// </summary>
        private Go fGoApi = null;
        /// <summary>
        /// Used for the HEAD timestamp and for decimals; FormatDate does not use it.
        /// </summary>
        private CultureInfo fCulture = null;

        /// <summary>
        /// The culture is built from "no" and then forced to '.' as both decimal separator and date
        /// separator, so amounts come out as "1234.50" and not with a comma.
        /// </summary>
        public BelteVia(ProgParameters aProgParms)
        {
            fProgParms = aProgParms;

            fFilename = fProgParms.ResultFile;

            fCulture = CultureInfo.CreateSpecificCulture("no");
            fCulture.NumberFormat.NumberDecimalDigits = 2;
            fCulture.NumberFormat.NumberDecimalSeparator = ".";
            fCulture.NumberFormat.CurrencyDecimalDigits = 2;
            fCulture.NumberFormat.CurrencyDecimalSeparator = ".";
            fCulture.DateTimeFormat.DateSeparator = ".";

        }

        /// <summary>
        /// Builds dd.MM.yyyy by hand, so the result does not depend on any culture; for example day
        /// 5, month 3 gives "05.03." followed by the four-digit year.
        /// </summary>
        private string FormatDate(DateTime aDate)
        {
            return aDate.Day.ToString("00") + "."+aDate.Month.ToString("00")+"."+aDate.Year.ToString("0000");
        }

        /// <summary>
        /// A null date gives an empty string, which leaves an empty field between two pipes.
        /// </summary>
        private string FormatDate(DateTime? aDate)
        {
            return aDate.HasValue ? FormatDate(aDate.Value) : "";
        }

        /// <summary>
        /// Uses the culture's default date-time pattern, which takes the '.' date separator set in
        /// the constructor.
        /// </summary>
        private string FormatDateTime(DateTime aDateTime)
        {
            return aDateTime.ToString(fCulture);
        }

        /// <summary>
        /// The "0.00" format always gives exactly two decimals and no thousands grouping: 1234.5
        /// becomes "1234.50" and 7 becomes "7.00".
        /// </summary>
        private string FormatDecimal(decimal aDecimal)
        {
            return aDecimal.ToString("0.00", fCulture);
        }

        /// <summary>
        /// A null amount gives an empty field, the same as the nullable FormatDate.
        /// </summary>
        private string FormatDecimal(decimal? aDecimal)
        {
            return aDecimal.HasValue ? FormatDecimal(aDecimal.Value) : "";
        }

        /// <summary>
        /// Writes "HEAD|&lt;DataType&gt;|&lt;timestamp&gt;" as the first record of a run.
        /// </summary>
        public void MakeHeader()
        {
            var Line = "HEAD|" + fProgParms.DataType + "|" + FormatDateTime(DateTime.Now);
            File.AppendAllText(fFilename, Line + Environment.NewLine);
        }

        /// <summary>
        /// Writes "SUBHEAD|&lt;DataType&gt;|&lt;index&gt;|&lt;date&gt;" ahead of the DATA lines for
        /// one trial-balance date; the index matches the position in ProgParameters.Dates.
        /// </summary>
        public void MakeSubHeader(int aIndex, DateTime aDate)
        {
            var Line = "SUBHEAD|" + fProgParms.DataType + "|" + aIndex.ToString() + "|" + FormatDate(aDate);
            File.AppendAllText(fFilename, Line + Environment.NewLine);
        }
        
        /// <summary>
        /// Returns the path of the token store file inside a fixed subfolder of the user's local
        /// application data, creating the folder first if it does not exist, so the API client can
        /// keep its tokens between runs.
        /// </summary>
        private string MakeTokenStoreName()
        {
            String T = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Examplesoft";
            if (!Directory.Exists(T))
            {
                Directory.CreateDirectory(T);
            }
            return T + Path.DirectorySeparatorChar + "PoGo.tokenstore"; 
        }

        /// <summary>
        /// Builds the authorization settings from the client id and the token store, then
        /// constructs the API client; any exception is reported with error code 3.
        /// </summary>
        public bool Login()
        {
            fProgParms.Log("LOG", "Logger inn", true, true);
            try
            {
                var authSettings = new AuthorizationSettings 
                {
                    ClientKey = fProgParms.GoClientId,
                    TokenStore = new BasicTokenStore(MakeTokenStoreName(), null)
                };
                // The Demo flag picks both the application key and the endpoint host, so the two
                // always change together.
                if (fProgParms.Demo)
                {
                    authSettings.ApplicationKey = "<demo-application-key>"; //Test
                    authSettings.EndPointHost = GoApi.Global.Settings.Host.Demo;
                }
                else
                {
                    authSettings.ApplicationKey = "<live-application-key>";
                    authSettings.EndPointHost = GoApi.Global.Settings.Host.Live;
                }
                fGoApi = new GoApi.Go(authSettings);
                fProgParms.Log("LOG", "Logget inn", true, true);
            }
            catch (Exception exc)
            {
                fProgParms.ReportError(3, "Feil ved PowerOffice Go innlogging", exc);
            }
            // The result only shows whether fGoApi holds a client object.
            return fGoApi != null;
        }


        /// <summary>
        /// Appends one DATA line per trial-balance account for a single date; an exception is
        /// reported with error code 4, and lines written before it stay in the file.
        /// </summary>
        public void MakeSaldoData(DateTime aDate)
        {
            fProgParms.Log("LOG", "Henter saldobalanse " + FormatDate(aDate), true, true);
            try
            {
                // Only the date part is passed to the API; ToArray fetches the whole result before
                // it is sorted by account code.
                IOrderedEnumerable<TrialBalanceLine> AllLines = fGoApi.Reporting.TrialBalance.Get(aDate.Date).ToArray().OrderBy(a => a.AccountCode);

                // The index starts again at 0 for each date, so the DATA lines under each SUBHEAD
                // are numbered from zero.
                int index = 0;
                foreach (TrialBalanceLine AccBalance in AllLines)
                {
                    var Line = "DATA|"+fProgParms.DataType + "|" + index.ToString() + "|" +
                        AccBalance.AccountCode + "|" +
                        AccBalance.AccountName + "|" +
                        FormatDecimal(AccBalance.Balance);

                    File.AppendAllText(fFilename, Line + Environment.NewLine);
                    index = index + 1;
                }
            }
            catch (Exception exc)
            {
                fProgParms.ReportError(4, "Feil ved henting av saldobalanse", exc);
            }
        }

        /// <summary>
        /// Writes one SUBHEAD and its DATA lines for each of the first NoOfDates entries in Dates;
        /// ProgParameters caps that count at 5 when it parses the dates.
        /// </summary>
        public void MakeSaldo()
        {
            if (Login())
            {
                for (int index = 0; index < fProgParms.NoOfDates; index++)
                {
                    MakeSubHeader(index, fProgParms.Dates[index]);
                    MakeSaldoData(fProgParms.Dates[index]);
                }
            }
        }

        /// <summary>
        /// Exports the transactions of one account between FromDate and ToDate; error code 5 on
        /// failure.
        /// </summary>
        public void MakeTransData()
        {
            fProgParms.Log("LOG", "Henter transaksjoner", true, true);
            try
            {
                // With no DataId nothing is fetched and only the log line is written.
                if ((fProgParms.DataId != null) && (fProgParms.DataId != ""))
                {
                    // DataId is the account id; text that is not a number throws here and is
                    // reported by the catch below.
                    long AccountId = Convert.ToInt32(fProgParms.DataId);

                    // ToDate is parsed with the time 23:59:59, so transactions on the last day of
                    // the range are included.
                    IQueryable<AccountTransaction> AllTransactions =
                        fGoApi.Reporting.AccountTransactions.Get(AccountId, fProgParms.FromDate, fProgParms.ToDate);

                    int index = 0;
                    foreach (AccountTransaction transaction in AllTransactions)
                    {
                        // Each line has 20 fields after the index, in the same order as in
                        // MakeMvaTransData, so a reader can parse both exports the same way.
                        var Line = "DATA|" + fProgParms.DataType + "|" + index.ToString() + "|" +
                                FormatDate(transaction.Date) + "|" +
                                transaction.VoucherNo + "|" +
                                FormatDecimal(transaction.Amount) + "|" +
                                transaction.VatCode + "|" +
                                FormatDecimal(transaction.VatRate) + "|" +
                                FormatDecimal(transaction.VatAmount) + "|" +
                                transaction.VoucherImagesCount + "|" +
                                transaction.Text + "|" +
                                transaction.Id + "|" +
                                transaction.AccountCode + "|" +
                                transaction.VoucherId + "|" +
                                transaction.VoucherReference + "|" +
                                transaction.VoucherType + "|" +
                                transaction.CurrencyAmount + "|" +
                                transaction.CurrencyCode + "|" +
                                transaction.DocumentNo + "|" +
                                transaction.IsCreatedFromEhf.ToString() + "|" +
                                transaction.CreatedFromImportJournalId + "|" +
                                transaction.Description;

                        File.AppendAllText(fFilename, Line + Environment.NewLine);
                        index = index + 1;
                    }
                }
            }
            catch (Exception exc)
            {
                fProgParms.ReportError(5, "Feil ved henting av transaksjoner", exc);
            }
        }

        /// <summary>
        /// Exports every transaction in the period whose VAT code equals DataId; error code 5 on
        /// failure.
        /// </summary>
        public void MakeMvaTransData()
        {
            fProgParms.Log("LOG", "Henter transaksjoner", true, true);
            try
            {
               // All transactions in the period are fetched and then filtered in memory with an
               // exact, case-sensitive string comparison; DataId has already been upper-cased by
               // ProgParameters.Process.
               IEnumerable<AccountTransaction> AllTransactions = fGoApi.Reporting.AccountTransactions.Get(fProgParms.FromDate, fProgParms.ToDate).ToArray().Where(a => a.VatCode == fProgParms.DataId);

               int index = 0;
                foreach (AccountTransaction transaction in AllTransactions)
                {
                    var Line = "DATA|" + fProgParms.DataType + "|" + index.ToString() + "|" +
                        FormatDate(transaction.Date) + "|" +
                        transaction.VoucherNo + "|" +
                        FormatDecimal(transaction.Amount) + "|" +
                        transaction.VatCode + "|" +
                        FormatDecimal(transaction.VatRate) + "|" +
                        FormatDecimal(transaction.VatAmount) + "|" +
                        transaction.VoucherImagesCount + "|" +
                        transaction.Text + "|" +
                        transaction.Id + "|" +
                        transaction.AccountCode + "|" +
                        transaction.VoucherId + "|" +
                        transaction.VoucherReference + "|" +
                        transaction.VoucherType + "|" +
                        transaction.CurrencyAmount + "|" +
                        transaction.CurrencyCode + "|" +
                        transaction.DocumentNo + "|" +
                        transaction.IsCreatedFromEhf.ToString() + "|" +
                        transaction.CreatedFromImportJournalId + "|" +
                        transaction.Description;

                    File.AppendAllText(fFilename, Line + Environment.NewLine);
                    index = index + 1;
                }
            }
            catch (Exception exc)
            {
                fProgParms.ReportError(5, "Feil ved henting av transaksjoner", exc);
            }
        }

        /// <summary>
        /// Tag 1 selects the VAT-code export; any other value selects the per-account export.
        /// </summary>
        public void MakeTrans()
        {
            if (Login())
            {
                if (fProgParms.Tag == 1)
                {
                    MakeMvaTransData();
                }
                else
                {
                    MakeTransData();
                }
            }
        }

        /// <summary>
        /// Exports the invoice journal between FromDate and ToDate; error code 5 on failure.
        /// </summary>
        public void MakeInvoiceData()
        {
            fProgParms.Log("LOG", "Henter fakturaer", true, true);
            try
            {
                var AllLines =
                    fGoApi.Reporting.InvoiceJournal.Get(fProgParms.FromDate, fProgParms.ToDate);

                int index = 0;
                foreach (InvoiceJournalLine Line in AllLines)
                {
                    // The type field is the constant FAKTURA, not fProgParms.DataType as in the
                    // other exports.
                    var s = "DATA|" + "FAKTURA" + "|" + index.ToString() + "|" +
                        FormatDate(Line.DueDate) + "|" +
                        Line.CID + "|" +
                        Line.InvoiceNo + "|" +
                        Line.Id + "|" +
                        Line.InvoiceStatus + "|" +
                        Line.VoucherNo + "|" +
                        FormatDate(Line.VoucherDate) + "|" +
                        Line.VoucherType + "|" +
                        FormatDecimal(Line.TotalAmount) + "|" +
                        FormatDecimal(Line.VatAmount ) + "|" +
                        FormatDecimal(Line.NetAmount ) + "|" +
                        Line.Currency + "|" +
                        Line.Reference + "|" +
                        Line.LanguageCode + "|" +
                        Line.CreatedFromImportJournalId + "|" +
                        Line.Text;
                    File.AppendAllText(fFilename, s + Environment.NewLine);
                    index = index + 1;
                }
            }
            catch (Exception exc)
            {
                fProgParms.ReportError(5, "Feil ved henting av fakturaer", exc);
            }
        }

        public void MakeInvoice()
        {
            if (Login())
            {
                MakeInvoiceData();
            }
        }

        /// <summary>
        /// Builds the 16 fields that customer and supplier ledger lines share, without a record
        /// prefix; the caller adds the DATA tag, index and party columns in front.
        /// </summary>
        public String MakeReskontroData(BaseLedgerEntry aEntry)
        {
            var s = aEntry.CID + "|" +
                aEntry.Id + "|" +
                aEntry.MatchId + "|" +
                FormatDate(aEntry.CreatedDate?.DateTime) + "|" +
                FormatDate(aEntry.LastChanged?.DateTime) + "|" +
                FormatDate(aEntry.DueDate) + "|" +
                FormatDate(aEntry.PostingDate) + "|" +
                FormatDate(aEntry.VoucherDate) + "|" +
                aEntry.VoucherId + "|" +
                aEntry.VoucherNo + "|" +
                aEntry.VoucherType + "|" +
                aEntry.DocumentNo + "|" +
                FormatDecimal(aEntry.Balance) + "|" +
                FormatDecimal(aEntry.Amount) + "|" +
                FormatDecimal(aEntry.CurrencyAmount) + "|" +
                aEntry.CurrencyCode;
            return s;
        }

        /// <summary>
        /// Exports the customer open items returned by GetOpenItems, one DATA line each, with the
        /// customer code and name ahead of the shared ledger fields.
        /// </summary>
        public void MakeKReskontroData()
        {
            fProgParms.Log("LOG", "Henter kundereskontro", true, true);
            try
            {
                var AllLines =
                    fGoApi.Reporting.CustomerLedger.GetOpenItems(null);
                
                int index = 0;
                foreach (CustomerLedgerEntry Line in AllLines)
                {
                    var s = "DATA|KRESK|" + index.ToString() + "|" +
                        Line.Customer.Code + "|" +
                        Line.Customer.Name + "|" +
                        MakeReskontroData(Line);

                    File.AppendAllText(fFilename, s + Environment.NewLine);
                    index = index + 1;
                }
            }
            catch (Exception exc)
            {
                fProgParms.ReportError(5, "Feil ved henting av kundereskontro", exc);
            }
        }

        /// <summary>
        /// Exports supplier open items in the same layout as the customer export, with the supplier
        /// code and name in the party columns.
        /// </summary>
        public void MakeLReskontroData()
        {
            fProgParms.Log("LOG", "Henter leverandørreskontro", true, true);
            try
            {
                var AllLines =
                    fGoApi.Reporting.SupplierLedger.GetOpenItems(null);
                
                int index = 0;
                foreach (SupplierLedgerEntry Line in AllLines)
                {
                    // These lines carry the KRESK tag, the same as MakeKReskontroData; only the
                    // DataType in the HEAD line tells the two outputs apart.
                    var s = "DATA|KRESK|" + index.ToString() + "|" +
                        Line.Supplier.Code + "|" +
                        Line.Supplier.Name + "|" +
                        MakeReskontroData(Line);

                    File.AppendAllText(fFilename, s + Environment.NewLine);
                    index = index + 1;
                }
            }
            catch (Exception exc)
            {
                fProgParms.ReportError(5, "Feil ved henting av leverandørreskontro", exc);
            }
        }

        public void MakeKReskontro()
        {
            if (Login())
            {
                MakeKReskontroData();
            }
        }

        public void MakeLReskontro()
        {
            if (Login())
            {
                MakeLReskontroData();
            }
        }

        /// <summary>
        /// Lists every journal entry voucher as a TLGPOST line with invoice number, type, date and
        /// total; error code 5 on failure.
        /// </summary>
        public void GetJournalEntryVouchers()
        {
            if (Login())
            {
                try
                {
                    int index = 0;
                    List<JournalEntryVoucher> AllVouchers = fGoApi.JournalEntryVoucher.Get().ToList();
                    foreach (JournalEntryVoucher Voucher in AllVouchers)
                    {

                        // VoucherDate and TotalAmount are read with .Value, so a voucher without
                        // one of them throws, and the catch ends the rest of the list.
                        var Line = "DATA|TLGPOST|" + index.ToString() + "|" +
                            Voucher.InvoiceNo.ToString() + "|" +
                            Voucher.VoucherType.ToString() + "|" +
                            FormatDate(Voucher.VoucherDate.Value) + "|" +
                            FormatDecimal(Voucher.TotalAmount.Value);

                        File.AppendAllText(fFilename, Line + Environment.NewLine);
                        index = index + 1;
                    }
                }
                catch (Exception exc)
                {
                    fProgParms.ReportError(5, "Feil ved henting av tilleggsposteringer", exc);
                }
            }
        }

        /// <summary>
        /// Saves one supplier-invoice journal entry: a single line for the amount in Belop dated
        /// FromDate, with a PDF attached that is read from a fixed path on disk.
        /// </summary>
        public void MakeJournalEntryVouchers()
        {
            int Belop = 150;
            if (Login())
            {
                try
                {
                    // The file is sent inline as Base64 text in the voucher's File property.
                    var PDF = File.ReadAllBytes(@"c:\Users\Examplesoft\Desktop\Dotnetproj\go-api-master\Examples\JournalEntryDemo\Avtalevilkaar__Prosjekt.pdf");
                    var PDF64 = Convert.ToBase64String(PDF);
                    var Voucher = new JournalEntryVoucher
                    {
                        VoucherType = JournalEntryVoucherType.SupplierInvoice,
                        Description = "Noe mer",
                        VoucherDate = fProgParms.FromDate,
                        CurrencyCode = "NOK",
                        VoucherLines = new[]
                        {
                            new JournalEntryVoucherLine
                            {
                                Date = fProgParms.FromDate,
                                DebitAccountCode = 2770,
                                DebitVatCode = null,
                                CreditAccountCode = 5400,
                                CreditVatCode = "3",
                                CurrencyCode = "NOK",
                                Amount = Belop,
                                DepartmentCode = null,
                                ProjectCode = null,
                                Description = "Noe mer..."
                            }
                        },
                        File = new JournalEntryFile
                        {
                            FileName = "Avtalevilkaar__Prosjekt.pdf",
                            FileType = DocumentationFileType.Pdf,
                            Base64EncodedData = PDF64
                        }
                    };
                    // Save is the only step that sends anything to the API; reading the file first
                    // means a missing file fails before any call is made.
                    fGoApi.JournalEntryVoucher.Save(Voucher);
                }
                catch (Exception exc)
                {
                    fProgParms.ReportError(5, "Feil ved lagring av tilleggsposteringer", exc);
                }
            }
        }


        /// <summary>
        /// Downloads Antall images of voucher Bilagsnr and saves each one as a PNG beside the
        /// result file, logging a FILE line for each.
        /// </summary>
        public void MakeBilag()
        {
            if (Login())
            {
                try
                {
                    for (int i = 0; i < fProgParms.Antall; i++)
                    {
                        // The API page number is i+1 while the file suffix is i, so page 1 is
                        // saved as _0.
                        Stream imageStream = fGoApi.Blob.GetVoucherImage(fProgParms.Bilagsnr, i+1);
                        Image imageFromStream = Image.FromStream(imageStream);

                        // For a result file OUT.TXT and Antall 2, this gives OUT_0.png and
                        // OUT_1.png in the same folder; the first failure stops the remaining
                        // pages.
                        string FN = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fProgParms.ResultFile)),
                            Path.GetFileNameWithoutExtension(fProgParms.ResultFile)+"_"+i.ToString()+".png");
                        imageFromStream.Save(FN, ImageFormat.Png);
                        fProgParms.Log("FILE", FN, true, true);
                    }
                }
                catch (Exception exc)
                {
                    fProgParms.ReportError(5, "Feil ved henting av bilag", exc);
                }
            }
        }

        /// <summary>
        /// Saves the EHF document of voucher Bilagsnr as an .xml file next to the result file and
        /// logs its path.
        /// </summary>
        public void MakeEHFBilag()
        {
            if (Login())
            {
                try
                {
                    // Only the extension changes, so RES.TXT becomes RES.xml in the same folder
                    // and a file already there is overwritten by File.Create.
                    string VoucherFileName = Path.ChangeExtension(fProgParms.ResultFile, ".xml");

                    Stream EHFStream = fGoApi.Blob.GetVoucherEhf(fProgParms.Bilagsnr);
                    var fileStream = File.Create(VoucherFileName);
                    EHFStream.CopyTo(fileStream);
                    fileStream.Dispose();
                    fProgParms.Log("FILE", VoucherFileName, true, true);
                }
                catch (Exception exc)
                {
                    fProgParms.ReportError(5, "Feil ved henting av bilag", exc);
                }
            }
        }

        /// <summary>
        /// Fetches the PDF of one invoice by its id in DataId and saves it beside the result file
        /// with a .pdf extension.
        /// </summary>
        public void MakeInvoiceDoc()
        {
            if (Login())
            {
                try
                {
                    string VoucherFileName = Path.ChangeExtension(fProgParms.ResultFile, ".pdf");
                    // DataId must parse as a Guid; DataId is upper-cased by ProgParameters, which
                    // Guid parsing accepts, while a malformed value throws and is reported with
                    // error code 5.
                    Guid Id = new Guid(fProgParms.DataId);

                    Stream imageStream = fGoApi.Reporting.InvoiceJournal.GetPdf(Id);

                    var fileStream = File.Create(VoucherFileName);
                    imageStream.CopyTo(fileStream);
                    fileStream.Dispose();
                    fProgParms.Log("FILE", VoucherFileName, true, true);
                }
                catch (Exception exc)
                {
                    fProgParms.ReportError(5, "Feil ved henting av fakturadokument", exc);
                }
            }
        }

        /// <summary>
        /// The HEAD line is written before the login attempt, so a run whose login fails still
        /// leaves a header followed by the error lines.
        /// </summary>
        public void DoSaldo()
        {
            MakeHeader();
            MakeSaldo();
        }

        public void DoTrans()
        {
            MakeHeader();
            MakeTrans();
        }

        public void DoBilag()
        {
            MakeHeader();
            MakeBilag();
        }

        public void DoEHFBilag()
        {
            MakeHeader();
            MakeEHFBilag();
        }

        public void DoInvoice()
        {
            MakeHeader();
            MakeInvoice();
        }


        public void DoInvoiceDoc()
        {
            MakeHeader();
            MakeInvoiceDoc();
        }

        public void DoKReskontro()
        {
            MakeHeader();
            MakeKReskontro();
        }

        public void DoLReskontro()
        {
            MakeHeader();
            MakeLReskontro();
        }

        public void DoGetJournalEntryVouchers()
        {
            MakeHeader();
            GetJournalEntryVouchers();
        }

        /// <summary>
        /// Writes no HEAD line; the run only checks that login succeeds, and any failure is logged
        /// with error code 3.
        /// </summary>
        public void DoConnectTest()
        {
            fProgParms.Log("LOG", "DoConnectTest", true, true);
            Login();
        }

    }
}
