/*
 * Extends EntityNameSummary with strings for the VAT number, the business registration number and
 * the registered address.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stores;

public class LegalEntitySummary : EntityNameSummary
{
    public string VatRegistrationNumber { get; set; }
    public string BusinessRegistrationNumber { get; set; }
    public string RegisteredAddress { get; set; }
}
