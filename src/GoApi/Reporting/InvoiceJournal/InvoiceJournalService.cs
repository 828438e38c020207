/*
 * Client for the reporting/invoicejournal/ endpoint. It lists journal lines filtered by date range
 * or by invoice-number range. It also calls two named endpoint methods: one streams an invoice
 * PDF, the other sets an external case number. Every request carries its inputs as query values
 * rather than a body.
 */
using GoApi.Core;
using GoApi.Global;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net.Http;

namespace GoApi.Reporting.InvoiceJournal
{
    public class InvoiceJournalService : DataObjectBasicService<InvoiceJournalLine>
    {
        [Obsolete("Please use a constructor specifying the endpoint mode")]
        public InvoiceJournalService(IAuthorization authorization)
            : this(authorization, Settings.Mode)
        {
        }


        public InvoiceJournalService(IAuthorization authorization, Global.Settings.Host host)
            : base(authorization, host.GetEndPoint("reporting/invoicejournal/"))
        {
        }

        /// <summary>
        /// Used for getting all invoice journal entries between two dates
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public System.Linq.IQueryable<InvoiceJournalLine> Get(DateTime fromDate, DateTime toDate)
        {
            // Dates are serialized with JsonHelper.DateTimeToIso before being sent as query
            // values.
            var nameValues = new NameValueCollection
            {
                { "fromDate", JsonHelper.DateTimeToIso(fromDate) },
                { "toDate", JsonHelper.DateTimeToIso(toDate) }
            };

            return Get(null, nameValues);
        }

        /// <summary>
        /// Used for getting all invoice journal entries between two invoice numbers
        /// </summary>
        /// <param name="fromInvoiceNo"></param>
        /// <param name="toInvoiceNo"></param>
        /// <returns></returns>
        public System.Linq.IQueryable<InvoiceJournalLine> Get(long fromInvoiceNo, long toInvoiceNo)
        {
            // Invoice numbers are sent as decimal text, for example 1001 and 1050.
            var nameValues = new NameValueCollection
            {
                { "fromInvoiceNo", fromInvoiceNo.ToString() },
                { "toInvoiceNo", toInvoiceNo.ToString() }
            };

            return Get(null, nameValues);
        }

        public Stream GetPdf(Guid id)
        {
            // Issues a GET to the GetPdf method with the Guid in its default hyphenated form and
            // returns the response content as a stream.
            return CallApiMethodAsStream(HttpMethod.Get, "GetPdf", null,
                new NameValueCollection
                {
                    {"id", id.ToString()}
                });
        }

        public bool SetExternalCaseNumber(Guid id, string externalCaseNumber)
        {
            // PUT to SetExternalCaseNumber with both values in the query string and no body.
            var result =
                CallApiMethod(HttpMethod.Put, "SetExternalCaseNumber", null, new NameValueCollection
                {
                    {"id", id.ToString()},
                    {"externalCaseNumber", externalCaseNumber}
                });
            // True only for a 2xx status; the response body is not read.
            return result.IsSuccessStatusCode;
        }
    }
}
