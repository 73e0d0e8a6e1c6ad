/*
 * Days numbered 0 (Sunday) to 6 (Saturday), then PublicHoliday 7 and EveryDay 8.
 */
namespace IntegrationInterface.Constants;

public enum DayOfWeek
{
    Sunday,
    Monday,
    Tuesday,
    Wednesday,
    Thursday,
    Friday,
    Saturday,
    PublicHoliday,
    EveryDay
}
