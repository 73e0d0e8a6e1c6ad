/*
 * A NameRequest with three contact strings, which the debugger displays by its ContactPerson
 * value.
 */
using AuraCloudInterface.Base;
using System.Diagnostics;

namespace AuraCloudInterface.Stores;

[DebuggerDisplay("ContactPerson: {ContactPerson}")]
public class SetStoreGroupRequest : NameRequest
{
    public string ContactPerson { get; set; }

    public string ContactEmail { get; set; }

    public string ContactPhone { get; set; }
}
