using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Common.Utility
{
    /// <summary>
    /// Conversions between SAP's internal formats and the forms shown to users.
    /// </summary>
    public static class SAPHelper
    {
        /// <summary>An SAP date (YYYYMMDD, or YYYY-MM-DD); DateTime.MinValue when empty or not a date.</summary>
        public static DateTime SapDateValue(string sapDate)
        {
            DateTime date;
            string value = (sapDate ?? string.Empty).Trim().Replace("-", string.Empty);
            return DateTime.TryParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                ? date : DateTime.MinValue;
        }

        /// <summary>Drops the leading zeros SAP keeps on numeric keys (ALPHA output); other values are trimmed.</summary>
        public static string RemoveConversionExit(string value)
        {
            string trimmed = (value ?? string.Empty).Trim();
            if (trimmed.Length == 0 || !Regex.IsMatch(trimmed, "^[0-9]+$")) return trimmed;
            trimmed = trimmed.TrimStart('0');
            return trimmed.Length == 0 ? "0" : trimmed;
        }

        /// <summary>Pads a numeric key with leading zeros to its SAP length (ALPHA input); other values stay.</summary>
        public static string ApplyConversionExit(string value, int length)
        {
            string trimmed = (value ?? string.Empty).Trim();
            return Regex.IsMatch(trimmed, "^[0-9]+$") ? trimmed.PadLeft(length, '0') : trimmed;
        }
    }

    public class UtilityHelper
    {
        /// <summary>A value of the application's appSettings; throws when the key is missing.</summary>
        public static string GetAppSetting(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (value == null) throw new ConfigurationErrorsException("Application setting not found - " + key);
            return value;
        }

        /// <summary>The text cut into lines of at most the given length.</summary>
        public static string[] SplitByLength(string text, int length)
        {
            var lines = new List<string>();
            for (int i = 0; i < (text ?? string.Empty).Length; i += length)
                lines.Add(text.Substring(i, Math.Min(length, text.Length - i)));
            return lines.ToArray();
        }

        public bool ValidEmailAddress(string emailAddress)
        {
            return Regex.IsMatch(emailAddress ?? string.Empty, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
