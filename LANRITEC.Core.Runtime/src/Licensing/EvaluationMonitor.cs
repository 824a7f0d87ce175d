// Part of the stand-in for the licensing kit (see Licensing.cs): the evaluation monitor counts
// real calendar days from the first use, a date it writes once into the state location. It has
// no way to reset, lengthen or pass the evaluation.
using System;
using System.Globalization;
using System.IO;
using LANRITEC.Core.Runtime.Impl;

namespace LANRITEC.Core.Runtime.Licensing
{
	/// <summary>
	/// Counts the days a product has been evaluated, from the date of its first use.
	/// </summary>
	public class EvaluationMonitor
	{
		private const string DateFormat = "yyyy-MM-dd";

		private DateTime firstUse;
		private bool invalid;

		/// <summary>
		/// Reads the first-use date kept for the name, and keeps today as that date on the first use.
		/// </summary>
		public EvaluationMonitor(string name)
		{
			string file = InternalPlatform.GetStateLocation(true).Append(name + ".evaluation").ToOSString();
			try
			{
				if (File.Exists(file))
					invalid = !DateTime.TryParseExact(File.ReadAllText(file).Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out firstUse);
				else
				{
					firstUse = DateTime.Today;
					File.WriteAllText(file, firstUse.ToString(DateFormat, CultureInfo.InvariantCulture));
				}
			}
			catch (Exception)
			{
				invalid = true;
			}
		}

		/// <summary>
		/// The day of the evaluation that today is: 1 on the day of the first use.
		/// </summary>
		public int DaysInUse
		{
			get { return (DateTime.Today - firstUse.Date).Days + 1; }
		}

		/// <summary>
		/// The kept date cannot be read, or lies after today (the clock was set back).
		/// </summary>
		public bool Invalid
		{
			get { return invalid || firstUse.Date > DateTime.Today; }
		}
	}
}
