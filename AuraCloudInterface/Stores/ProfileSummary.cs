/*
 * Extends EntityNameSummary with a nullable integer id that may be absent.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stores;

public class ProfileSummary : EntityNameSummary
{
    public int? AesProfileId { get; set; }
}
