/*
 * Legal entity request that adds three optional registration and address fields to NameRequest;
 * each may be left null.
 */
#pragma warning disable 1591
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.LegalEntities;

public class LegalEntityRequest : NameRequest
{
    public string? VatRegistrationNumber { get; set; }
    public string? BusinessRegistrationNumber { get; set; }
    public string? RegisteredAddress { get; set; }
}

#pragma warning restore 1591
