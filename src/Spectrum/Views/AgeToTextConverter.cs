/*
 * Turns a network record into a coarse relative-age label for a binding. It reads the Days, Hours
 * and Minutes of the record's Timestamp in that order, so the first unit that is at least one
 * decides the wording. Conversion is one-way, and any failure is logged and produces an empty
 * string.
 */
using System;
using System.Windows.Data;

namespace Spectrum.Views
{
	public sealed class AgeToTextConverter : IValueConverter
	{
		public AgeToTextConverter() { }

		/// <summary>
		/// Tag passed with every exception this converter logs.
		/// </summary>
		private static string logTag = "zyi";

		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
				// A null or non-matching value leaves network null, so the first member access
				// throws, is caught below, and the binding gets an empty string.
				var network = value as WinFi.WiFi_Model;
				// Thresholds run from largest to smallest and the first match wins, so 200 days
				// skips the 365 test and returns the six-months label.
				if (network.Timestamp.Days >= 1)
				{
					if (network.Timestamp.Days >= 365)
					{
						return "One year ago";
					}
					if (network.Timestamp.Days >= 180)
					{
						return "Six months ago";
					}
					if (network.Timestamp.Days >= 150)
					{
						return "Five months ago";
					}
					if (network.Timestamp.Days >= 120)
					{
						return "Four months ago";
					}
					if (network.Timestamp.Days >= 90)
					{
						return "Three months ago";
					}
					if (network.Timestamp.Days >= 60)
					{
						return "Two months ago";
					}
					if (network.Timestamp.Days >= 30)
					{
						return "One month ago";
					}
					if (network.Timestamp.Days >= 14)
					{
						return "Two weeks ago";
					}
					if (network.Timestamp.Days >= 7)
					{
						return "One week ago";
					}
					// From here Days is between 1 and 6, so exact comparisons cover every case,
					// and a Days of 1 falls through to the one-day label.
					if (network.Timestamp.Days == 6)
					{
						return "Six days ago";
					}
					if (network.Timestamp.Days == 5)
					{
						return "Five days ago";
					}
					if (network.Timestamp.Days == 4)
					{
						return "Four days ago";
					}
					if (network.Timestamp.Days == 3)
					{
						return "Three days ago";
					}
					if (network.Timestamp.Days == 2)
					{
						return "Two days ago";
					}
					return "One day ago";
				}
				else if (network.Timestamp.Hours >= 1)
				{
					// Reached only when Days is below one. For example, 13 hours returns the
					// 12-hour label, while 3 hours matches the exact test for 3.
					if (network.Timestamp.Hours >= 12)
					{
						return "More than 12 hours ago";
					}
					if (network.Timestamp.Hours >= 5)
					{
						return "More than 5 hours ago";
					}
					if (network.Timestamp.Hours == 4)
					{
						return "More than 4 hours ago";
					}
					if (network.Timestamp.Hours == 3)
					{
						return "More than 3 hours ago";
					}
					if (network.Timestamp.Hours == 2)
					{
						return "More than 2 hours ago";
					}
					if (network.Timestamp.Hours == 1)
					{
						return "More than 1 hour ago";
					}
				}
				else if (network.Timestamp.Minutes >= 1)
				{
					if (network.Timestamp.Minutes >= 45)
					{
						return "More than 45 minutes ago";
					}
					if (network.Timestamp.Minutes >= 30)
					{
						return "More than 30 minutes ago";
					}
					if (network.Timestamp.Minutes >= 15)
					{
						return "15 minutes ago";
					}
					if (network.Timestamp.Minutes >= 10)
					{
						return "10 minutes ago";
					}
					if (network.Timestamp.Minutes >= 5)
					{
						return "5 minutes ago";
					}
					if (network.Timestamp.Minutes == 4)
					{
						return "4 minutes ago";
					}
					if (network.Timestamp.Minutes == 3)
					{
						return "3 minutes ago";
					}
					if (network.Timestamp.Minutes == 2)
					{
						return "2 minutes ago";
					}
					if (network.Timestamp.Minutes == 1)
					{
						return "1 minute ago";
					}
				}
				else
				{
					// Reached when days, hours and minutes are all below one, so any age under a
					// minute reads as just now.
					return "Just now";
				}
			}
			catch (Exception ex)
			{
				 WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
			}
			return String.Empty;
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
