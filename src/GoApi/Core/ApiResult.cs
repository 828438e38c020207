/*
 * Answer body of a delete call; the delete methods return its Success flag.
 */
namespace GoApi.Core
{
    public class ApiResult
    {
        public bool Success { get; set; }
    }
}
