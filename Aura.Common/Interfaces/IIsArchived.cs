/*
 * Marks an entity that exposes a settable IsArchived flag.
 */
namespace Aura.Common.Interfaces;

public interface IIsArchived
{
    bool IsArchived { get; set; }
}
