/*
 * Pins down three Aura.Common.Extensions helpers: a date's validity relative to now, ThrowTest's
 * null check on a selected value, and FromCsv's handling of quoted fields.
 */
using Aura.Common.Extensions;

namespace Aura.Tests.Libraries;

public class CommonExtensionsTests
{
    private record Customer(string Name);

    [Fact]
    public void FutureDateIsValidAndPastDateIsNot()
    {
        // A day either side of now keeps both checks clear of clock movement during the test.
        Assert.True(DateTime.UtcNow.AddDays(1).IsFutureDateValid());
        Assert.False(DateTime.UtcNow.AddDays(-1).IsFutureDateValid());
    }

    [Fact]
    public void ThrowTestThrowsWhenTheSelectedValueIsNull()
    {
        Assert.Throws<ArgumentNullException>(() => new Customer(null).ThrowTest(c => c.Name, "no name"));
        var customer = new Customer("Ann");
        Assert.Same(customer, customer.ThrowTest(c => c.Name, "no name"));
    }

    [Fact]
    public void FromCsvDropsTheQuotesOfALastQuotedField()
    {
        // A comma inside quotes stays inside its field, and the quotes are removed from a quoted
        // field in the middle and from one at the end.
        Assert.Equal(["a", "b,c", "d"], "a,\"b,c\",\"d\"".FromCsv());
        Assert.Equal(["a"], "\"a\"".FromCsv());
    }
}
