/*
 * Exposes a get-only but still mutable list of integer LoginPermissionIds.
 */
using System.Collections.Generic;

namespace Aura.Common.Interfaces;

public interface ILoginPermissionIds
{
    IList<int> LoginPermissionIds { get; }
}
