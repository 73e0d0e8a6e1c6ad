/*
 * Marks an entity that exposes a settable integer Id.
 */
namespace Aura.Common.Interfaces;

public interface IId
{
    int Id { get; set; }
}
