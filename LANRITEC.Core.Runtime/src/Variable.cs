/*
 * Holds a variable's short and long identifiers, label and a need-source flag as mutable
 * properties, with no checks on the values set.
 */
namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Class containing all the information about a variable in the Analysis Module.
	/// </summary>
	public class Variable
	{
		#region Private fields

		private string shortId;
		private string longId;
		private string label;
		private bool needSource;

		#endregion


		#region Constructors

		/// <summary>
		/// Leaves every string property null and NeedSource false until they are set.
		/// </summary>
		public Variable() : this(null, null, null, false)
		{
		}

		public Variable(string shortId, string longId, string label, bool needSource)
		{
			this.shortId = shortId;
			this.longId = longId;
			this.label = label;
			this.needSource = needSource;
		}

		#endregion


		#region Public properties

		public string ShortId
		{
			get { return shortId; }
			set { shortId = value; }
		}

		public string LongId
		{
			get { return longId; }
			set { longId = value; }
		}

		public string Label
		{
			get { return label; }
			set { label = value; }
		}

		public bool NeedSource
		{
			get { return needSource; }
			set { needSource = value; }
		}

		#endregion
	}
}
