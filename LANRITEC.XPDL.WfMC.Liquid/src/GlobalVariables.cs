using System.Collections;

////////////////////////////////////////////////////////////////////////////////////////
// Global Variables

internal class GlobalVariables
{
	/// <summary>
	/// Never assigned in this class, so it stays null until set elsewhere.
	/// </summary>
	internal static Hashtable PropertyMetaData;
} // End of Global Variables Class
