/*
 * Creates a brand integration for one partner, with an optional string key-value configuration
 * that may be null.
 */
using AuraCloudInterface.Constants;
using System.Collections.Generic;

namespace AuraCloudInterface.ExternalIntegration
{
    public class CreateIntegrationForBrandRequest
    {
        public IntegrationPartners Partner { get; set; }
        public Dictionary<string, string>? Configuration { get; set; }
    }
}
