/*
 * Marks an entity that carries a string key and its string value.
 */
namespace Aura.Common.Interfaces;

public interface IDataKeyValue
{
    string DataKey { get; set; }
    string DataValue { get; set; }
}
