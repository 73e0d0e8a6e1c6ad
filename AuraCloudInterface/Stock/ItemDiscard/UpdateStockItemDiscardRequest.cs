using System.Runtime.CompilerServices;
using System.Text;
using AuraCloudInterface.Attributes;

namespace AuraCloudInterface.Stock.ItemDiscard;

public record UpdateStockItemDiscardRequest
{
    /// <summary>
    /// The time at which the item was discarded or wasted. MUST be a valid DateTime. MUST not be a future date.
    /// </summary>
    [NoFutureDate]
    public DateTime Timestamp { get; set; }

    /// <summary>
    /// The quantity of the item that is in it's prepared state.
    /// </summary>
    public decimal PreppedQuantity { get; set; }

    /// <summary>
    /// The quantity of the item that is in it's bulk state.
    /// </summary>
    public decimal BulkQuantity { get; set; }

    /// <summary>
    /// Notes/justification/reasons for discarding the item.
    /// </summary>
    public string? Notes { get; set; }
    
    /// <summary>
    /// Appends all the properties of UpdateStockItemDiscardRequest to a string.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("UpdateStockItemDiscardRequest");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends all the properties of UpdateStockItemDiscardRequest to a StringBuilder.
    /// </summary>
    protected virtual bool PrintMembers(StringBuilder builder)
    {
        // Throws InsufficientExecutionStackException when the stack is nearly exhausted, rather
        // than overflowing during deeply nested printing.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append("Timestamp = ");
        // Timestamp and quantities format with the current culture, so the text varies between
        // machines.
        builder.Append(Timestamp.ToString());
        builder.Append(", PreppedQuantity = ");
        builder.Append(PreppedQuantity.ToString());
        builder.Append(", BulkQuantity = ");
        builder.Append(BulkQuantity.ToString());
        builder.Append(", Notes = ");
        // A null Notes adds nothing.
        builder.Append(Notes);
        return true;
    }

    /// <summary>
    /// Generates a hash code using the properties of UpdateStockItemDiscardRequest.
    /// </summary>
    public override int GetHashCode()
    {
        return (((EqualityComparer<Type>.Default.GetHashCode(EqualityContract) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(Timestamp)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(PreppedQuantity)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(BulkQuantity)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Notes);
    }

    /// <inheritdoc/>
    public virtual bool Equals(UpdateStockItemDiscardRequest? other)
    {
        if ((object)this == other)
            return true;
        // EqualityContract is the runtime type, so a derived record instance never equals a base
        // instance with the same values.
        return other is not null && EqualityContract == other.EqualityContract && EqualityComparer<DateTime>.Default.Equals(Timestamp, other.Timestamp) && EqualityComparer<decimal>.Default.Equals(PreppedQuantity, other.PreppedQuantity) && EqualityComparer<decimal>.Default.Equals(BulkQuantity, other.BulkQuantity) && EqualityComparer<string?>.Default.Equals(Notes, other.Notes);
    }

    /// <inheritdoc/>
    protected UpdateStockItemDiscardRequest(UpdateStockItemDiscardRequest original)
    {
        // Used by with expressions; each property is copied and the Notes string reference is
        // shared.
        Timestamp = original.Timestamp;
        PreppedQuantity = original.PreppedQuantity;
        BulkQuantity = original.BulkQuantity;
        Notes = original.Notes;
    }

    /// <summary>
    /// Declaring the copy constructor removes the implicit parameterless one; this keeps object
    /// initializers and deserialization working.
    /// </summary>
    public UpdateStockItemDiscardRequest()
    {
    }
}
