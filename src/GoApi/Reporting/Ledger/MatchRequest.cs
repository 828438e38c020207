using System.Collections.Generic;

namespace GoApi.Reporting.Ledger
{
    public class MatchRequest
    {
        /// <summary>
        /// The ids of the ledger entries to match or unmatch
        /// </summary>
        public List<long> EntryIds { get; set; } = new List<long>();
    }
}
