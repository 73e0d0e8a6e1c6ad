/*
 * Marks an entity that exposes a settable string Name.
 */
namespace Aura.Common.Interfaces;

public interface IName
{
    string Name { get; set; }
}
