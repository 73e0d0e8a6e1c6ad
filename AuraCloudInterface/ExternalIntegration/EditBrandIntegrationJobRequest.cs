/*
 * Updates a brand integration job's frequency, start time, configuration and enabled flag; unlike
 * the add request, it carries no integration type.
 */
using AuraCloudInterface.Constants;
using System;
using System.Collections.Generic;

namespace AuraCloudInterface.ExternalIntegration
{
    public class EditBrandIntegrationJobRequest
    {
        public Frequencies Frequency { get; set; }
        public DateTime? StartTime { get; set; }
        public Dictionary<string, string>? Configuration { get; set; }
        public bool IsEnabled { get; set; }
    }
}
