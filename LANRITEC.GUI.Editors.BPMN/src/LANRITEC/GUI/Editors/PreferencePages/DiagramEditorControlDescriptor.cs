namespace LANRITEC.GUI.Editors.PreferencePages
{
	internal class DiagramEditorControlDescriptor
	{
		private string id = null;
		private int nValue;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">The ID of the control.</param>
		/// <param name="nValue">The initial value of this control.</param>
		public DiagramEditorControlDescriptor( string id, int nValue )
		{
			this.id = id;
			this.nValue = nValue;
		}

		public string ID
		{ get { return id; } }

		/// <summary>
		/// The ID is fixed at construction, while the value can be changed afterwards.
		/// </summary>
		public int Value
		{
			get { return nValue; }
			set { nValue = value; }
		}
	}
}
