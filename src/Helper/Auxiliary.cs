/*
 * Static helpers shared across the application. The class holds fixed tables for themes, languages
 * and order states, along with length limits and default values. It turns the theme and language
 * tables into Record and Language lists, and it checks input against length and range limits. It
 * also computes order day counts and prices, and the start and end dates of a year, quarter, month
 * or week. Finally, it shows modal messages and fills the status bar text from a Param.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using ValdaTia.Model;
using ValdaTia.WinView;

namespace ValdaTia.Helper
{
    public static class Auxiliary
    {
        #region Fields

        public static readonly string[] ThemeName =
        {
            "Do It Yourself",
            "Wild Nature",
            "Rural Work"
        };

        /// <summary>
        /// Each entry must be a two-letter code, one space, then the display name, because
        /// GetLanguage splits it by fixed positions.
        /// </summary>
        public static readonly string[] Languages =
		{
			"en English", 
			"cs Čeština",
            "da Dansk", 
			"de Deutsch",
            "el Ελληνικά", 
			"es Español", 
			"fr Français", 
			"hu Magyar", 
			"it Italiano",
            "nl Nederlands",
            "no Norsk",
            "pl Polski", 
			"pt Português", 
			"ru Русский", 
			"sk Slovenčina", 
			"sv Svenska", 
			"tr Türkçe",
        };

        public static readonly string[] OrderStates =
        {
            "Reserved",
            "Loaned",
            "Exceeded",
            "Get back",
            "Archived"
        }; 

        public static readonly string[] EconomyTypes =
        {
            "Order",
            "Event"
        };

        public static readonly byte MinAge = 16;
        public static readonly byte LenCode = 3;
        public static readonly byte LenDefault = 40;
        public static readonly byte LenCurrency = 5;
        public static readonly byte LenLanguage = 2;
        public static readonly byte LenShort = 8;
        public static readonly byte LenTitle = 40;
        public static readonly byte LenText = 120;
        /// <summary>
        /// Evaluates to 120 * 4 = 480.
        /// </summary>
        public static readonly int LenWrapText = LenText * 4;

        public static readonly string DefaultCategory = "";
        public static readonly string DefaultStore = "";
        public static readonly int DefaultPayment = 0;
        public static readonly int DefaultStatus = 0;
        public static readonly OrderEnum DefaultState = OrderEnum.All;

        #endregion


        #region Methods

        #region Data

        /// <summary>
        /// Ids start at 1, not 0, so "Wild Nature" gets Id 2.
        /// </summary>
        public static List<Record> ThemeList()
        {
            List<Record> list = new List<Record>();
            for (int i = 0; i < ThemeName.Length; i++)
                list.Add(new Record{ Id = i + 1, Title = ThemeName[i] });
            return list;
        }

        public static Language GetLanguage(int ix)
        {
            // Takes the first two characters as the code and everything after the third as the
            // name, so "cs Čeština" gives code "cs" and name "Čeština". An index outside the table
            // throws.
            return new Language(Languages[ix].Substring(0, 2), Languages[ix].Remove(0, 3));
        }

        public static List<Language> LanguageList()
        {
            List<Language> list = new List<Language>();
            for (int i = 0; i < Languages.Length; i++)
                list.Add(GetLanguage(i));
            return list;
        }

        /// <summary>
        /// Linear search with ordinal, case-sensitive comparison, so "EN" does not match "en". It
        /// returns -1 when nothing matches, and a null code throws on the Equals call.
        /// </summary>
        public static int IdxLanguage(string code)
        {
            for (int i = 0; i < Languages.Length; i++)
                if (code.Equals(GetLanguage(i).Code))
                    return i;
            return -1;
        }

        /// <summary>
        /// Returns null instead of throwing when the code is unknown.
        /// </summary>
        public static Language GetLanguage(string code)
        {
            int ix = IdxLanguage(code);
            if (ix == -1)
                return null;
            return GetLanguage(ix);
        }

        #endregion


        #region Errors

        /// <summary>
        /// True means invalid: null, empty, or longer than length. With length 3, "abc" passes and
        /// "abcd" fails.
        /// </summary>
        public static bool ErrorString(string str, int length)
        {
            return string.IsNullOrEmpty(str) || str.Length > length;
        }

        /// <summary>
        /// Both bounds are inclusive, so only values strictly outside min..max count as errors.
        /// </summary>
        public static bool ErrorInt(int i, int min, int max)
        {
            return i < min || i > max;
        }

        public static bool ErrorFloat(float f, float min, float max)
        {
            return f < min || f > max;
        }

        public static bool TryParseTime(string str, out DateTime dateTime)
        {
            // Only hour and minute patterns are accepted, so the date part of the result is the
            // current date. The result is true when parsing succeeds. Without AM/PM the hour runs
            // from 0 to 23, so "14:30" is accepted.
            string[] formats = { "hh\\:mm tt", "HH\\:mm", "h\\:mm tt", "H\\:mm" };
            return DateTime.TryParseExact(str, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);
        }

        #endregion


        #region Format

        /// <summary>
        /// Only exactly 1 takes the singular: (1, "day", "days") gives "1 day", while 0 and -1 give
        /// "0 days" and "-1 days".
        /// </summary>
        public static string SwitchWord(int n, string singular, string plural)
        {
            string prefix = "" + n + " ";
            return n == 1 ? prefix + singular : prefix + plural;
        }

        #endregion


        #region Order

        public static int CalculateDays(Order order)
        {
            // Only the date parts are compared, so Onset on the 3rd at 23:00 and Until on the 5th
            // at 01:00 give 2. The result is negative if Until is before Onset.
            return order.Until.Date.Subtract(order.Onset.Date).Days;
        }

        /// <summary>
        /// With withTP the total is reset to the list price, so Discount becomes 0. Without it the
        /// existing TotalPrice is kept. For example, ItemPrice 5 over 4 days gives OrderPrice 20,
        /// and a TotalPrice of 18 gives Discount 2.
        /// </summary>
        public static void CalculateOrder(Order order, bool withTP)
        {
            order.DayCount = CalculateDays(order);
            order.OrderPrice = order.ItemPrice * order.DayCount;
            if (withTP)
                order.TotalPrice = order.OrderPrice;
            order.Discount = order.OrderPrice - order.TotalPrice;
        }

        #endregion


        #region Date

        public static DateTime GetNextDay()
        {
            // Midnight at the start of tomorrow, local time.
            return DateTime.Today.Add(TimeSpan.FromDays(1));
        }

        public static DateTime[] FirstLastDateOfYear(DateTime dt)
        {
            int y = dt.Year;
            return new DateTime[]{ new DateTime(y, 1, 1), new DateTime(y, 12, 31) };
        }

        /// <summary>
        /// Returns the quarter's first and last days at midnight; a date in May gives April 1 and
        /// June 30.
        /// </summary>
        public static DateTime[] FirstLastDateOfQuarter(DateTime dt)
        {
            int y = dt.Year;
            DateTime[] d = new DateTime[2];
            if (dt.Month >= 1 && dt.Month <= 3)
            {
                d[0] = new DateTime(y, 1, 1); d[1] = new DateTime(y, 3, 31);
            }
            else if (dt.Month >= 4 && dt.Month <= 6)
            {
                d[0] = new DateTime(y, 4, 1); d[1] = new DateTime(y, 6, 30);
            }
            else if (dt.Month >= 7 && dt.Month <= 9)
            {
                d[0] = new DateTime(y, 7, 1); d[1] = new DateTime(y, 9, 30);
            }
            else if (dt.Month >= 10 && dt.Month <= 12)
            {
                d[0] = new DateTime(y, 10, 1); d[1] = new DateTime(y, 12, 31);
            }
            return d;
        }

        public static DateTime[] FirstLastDateOfMonth(DateTime dt)
        {
            int y = dt.Year; int m = dt.Month;
            return new DateTime[] { new DateTime(y, m, 1), new DateTime(y, m, DateTime.DaysInMonth(y, m)) };
        }

        /// <summary>
        /// The week start comes from the current thread culture. With Monday first, a Wednesday
        /// gives diff 3 - 1 = 2, so it steps back to Monday. A Sunday gives 0 - 1 = -1, wrapped to
        /// 6, so it also lands on the previous Monday.
        /// </summary>
        public static DateTime[] FirstLastDateOfWeek(DateTime dt)
        {
            DateTime[] d = new DateTime[2];
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            int diff = (int)dt.DayOfWeek - (int)ci.DateTimeFormat.FirstDayOfWeek;
            if (diff < 0) diff += 7;
            d[0] = dt.AddDays(-diff).Date;
            // The end is the start's date plus 6 days at midnight, not the end of that day.
            d[1] = d[0].AddDays(6);
            return d;
        }

#endregion


#region Window

        public static void ShowMessage(string caption, string message, DependencyObject window)
        {
            // The owner is the window containing the given element, so the dialog centers over it
            // and blocks it until closed.
            MessageWindow msgWindow = new MessageWindow
            {
                Caption = caption, Message = message,
                Owner = Window.GetWindow(window), WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            msgWindow.ShowDialog();
        }

        #endregion


        #region Param

        public static void SetStatusBar(Param param)
        {
            string text = string.Empty;
            // The customer segment is added only when a customer is selected.
            if (param.ActCustomer != null)
            {
                text += "Customer : " + param.ActCustomer.FirstName + " " + param.ActCustomer.LastName + "  *  ";
            }
            // The date uses the current culture's short date pattern.
            param.StatusBarTB.Text = "" + text + "Print language : " + param.Language.Name + "  *  Date : " + DateTime.Today.ToString("d");
        }

#endregion

#endregion
    }
}
