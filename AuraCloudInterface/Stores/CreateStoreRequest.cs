/*
 * Adds no members, so it has exactly the properties it inherits from StoreBase.
 */
namespace AuraCloudInterface.Stores;

public class CreateStoreRequest : StoreBase;
