/*
 * Kinds of voucher line, with None as the zero default.
 */
namespace GoApi.Common
{
    public enum VoucherLineType
    {
        None = 0,
        Product = 1,
        Text = 2
    }
}
