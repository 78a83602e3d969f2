using System;
using System.Linq;
using SYTEVIO.ApiModels;

namespace MobileTMS
{
    public static class APIHelper
    {
        /// <summary>
        /// The first day after the date on which any of the schedules has a ride; there are no rides on Sunday.
        /// Without any scheduled day the date itself is returned.
        /// </summary>
        public static DateTime GetNextDayAppearance(ApiDayOfWeek[] days, DateTime date)
        {
            for (int i = 1; i <= 7; i++)
            {
                DateTime next = date.AddDays(i);
                if (days.Any(day => Scheduled(day, next.DayOfWeek)))
                    return next;
            }
            return date;
        }

        private static bool Scheduled(ApiDayOfWeek day, DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday: return day.Monday;
                case DayOfWeek.Tuesday: return day.Tuesday;
                case DayOfWeek.Wednesday: return day.Wednesday;
                case DayOfWeek.Thursday: return day.Thursday;
                case DayOfWeek.Friday: return day.Friday;
                case DayOfWeek.Saturday: return day.Saturday;
                default: return false;
            }
        }
    }
}
