using System;
using System.Diagnostics;
using System.IO;

namespace LANRITEC.Core.VersionControl.CvsCore
{
	/// <summary>
	/// <para clear="all">
	/// Read-only representation of the Status of a file in a CVS working
	/// directory.
	/// </para>
	/// </summary>
	/// <remarks>
	/// This class is immutable.
	/// </remarks>
	/// <seealso cref="CvsFileStatus"/>
	public sealed class CvsFile
	{
		#region Member Variables

		/// <summary>
		/// File affected by this status.
		/// </summary>
		private string m_file;

		/// <summary>
		/// Directory File if located in.
		/// </summary>
		private string m_dir;

		/// <summary>
		/// Full path to file.
		/// </summary>
		/// <seealso cref="UpdateFullPath"/>
		private string m_fullPath;

		/// <summary>
		/// Status of File.
		/// </summary>
		private CvsFileStatus m_status;

		/// <summary>
		/// Working Revision of File.
		/// </summary>
		private string m_workrev;
		#endregion

		#region Private Static Fields

		/// <summary>
		/// Holds all the string representations of the CvsFileStatus that CVS outputs.
		/// </summary>
		private static readonly string[] m_cvsFileStatusStrings;
		#endregion

		#region Static Constructor

		static CvsFile()
		{
			// The order must match the declaration order of CvsFileStatus, because Parse casts a
			// match's index to the enum and StatusString indexes this array by the enum value.
			m_cvsFileStatusStrings = new string[]{
													 "Locally Modified",
													 "Up-to-date",
													 "Locally Added",
													 "Locally Removed",
													 "File had conflicts on merge",
													 "Unresolved Conflict",
													 "Needs Checkout",
													 "Needs Update",
													 "Needs Patch",
													 "Needs Merge",
													 "Unknown",
													 "N/A"
			};
			// This checks only the count, not the order, and runs only in debug builds.
			Debug.Assert(Enum.GetNames(typeof(CvsFileStatus)).Length == m_cvsFileStatusStrings.Length,
				"Number of elements in array CvsFileStatus does not equal the number of elements in m_cvsFileStatusStrings");
		}
		#endregion

		#region Private Instance Functions

		/// <summary>
		/// Update the full path.
		/// </summary>
		/// <seealso cref="FullPath"/>
		private void UpdateFullPath()
		{
			// Path.Combine throws on a null part, and returns m_file alone if it is rooted.
			// Example: "src" and "a.cs" give "src\a.cs" on Windows.
			m_fullPath = System.IO.Path.Combine(m_dir, m_file);
		}
		#endregion

		#region Public Instance Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="file"></param>
		/// <param name="dir"></param>
		/// <param name="status"></param>
		public CvsFile(string file, string dir, CvsFileStatus status)
		{
			// Both parts are checked here because UpdateFullPath needs both to be non-null.
			if(file == null)
				throw new ArgumentNullException("file","File cannot be null.");
			if(dir == null)
				throw new ArgumentNullException("dir","Directory cannot be null.");
			m_file = file;
			m_dir = dir;
			// This must follow both assignments, or FullPath would be built from a missing part.
			UpdateFullPath();
			m_status = status;
			// The working revision stays null until a caller sets it.
			m_workrev = null;
		}
		#endregion

		#region Static Functions

		/// <summary>
		/// Parse a string into a CvsFileStatus.
		/// </summary>
		/// <param name="str">String to parse.</param>
		/// <returns>CvsFileStatus or CvsFileStatus.Unknown if
		/// str is not valid.</returns>
		public static CvsFileStatus Parse(string str)
		{
			//Look for a matching string representation
			for(int i = 0; i < m_cvsFileStatusStrings.Length; i ++)
				if(str == m_cvsFileStatusStrings[i])
					return (CvsFileStatus)i;
			//Didn't find one
			return CvsFileStatus.Unknown;
		}
		#endregion

		#region Public Instance Functions

		public override string ToString()
		{
			return string.Format("{{File={0}, Status={1}, Dir={2}}}",m_file,m_status,m_dir);
		}
		#endregion
		#region Public Instance Properties

		/// <summary>
		/// Filename without directory name.
		/// </summary>
		public string FileName
		{
			get
			{
				return m_file;
			}
			set
			{
				m_file = value;
				// This keeps FullPath in step. A null value makes Path.Combine throw after m_file
				// has already changed.
				UpdateFullPath();
			}
		}

		/// <summary>
		/// Directory of File.
		/// </summary>
		public string Directory
		{
			get
			{
				return m_dir;
			}
			set
			{
				m_dir = value;
				// This keeps FullPath in step. A null value makes Path.Combine throw after m_dir
				// has already changed.
				UpdateFullPath();
			}
		}

		/// <summary>
		/// Full path to File.
		/// </summary>
		public string FullPath
		{
			get
			{
				return m_fullPath;
			}
		}

		/// <summary>
		/// Status of File.
		/// </summary>
		public CvsFileStatus Status
		{
			get
			{
				return m_status;
			}
			set
			{
				m_status = value;
			}
		}

		/// <summary>
		/// Status as a string.
		/// </summary>
		public string StatusString
		{
			get
			{
				// A Status value outside the array's range throws IndexOutOfRangeException.
				return m_cvsFileStatusStrings[(int)m_status];
			}
		}

		/// <summary>
		/// Working revision of File.
		/// </summary>
		public string WorkingRevision
		{
			get
			{
				return m_workrev;
			}
			set
			{
				m_workrev = value;
			}
		}
		#endregion
	}
}
