/*
 * Carries the integration type, run frequency, optional start time and optional string key-value
 * configuration for a new brand integration job.
 */
using AuraCloudInterface.Constants;
using System;
using System.Collections.Generic;

namespace AuraCloudInterface.ExternalIntegration
{
    public class AddBrandIntegrationJobRequest
    {
        public IntegrationTypes Type { get; set; }
        public Frequencies Frequency { get; set; }
        public DateTime? StartTime { get; set; }
        public Dictionary<string, string>? Configuration { get; set; }
    }
}
