namespace LANRITEC.Analysis.Core.Reports
{
	/// <summary>
	/// The states ReportManager gives AnalysisPlugin.DefaultTheme from the licence check: Highcontrast
	/// with a licence, a running trial or an authenticated key installed; VS2005 otherwise (as where
	/// installing the key fails, the licensing stand-in refusing every key).
	/// </summary>
	public static class DockTheme
	{
		public const int Highcontrast = 0;
		public const int VS2005 = 1;
	}

	/// <summary>
	/// Protected: the state a run without a licence ends at, in which the reports stop after a
	/// fixed number of rows and show the limitation notice (GeneralReportTypeNativeXL.CreateEmptyRow).
	/// </summary>
	public static class Theme
	{
		public const int Protected = DockTheme.VS2005;
	}
}
