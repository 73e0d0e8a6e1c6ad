using System.Text;
using AuraCloudInterface.Args.Base;

namespace AuraCloudInterface.Stock.ItemDiscard;

/// <summary>
/// Both date bounds are part of the record's value, so they appear in ToString, equality and the
/// hash.
/// </summary>
public record StockItemDiscardListArgs : BaseListArgs 
{
    public DateTime? FromDateTime { get; set; }

    public DateTime? ToDateTime { get; set; }
    
    /// <summary>
    /// Appends the properties of BaseListArgs + StockItemDiscardListArgs to a string.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("StockItemDiscardListArgs");
        builder.Append(" { ");
        // PrintMembers returns true after writing members, so a space separates them from the
        // closing brace.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends the properties of BaseListArgs + StockItemDiscardListArgs to a StringBuilder.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The base returns true when it wrote members; only then is a comma needed before
        // FromDateTime.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("FromDateTime = ");
        // A null bound prints as empty text after the equals sign.
        builder.Append(FromDateTime.ToString());
        builder.Append(", ToDateTime = ");
        builder.Append(ToDateTime.ToString());
        return true;
    }

    /// <summary>
    /// Generates a hash code using the properties of BaseListArgs + StockItemDiscardListArgs.
    /// </summary>
    public override int GetHashCode()
    {
        return (base.GetHashCode() * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(FromDateTime)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(ToDateTime);
    }

    /// <inheritdoc/>
    public virtual bool Equals(StockItemDiscardListArgs? other)
    {
        // Both bounds must match, and two null bounds count as equal.
        return ((object)this == other) || (base.Equals(other) && EqualityComparer<DateTime?>.Default.Equals(FromDateTime, other!.FromDateTime) && EqualityComparer<DateTime?>.Default.Equals(ToDateTime, other.ToDateTime));
    }
}
