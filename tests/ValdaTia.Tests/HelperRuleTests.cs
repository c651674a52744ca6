/*
 * Pins the rules of the Auxiliary helpers and two model calculations: date ranges for year,
 * quarter, month and week, language lookup, time-of-day parsing, order pricing, offer step
 * averaging and the enrollment registration number. Each fact builds its own inputs and none
 * touches the database. Only the week check changes the thread culture, and it restores the
 * culture in a finally block.
 */
using System;
using System.Globalization;
using System.Threading;
using ValdaTia.Helper;
using ValdaTia.Model;
using Xunit;

namespace ValdaTia.Tests
{
    public class HelperRuleTests
    {
        [Fact]
        public void DateRanges_CoverTheWholeYearQuarterMonthAndWeek()
        {
            // 2024 is a leap year, so the February range must end on the 29th. Each range comes
            // back as a two-element array [first, last], compared element by element.
            var day = new DateTime(2024, 2, 15);
            Assert.Equal(new[] { new DateTime(2024, 1, 1), new DateTime(2024, 12, 31) }, Auxiliary.FirstLastDateOfYear(day));
            Assert.Equal(new[] { new DateTime(2024, 1, 1), new DateTime(2024, 3, 31) }, Auxiliary.FirstLastDateOfQuarter(day));
            // 3 November falls in the fourth quarter, so the range runs 1 October to 31 December.
            Assert.Equal(new[] { new DateTime(2024, 10, 1), new DateTime(2024, 12, 31) }, Auxiliary.FirstLastDateOfQuarter(new DateTime(2024, 11, 3)));
            Assert.Equal(new[] { new DateTime(2024, 2, 1), new DateTime(2024, 2, 29) }, Auxiliary.FirstLastDateOfMonth(day));

            // The culture is saved so the finally block can put it back even when an assert
            // throws, keeping later tests on the original culture.
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Sunday 18 February 2024: its week starts on Monday in Germany, on Sunday in the US.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // Under de-DE the week runs from Monday 12 to Sunday 18, so the Sunday is the last
                // day.
                Assert.Equal(new[] { new DateTime(2024, 2, 12), new DateTime(2024, 2, 18) }, Auxiliary.FirstLastDateOfWeek(new DateTime(2024, 2, 18)));
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // Under en-US the same Sunday opens the week, which ends on Saturday 24.
                Assert.Equal(new[] { new DateTime(2024, 2, 18), new DateTime(2024, 2, 24) }, Auxiliary.FirstLastDateOfWeek(new DateTime(2024, 2, 18)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void LanguageLookup_FindsListedCodesOnly()
        {
            Language german = Auxiliary.GetLanguage("de");
            Assert.Equal("Deutsch", german.Name);
            // The test fixes "de" at index 3, so a change to that result fails here.
            Assert.Equal(3, Auxiliary.IdxLanguage("de"));
            // An unlisted code yields null and does not throw.
            Assert.Null(Auxiliary.GetLanguage("xx"));
            // LanguageList must give exactly one entry per element of Languages.
            Assert.Equal(Auxiliary.Languages.Length, Auxiliary.LanguageList().Count);
        }

        [Fact]
        public void TryParseTime_AcceptsTimesOfDayOnly()
        {
            DateTime time;
            // Only TimeOfDay is checked, so the date part of the parsed value does not matter.
            Assert.True(Auxiliary.TryParseTime("14:30", out time));
            Assert.Equal(new TimeSpan(14, 30, 0), time.TimeOfDay);
            // A single-digit hour is accepted.
            Assert.True(Auxiliary.TryParseTime("9:05", out time));
            Assert.Equal(new TimeSpan(9, 5, 0), time.TimeOfDay);
            // A 12-hour value with PM is read as 14:30.
            Assert.True(Auxiliary.TryParseTime("02:30 PM", out time));
            Assert.Equal(new TimeSpan(14, 30, 0), time.TimeOfDay);
            // An hour out of range and a value that is a date rather than a time are both
            // rejected.
            Assert.False(Auxiliary.TryParseTime("25:00", out time));
            Assert.False(Auxiliary.TryParseTime("2026-01-01", out time));
        }

        [Fact]
        public void CalculateOrder_CountsWholeDaysAndKeepsTheTotalUnlessAsked()
        {
            // 18:00 on the 10th to 09:00 on the 13th is only 2 days 15 hours, yet DayCount must be
            // 3. OrderPrice is then 3 × 10 = 30. With false, TotalPrice stays at 25 and Discount
            // becomes 30 − 25 = 5.
            var order = new Order { ItemPrice = 10f, TotalPrice = 25f, Onset = new DateTime(2026, 6, 10, 18, 0, 0), Until = new DateTime(2026, 6, 13, 9, 0, 0) };
            Auxiliary.CalculateOrder(order, false);
            Assert.Equal(3, order.DayCount);
            Assert.Equal(30f, order.OrderPrice);
            Assert.Equal(25f, order.TotalPrice);
            Assert.Equal(5f, order.Discount);

            // With true, TotalPrice is reset to OrderPrice, so the discount drops to 0.
            Auxiliary.CalculateOrder(order, true);
            Assert.Equal(30f, order.TotalPrice);
            Assert.Equal(0f, order.Discount);
        }

        [Fact]
        public void CalcOffer_StopsAtTheLimitsFloor()
        {
            // Offer 10 % a day with a 15 % limit: 0.9, then 0.81 would pass the floor 0.85, so it
            // stays at 0.85.
            var calc = new CalcOffer(10f, 15f, 1);
            // The mean of the four day factors is 3.45 / 4 = 0.8625, compared to five decimal
            // places.
            Assert.Equal((0.9f + 0.85f + 0.85f + 0.85f) / 4, calc.CalcStep(4), 5);
        }

        [Fact]
        public void RegistrationNumber_PadsIdsToThreeDigits()
        {
            var enrollment = new Enrollment { DT = new DateTime(2026, 3, 10), IdEvent = 7, IdCustomer = 1234 };
            // Two-digit year, month, and event id 7 padded to "007". Customer id 1234 is already
            // wider than three digits and stays as is.
            Assert.Equal("26-03-007-1234", enrollment.RegistrationNumber);
        }
    }
}
