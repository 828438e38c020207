/*
 * Starts a GoApiServer seeded with JSON on a loopback port, runs BrileNo.exe under mono against
 * that address, and returns the lines of the result file it writes. A test creates the server,
 * gets a fresh folder from NewFolder, passes that folder and BaseAddress to RunBrileNo, and
 * disposes the server at the end. Data supplies the client list, accounts, transactions, invoices,
 * ledgers, pay items, documents and vouchers that the runs read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace BackEnd.Tests
{
    /// <summary>
    /// The stand-in for the PowerOffice Go API started in the test process on a free port, and BrileNo.exe run under mono against it
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// The only entry in the data's clients array.
        /// </summary>
        public const string ClientKey = "0f8fad5b-d9cb-469f-a165-70867728950e";

        /// <summary>
        /// The data that the tests give the stand-in
        /// </summary>
        public const string Data = @"{
 clients: ['" + ClientKey + @"'],
 accounts: [{Code: 1920, Name: 'Bank'}, {Code: 3000, Name: 'Salg'}],
 accountTransactions: [
  {Id: 1, AccountCode: 1920, Date: '2024-06-01', VoucherNo: 1, Amount: 125, Text: 'Kontantsalg'},
  {Id: 2, AccountCode: 3000, Date: '2024-06-01', VoucherNo: 1, Amount: -100, VatCode: '3', VatRate: 25, VatAmount: -25},
  {Id: 3, AccountCode: 1920, Date: '2025-01-10', VoucherNo: 2, Amount: 50},
  {Id: 4, AccountCode: 3000, Date: '2025-01-10', VoucherNo: 2, Amount: -40, VatCode: '3', VatRate: 25, VatAmount: -10}],
 invoiceJournal: [
  {Id: '6a1c0e55-0c1b-4a57-9d2e-3f1e2d3c4b01', InvoiceNo: 7, VoucherNo: 2, VoucherDate: '2025-01-10', DueDate: '2025-01-24', TotalAmount: 50, Currency: 'NOK', Customer: {Code: 10001, Name: 'Kafé AS'}},
  {Id: '6a1c0e55-0c1b-4a57-9d2e-3f1e2d3c4b02', InvoiceNo: 8, VoucherNo: 3, VoucherDate: '2025-03-01', DueDate: '2025-03-15', TotalAmount: 80, Currency: 'NOK', Customer: {Code: 10002, Name: 'Bok AS'}}],
 customerLedger: [
  {Id: 1, Customer: {Code: 10001, Name: 'Kafé AS'}, VoucherNo: 2, VoucherDate: '2025-01-10', DueDate: '2025-01-24', CreatedDate: '2025-01-10', LastChanged: '2025-01-10', Amount: 50, Balance: 50, CurrencyAmount: 50},
  {Id: 2, Customer: {Code: 10002, Name: 'Bok AS'}, VoucherNo: 1, VoucherDate: '2024-06-01', DueDate: '2024-06-01', CreatedDate: '2024-06-01', LastChanged: '2024-06-01', Amount: 30, Balance: 0, CurrencyAmount: 30}],
 supplierLedger: [
  {Id: 11, Supplier: {Code: 20001, Name: 'Lager AS'}, VoucherNo: 4, VoucherDate: '2025-02-01', DueDate: '2025-03-01', CreatedDate: '2025-02-01', LastChanged: '2025-02-01', Amount: -300, Balance: -300, CurrencyAmount: -300},
  {Id: 12, Supplier: {Code: 20001, Name: 'Lager AS'}, VoucherNo: 5, VoucherDate: '2025-03-01', DueDate: '2025-03-01', CreatedDate: '2025-03-01', LastChanged: '2025-03-01', Amount: 300, Balance: 300, CurrencyAmount: 300},
  {Id: 13, Supplier: {Code: 20002, Name: 'Husvert AS'}, VoucherNo: 6, VoucherDate: '2025-04-01', DueDate: '2025-04-15', CreatedDate: '2025-04-01', LastChanged: '2025-04-01', Amount: -90, Balance: 0, CurrencyAmount: -90, MatchId: 1}],
 payItems: [{Code: '100', Name: 'Fastlønn'}, {Code: '140', Name: 'Timelønn'}],
 voucherDocuments: [{VoucherNo: 10, Ehf: '<Invoice>EHF</Invoice>'}],
 journalEntryVoucher: [{Id: '6a1c0e55-0c1b-4a57-9d2e-3f1e2d3c4b09', VoucherType: 4, VoucherDate: '2025-02-28', InvoiceNo: 5, TotalAmount: 70}]
}";

        /// <summary>
        /// This object creates the server and owns it; Dispose stops it.
        /// </summary>
        private readonly GoApiServer.GoApiServer server;

        /// <summary>
        /// A port of 0 means the code picks a free port itself instead of using a fixed one.
        /// </summary>
        public StandIn(string json = Data, int port = 0)
        {
            if (port == 0)
            {
                // Binding to port 0 makes the OS choose a free loopback port; the code reads that
                // number back and stops the listener so the server can bind the same port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            server = new GoApiServer.GoApiServer(json, port);
        }

        public string BaseAddress => server.BaseAddress;

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// Runs BrileNo.exe in the folder home, which is also its HOME (where its token store lives), and gives the lines of its result file
        /// </summary>
        public static string[] RunBrileNo(string home, string baseAddress, string arguments)
        {
            // The exe path comes from the test assembly's folder and is quoted so spaces in it
            // survive; /RF:RESULT.TXT always goes first, followed by the caller's arguments.
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrileNo.exe")}\" /RF:RESULT.TXT {arguments}")
            {
                WorkingDirectory = home,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Pointing HOME at the folder gives each run its own token store; XDG_DATA_HOME is
            // removed so an inherited value cannot move data away from HOME.
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            // Passes the local server's address to BrileNo through the GOAPI_LIVE_ENDPOINT
            // environment variable.
            start.EnvironmentVariables["GOAPI_LIVE_ENDPOINT"] = baseAddress;
            using (var process = Process.Start(start))
            {
                // Output is redirected, so it is read to the end before waiting; if the pipe
                // filled with nobody reading it, the child could block and WaitForExit would never
                // return.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            // RESULT.TXT is resolved against home, which is also the working directory; if the run
            // wrote no file, ReadAllLines throws.
            return File.ReadAllLines(Path.Combine(home, "RESULT.TXT"));
        }

        public static string NewFolder()
        {
            // A GUID in N format (32 hex digits, no dashes) keeps each folder unique; nothing here
            // deletes the folder afterwards.
            var folder = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
