/*
 * Marks an entity that exposes a settable integer LoginId.
 */
namespace Aura.Common.Interfaces;

public interface ILoginId
{
    int LoginId { get; set; }
}
