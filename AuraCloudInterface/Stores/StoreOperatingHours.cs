/*
 * Holds one weekday's opening and closing times for a store, keeping each time of day as a
 * DateTime.
 */
using DayOfWeek = IntegrationInterface.Constants.DayOfWeek;

namespace AuraCloudInterface.Stores;

public class StoreOperatingHours
{
    public int Id { get; set; }

    public DayOfWeek DayOfWeek { get; set; }

    public DateTime StoreOpeningTime { get; set; }

    public DateTime? StoreClosingTime { get; set; }
    
    public StoreOperatingHours()
    {
    }

    public StoreOperatingHours(
        int id,
        DayOfWeek dayOfWeek,
        TimeOnly storeOpeningTime,
        TimeOnly? storeClosingTime)
    {
        Id = id;
        DayOfWeek = dayOfWeek;
        // Adds the time of day to DateTime.MinValue, so 09:30 becomes 09:30 on that date and only
        // the time part carries meaning.
        StoreOpeningTime = DateTime.MinValue + storeOpeningTime.ToTimeSpan();

        // A null closing time leaves StoreClosingTime null.
        if (storeClosingTime.HasValue)
        {
            StoreClosingTime = DateTime.MinValue + storeClosingTime.Value.ToTimeSpan();
        }
    }
}
