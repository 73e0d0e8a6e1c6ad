using AuraCloudInterface.Constants;

namespace AuraCloudInterface.Attributes;

/// <summary>
/// Names the kinds of user a permission applies to; read by StakeholderExtensions.GetStakeholders.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class StakeholderAttribute : Attribute
{
    public StakeholderAttribute(params Stakeholder[] stakeholders)
    {
        Stakeholders = stakeholders;
    }

    public ICollection<Stakeholder> Stakeholders { get; }
}
