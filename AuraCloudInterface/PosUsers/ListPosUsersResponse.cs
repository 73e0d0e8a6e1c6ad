/*
 * List of PosUserSummary items through the shared ListResponse base type.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.PosUsers;

public class ListPosUsersResponse : ListResponse<PosUserSummary>
{
}
