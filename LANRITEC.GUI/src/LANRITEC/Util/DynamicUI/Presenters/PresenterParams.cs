/*
 * Bundles a property descriptor, a display label and an index into one value that is copied when
 * passed.
 */
using System;
using System.ComponentModel;
namespace LANRITEC.Util.DynamicUI.Presenters
{
	public struct PresenterParams
	{
		public PropertyDescriptor descriptor;
		public string Label;
		public int Index;

		public PresenterParams(PropertyDescriptor build_descriptor, int build_index, string build_Label)
		{
			this.descriptor = build_descriptor;
			this.Label = build_Label;
			this.Index = build_index;
		}
	}
}
