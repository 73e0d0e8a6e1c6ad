/*
 * Plain data shapes for creating, listing and updating a discount, with no logic of their own. The
 * update request has the create request's fields except Code and IsCreatedOnDemand, so an update
 * cannot carry either. Creation answers with only the new integer id, and an update answers with
 * an empty body.
 */
using System.ComponentModel.DataAnnotations;
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Menus;

public class CreateDiscountRequest
{
    public string Code { get; set; }
    public string Name { get; set; }
    public decimal Amount { get; set; }

    public string Reference { get; set; }
    public bool IsFixed { get; set; }
    public bool IsPercentage { get; set; }
    public bool IsPriceOverride { get; set; }
    public bool IsActive { get; set; }
    public bool OnlyApplyToBaseItem { get; set; }
    public bool IsCreatedOnDemand { get; set; }
}

public class CreateDiscountResponse
{
    public int CreatedDiscountId { get; set; }
}

/// <summary>
/// Adds the discount's Code to the shared summary fields that EntitySummary supplies.
/// </summary>
public class DiscountSummary : EntitySummary
{
    public string Code { get; set; }
}

public class UpdateDiscountRequest
{
    public string Name { get; set; }
    public decimal Amount { get; set; }

    public string Reference { get; set; }
    public bool IsFixed { get; set; }
    public bool IsPercentage { get; set; }
    public bool IsPriceOverride { get; set; }
    public bool IsActive { get; set; }
    public bool OnlyApplyToBaseItem { get; set; }
}

/// <summary>
/// Has no members, so a successful update returns no data.
/// </summary>
public class UpdateDiscountResponse
{

}
