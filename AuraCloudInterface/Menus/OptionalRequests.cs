/*
 * Request and response shapes for reading and setting optional items for a store.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Menus;

public class GetOptionalItemsResponse
{
	public IList<OptionalItemForStore> OptionalItems { get; set; }
}

public class SetOptionalItemsForStoreRequest
{
	/// <summary>
	/// Each integer key maps to one flag, and a dictionary cannot hold a key twice.
	/// </summary>
	public Dictionary<int, bool> Items { get; set; }
}

public class SetOptionalItemsForStoreResponse
{
}
