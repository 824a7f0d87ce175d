/*
 * Carries a workspace object across the clipboard as its XPath plus a cut flag, so the object is
 * resolved again from the workspace when the data is read back.
 */
using System;
using System.Windows.Forms;
using LANRITEC.Core.Resources;

namespace LANRITEC.GUI.Views.Navigator
{
	[Serializable]
	public class XPathClipboardData
	{
		public static readonly string FormatName = "LANRITEC.Core.Resources.XPathClipboardData";

		protected bool isCut;
		protected string xpath;

		public static bool CanStoreObject(object source)
		{
			// An object is storable only if its XPath evaluates back to the same instance, since
			// Object re-resolves the path on every get.
			return source == ResourcesPlugin.Workspace.EvaluateXPath(ResourcesPlugin.Workspace.GetXPath(source));
		}

		public XPathClipboardData(object source) :
			this(source, false)
		{
		}

		public XPathClipboardData(object source, bool isCut)
		{
			this.isCut = isCut;
			Object = source;
		}

		public virtual bool IsCut
		{
			get { return isCut; }
			set { isCut = value; }
		}

		public virtual object Object
		{
			get { return ResourcesPlugin.Workspace.EvaluateXPath(xpath); }
			set { xpath = ResourcesPlugin.Workspace.GetXPath(value); }
		}

		public virtual void ToClipboard()
		{
			Clipboard.SetData(FormatName, this);
		}

		public static XPathClipboardData FromClipboard()
		{
			return Clipboard.GetData(FormatName) as XPathClipboardData;
		}
	}
}
