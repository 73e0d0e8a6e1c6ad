using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Stock.Lists;

/// <summary>
/// All the properties required to create a new list.
/// </summary>
public class CreateStockListRequest
{

    /// <summary>
    /// Human readable name for this list.
    /// </summary>
    [Required(ErrorMessage = "Name is required")]
    [StringLength(50, ErrorMessage = "Name cannot exceed 50 characters")]
    public string Name { get; set; } = null!;

    /// <summary>
    /// Identifier of the Frequency this list uses.
    /// </summary>
    [Range(1, int.MaxValue, ErrorMessage =  "When specified, FrequencyId must be greater than 0")]
    public int? FrequencyId { get; set; }

    /// <summary>
    /// Identifier of the Frequency Value this list uses.
    /// </summary>
    [Range(1, int.MaxValue, ErrorMessage = "When specified, FrequencyValueId must be greater than 0")]
    public int? FrequencyValueId { get; set; }
}
