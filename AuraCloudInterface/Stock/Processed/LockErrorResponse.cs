/*
 * Pairs an error code with a readable message in a value record.
 */
namespace AuraCloudInterface.Stock.Processed
{
	public record LockErrorResponse(string Code, string Message);
}
