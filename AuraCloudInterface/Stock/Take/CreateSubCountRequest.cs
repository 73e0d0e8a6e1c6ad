/*
 * Request that names a new sub-count; model validation requires a name of at most 255 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Stock.Take;

public class CreateSubCountRequest
{
    [Required]
    [StringLength(255)]
    public string Name { get; set; }
}
