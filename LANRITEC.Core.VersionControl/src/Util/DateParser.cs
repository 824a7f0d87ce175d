using System;

namespace LANRITEC.Core.VersionControl.Util
{
	public sealed class DateParser
	{
		/// <summary>
		/// The date as the cvs client takes it after -D, in UTC: "2026-12-14 03:41:39 +0000".
		/// </summary>
		public static string GetCvsDateString(DateTime date)
		{
			return date.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + " +0000";
		}
	}
}
