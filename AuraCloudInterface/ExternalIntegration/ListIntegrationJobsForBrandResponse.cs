/*
 * Wraps a brand's integration job summaries; Jobs may be null as well as empty.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.ExternalIntegration
{
    public class ListIntegrationJobsForBrandResponse
    {
        public IEnumerable<BrandIntegrationJobSummary>? Jobs { get; set; }
    }
}
