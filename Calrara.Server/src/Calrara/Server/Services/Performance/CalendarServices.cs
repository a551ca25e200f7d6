namespace Calrara.Server.Services.Performance
{
    /// <summary>
    /// Calendar day types used by the profiler (NewProfiler.ComputeDayTypeId): DayOfWeek + 1, and
    /// 8 for a holiday. Kept here rather than in a Services.Environment namespace, which would hide
    /// System.Environment from every file in Calrara.Server.Services.
    /// </summary>
    public static class CalendarServices
    {
        public enum DaysOfWeek
        {
            SUNDAY = 1,
            MONDAY = 2,
            TUESDAY = 3,
            WEDNESDAY = 4,
            THURSDAY = 5,
            FRIDAY = 6,
            SATURDAY = 7,
            HOLIDAY = 8
        }
    }
}
