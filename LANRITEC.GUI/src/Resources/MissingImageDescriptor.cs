//--------------------
// Namespace Usings
//--------------------
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Resources
{
	/// <summary>
	/// Represents an image descriptor with a value for
	/// missing images.
	/// </summary>
	///
	/// <remarks>
	/// This class is immutable, and not intended to be
	/// subclassed by clients.
	/// </remarks>
	public sealed class MissingImageDescriptor : ImageDescriptor
    {
        #region Constructors

        private MissingImageDescriptor()
		{
		}

        #endregion Constructors

        #region Methods

        public override Image CreateImage()
        {
            // The decoded image is cached on first use, and later calls return a copy of it.
            if (createdImage != null)
                return (Image)createdImage.Clone();

            MemoryStream mStrm = 
                new MemoryStream(
                Convert.FromBase64String(MissingImageBase64),
                false);

            try
            {
                using (Image decoded = Image.FromStream(mStrm))
                    createdImage = new Bitmap(decoded);
            }
            finally
            {
                if (mStrm != null)
                    mStrm.Close();
            }
            return (Image)createdImage.Clone();
        }
        #endregion Methods

        #region Properties

        public static MissingImageDescriptor Instance
		{
			get
			{
				// Lazy creation without a lock, so two threads could each build an instance;
				// Equals treats any two instances as equal.
				if (instance == null)
					instance = new MissingImageDescriptor();
				return instance;
			}
		}
		#endregion Properties

		#region Miscellaneous Methods

		public override bool Equals(Object obj)
		{
			MissingImageDescriptor other = obj as MissingImageDescriptor;
			// Equal to any instance of this class, which matches the constant hash code.
			return (other != null);
		}

		public override int GetHashCode()
		{
			return HashCode;
		}
		#endregion Miscellaneous Methods
		#region Fields

		private static MissingImageDescriptor instance = null;

		private const int HashCode = 0;

        private const String MissingImageBase64 = 
            "R0lGODlhCAAIAPEAAP8AAAAAAAAAAAAAACwAAAAACAAIAAACBoSPqcvtXQA7";

        #endregion Fields
    }
}
