using System;

namespace OutlookAddIn
{
    /// <summary>
    /// A time as the CRM server gives it (UTC, whatever its Kind), seen in a time zone.
    /// </summary>
    public struct DateTimeWithZone
    {
        private readonly DateTime utcDateTime;
        private readonly TimeZoneInfo timeZone;

        public DateTimeWithZone(DateTime dateTime, TimeZoneInfo timeZone)
        {
            this.utcDateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            this.timeZone = timeZone;
        }

        /// <summary>
        /// The time in the zone.
        /// </summary>
        public DateTime LocalTime
        {
            get { return TimeZoneInfo.ConvertTimeFromUtc(utcDateTime, timeZone); }
        }
    }
}
