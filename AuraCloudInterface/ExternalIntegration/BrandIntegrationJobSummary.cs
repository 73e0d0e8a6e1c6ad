/*
 * Describes one brand integration job in a listing: its id, enabled flag, integration type,
 * frequency, and nullable start and last-run times.
 */
using AuraCloudInterface.Constants;
using System;

namespace AuraCloudInterface.ExternalIntegration
{
    public class BrandIntegrationJobSummary
    {
        public int Id { get; set; }
        public bool IsEnabled { get; set; }
        public IntegrationTypes Type { get; set; }
        public Frequencies Frequency { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? LastRun { get; set; }
    }
}
