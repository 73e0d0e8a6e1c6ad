/*
 * Request body that carries only the date and time for a new stock take.
 */
using Aura.Common.Enums;
using Aura.Common.Models;

namespace AuraCloudInterface.Stock.Take;

public class CreateStockTakeRequest
{
    public DateTime DateTime { get; set; }
}
