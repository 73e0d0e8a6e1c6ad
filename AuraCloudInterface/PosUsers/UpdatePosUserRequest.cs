/*
 * Same fields as AddPosUserRequest plus an enabled flag.
 */
namespace AuraCloudInterface.PosUsers;

public class UpdatePosUserRequest : AddPosUserRequest
{
    public bool IsEnabled { get; set; }
}
