using System.Runtime.CompilerServices;
using System.Text;

namespace AuraCloudInterface.Stock.Grv;

/// <summary>
/// Positional parameters become init-only properties; System.Text.Json can bind them through the
/// primary constructor.
/// </summary>
public record UpdateGrvItemReceivedQuantityRequest(decimal ReceivedQuantity, string Notes)
{
    /// <summary>
    /// Appends all the properties of UpdateGrvItemReceivedQuantityRequest to a string.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("UpdateGrvItemReceivedQuantityRequest");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends all the properties of UpdateGrvItemReceivedQuantityRequest to a StringBuilder.
    /// </summary>
    protected virtual bool PrintMembers(StringBuilder builder)
    {
        // Fails with InsufficientExecutionStackException instead of overflowing when the stack is
        // nearly exhausted.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append("ReceivedQuantity = ");
        builder.Append(ReceivedQuantity.ToString());
        builder.Append(", Notes = ");
        // A null Notes adds nothing after the equals sign.
        builder.Append(Notes);
        return true;
    }

    /// <summary>
    /// Generates a hash code using the properties of UpdateGrvItemReceivedQuantityRequest.
    /// </summary>
    public override int GetHashCode()
    {
        return (EqualityComparer<Type>.Default.GetHashCode(EqualityContract) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(ReceivedQuantity)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Notes);
    }

    /// <inheritdoc/>
    public virtual bool Equals(UpdateGrvItemReceivedQuantityRequest? other)
    {
        if ((object)this == other)
            return true;
        // Matching values are not enough: the runtime types must also match.
        return other is not null && EqualityContract == other.EqualityContract && EqualityComparer<decimal>.Default.Equals(ReceivedQuantity, other.ReceivedQuantity) && EqualityComparer<string?>.Default.Equals(Notes, other.Notes);
    }

    /// <inheritdoc/>
    protected UpdateGrvItemReceivedQuantityRequest(UpdateGrvItemReceivedQuantityRequest original)
    {
        // Used by with expressions to copy both values.
        ReceivedQuantity = original.ReceivedQuantity;
        Notes = original.Notes;
    }

    /// <summary>
    /// Deconstructs a UpdateGrvItemReceivedQuantityRequest instance with out parameters.
    /// </summary>
    public void Deconstruct(out decimal ReceivedQuantity, out string Notes)
    {
        // Allows var (quantity, notes) = request; values come out in parameter order.
        ReceivedQuantity = this.ReceivedQuantity;
        Notes = this.Notes;
    }
}
