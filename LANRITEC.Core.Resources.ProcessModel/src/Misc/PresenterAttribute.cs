using System;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Misc
{
	/// <summary>
	/// Summary description for PresenterAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class PresenterAttribute : System.Attribute
	{
		/// <summary>
		/// Specify the presenter that needs to be used for displaying this property. 
		/// Example: 
		/// For a string property, we might use a textbox, for an enum, a dropdown, etc.
		///	</summary>
		public string Type;

		/// <summary>
		/// Specify on constructor
		///	</summary>
		public int Visual_Index;

		/// <summary>
		/// Specify an explicit label to be used for this presenter
		///	</summary>
		public string Label;

		/// <summary>
		/// Specify the dialog tab in which this property has to reside
		///	</summary>
		public string Tab;

		/// <summary>
		/// Specify dependencies. 
		/// Example: Present this property only if the presenters in the 'Status' field has a value of 'etc.'
		///	</summary>
		public string VisualDependent;
		/// <summary>
		/// Works with VisualDependent: the property is shown only when that presenter holds this
		/// value.
		/// </summary>
		public object DependentValue;

		/// <summary>
		/// Specify a control_type (such as for a string property, we might use a textbox, for an enum, a dropdown), 
		/// and index to order the controls in the display.
		///	</summary>
		public PresenterAttribute(string control_type, int visual_index)
		{
			Type=control_type; 
			// Visual_Index orders the controls within the display.
			Visual_Index=visual_index;
			Label=null;
			// Properties go on the "General" tab unless Tab is given as a named argument where the
			// attribute is applied.
			Tab="General";
			VisualDependent=null;
			DependentValue=null;
		}
	}
}
