using System;

namespace LANRITEC.Util
{
	/// <summary>
	/// Checks of arguments and state. A failed check throws; a passed one returns true, so that
	/// a check can stand in a condition.
	/// </summary>
	public static class Assert
	{
		/// <summary>Throws ArgumentNullException when the object is null.</summary>
		public static bool IsNotNull(object o)
		{
			return IsNotNull(o, "The value must not be null.");
		}

		public static bool IsNotNull(object o, string message)
		{
			if (o == null)
				throw new ArgumentNullException(null, message);
			return true;
		}

		/// <summary>Throws ArgumentException when the condition is false.</summary>
		public static bool IsValid(bool condition)
		{
			return IsValid(condition, "The value is not valid.");
		}

		public static bool IsValid(bool condition, string message)
		{
			if (!condition)
				throw new ArgumentException(message);
			return true;
		}

		/// <summary>Throws InvalidOperationException when the condition is false.</summary>
		public static bool IsValidOperation(bool condition)
		{
			return IsValidOperation(condition, "The operation is not valid in the current state.");
		}

		public static bool IsValidOperation(bool condition, string message)
		{
			if (!condition)
				throw new InvalidOperationException(message);
			return true;
		}
	}
}
