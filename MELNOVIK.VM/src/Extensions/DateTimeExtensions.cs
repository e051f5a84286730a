/*
 * Extension methods that turn DateTime values into calendar anchors and readable English text.
 * StartOfWeek does pure date arithmetic. ToFriendlyString and ToRelativeString first convert the
 * value to local time, then compare it with the machine's current date or time. ToFriendlyString
 * works in whole calendar days, while ToRelativeString measures the elapsed span and picks a unit
 * from seconds up to days.
 */
using System;

namespace MELNOVIK.Extensions
{
 public static class DateTimeExtensions
 {
  public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
  {
   // Adding 7 before the modulo keeps the result in 0..6, since the DayOfWeek difference can be as
   // low as -6. For a Wednesday (3) with a Monday (1) start, diff = (7+2)%7 = 2. For a Sunday (0)
   // it is (7-1)%7 = 6, which goes back to the previous Monday.
   int diff = (7 + (dt.DayOfWeek - startOfWeek)) % 7;
   // Date drops the time of day, so the result is midnight of the week's first day.
   return dt.AddDays(-1 * diff).Date;
  }

  public static string ToFriendlyString(this DateTime @this)
  {
   // All later comparisons use this local value, so the result depends on the value's Kind and on
   // the device's time zone.
   var localized = @this.ToLocalTime();
   if(localized.Date == DateTime.Today)
    return $"at {localized:h:mm tt}";
   // Future dates: tomorrow, then weekday only within 7 days, then weekday and month-day within a
   // year, and otherwise the full date-time pattern.
   if(localized.Date > DateTime.Today)
   {
    if(localized.Date == DateTime.Today.AddDays(1))
     return $"tomorrow at {localized:h:mm tt}";
    else if(localized.Date < DateTime.Today.AddDays(7))
     return $"{localized:dddd} at {localized:h:mm tt}";
    else if(localized.Date < DateTime.Today.AddYears(1))
     return $"{localized:dddd}, {localized:M} at {localized:h:mm tt}";
    else
     return $"{localized:f}";
   }
   else
   {
    // Past dates mirror the future branch. Anything before yesterday but within the last 7 days
    // shows only the weekday name.
    if(localized.Date == DateTime.Today.AddDays(-1))
     return $"yesterday at {localized:h:mm tt}";
    else if(localized.Date > DateTime.Today.AddDays(-7))
     return $"{localized:dddd} at {localized:h:mm tt}";
    else if(localized.Date > DateTime.Today.AddYears(-1))
     return $"{localized:dddd}, {localized:M} at {localized:h:mm tt}";
    else
     return $"{localized:f}";
   }
  }

  public static string ToRelativeString(this DateTime dt)
  {
   var localized = dt.ToLocalTime();
   // A positive span means the value is in the past. A negative span is flipped below and marked
   // as future, so one set of thresholds serves both directions.
   var span    = DateTime.Now - localized;
   bool inFuture = false;

   if(span.TotalSeconds < 0)
   {
    span   = -span;
    inFuture = true;
   }

   var seconds = span.TotalSeconds;
   string baseFmt;

   if(seconds < .9)
    return "Now";
   else
   {
    baseFmt = inFuture ? "In {0} {1}" : "{0} {1} ago";
    if(seconds < 55)
    {
     // span.Seconds is the seconds component, not the total. Math.Max turns 0.95 s, whose
     // component is 0, into "1 second".
     var tsSeconds = Math.Max(1, span.Seconds);
     return string.Format(baseFmt, tsSeconds, (tsSeconds == 1) ? "second" : "seconds");
    }
    // 3300 s is 55 minutes. From 55 to 60 minutes span.Hours is 0, so the next branch clamps it:
    // 3400 s gives "1 hour".
    if(seconds < 3300)
    {
     var tsMinutes = Math.Max(1, span.Minutes);
     return string.Format(baseFmt, tsMinutes, (tsMinutes == 1) ? "minute" : "minutes");
    }
    if(seconds < 86400)
    {
     var tsHours = Math.Max(1, span.Hours);
     return string.Format(baseFmt, tsHours, (tsHours == 1) ? "hour" : "hours");
    }
    // 1 to 2 days gives Yesterday or Tomorrow, and 2 to 3 days gives "2 days". Older or later
    // dates show the month and day, plus the year if it is not the current year.
    if(seconds >= 86400 && seconds < 172800)
     baseFmt = inFuture ? "Tomorrow" : "Yesterday";
    else if(seconds >= 172800 && seconds < 259200)
     baseFmt = string.Format(baseFmt, 2, "days");
    else if(localized.Year == DateTime.Now.Year)
     baseFmt = localized.ToString("MMM d");
    else
     baseFmt = localized.ToString("MMM d, yyyy");
   }
   // Only the day-level branches reach here, so each of them gets the local time appended.
   return $"{baseFmt} at {localized:h:mmt}";
  }

 }
}
