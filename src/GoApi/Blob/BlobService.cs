/*
 * Fetches voucher page images and EHF documents from the blob/ endpoint as raw response streams,
 * relying on DataService for the token, a single retry after a 401 and the status check.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net.Http;
using GoApi.Core;
using GoApi.Global;

namespace GoApi.Blob
{
    public class BlobService : DataService
    {
        public BlobService(IAuthorization authorization, Settings.Host host)
            : base(authorization, host.GetEndPoint("blob/"))
        {
        }

        public Stream GetVoucherImage(int voucherNo, int pageNo)
        {
            // The query carries voucherNo and pageNo, so voucher 5, page 2 becomes
            // voucherImage?voucherNo=5&pageNo=2 under the blob base address; a failing status
            // throws before any stream is returned.
            return CallApiMethodAsStream(HttpMethod.Get, "voucherImage", null, new NameValueCollection
            {
                { "voucherNo", voucherNo.ToString() },
                { "pageNo", pageNo.ToString() }
            });
        }

        public Stream GetVoucherEhf(int voucherNo)
        {
            return CallApiMethodAsStream(HttpMethod.Get, "voucherEhf", null, new NameValueCollection
            {
                { "voucherNo", voucherNo.ToString() }
            });
        }
    }
}
