/*
 * Keeps dialog descriptors keyed by the identifier attribute of their configuration elements. Add
 * builds a plain DialogDescriptor, or a WizardPageDescriptor with no parent wizard when the start
 * parameter attribute is non-empty; Find returns the stored descriptor or null.
 */
using System;
using System.Collections;

using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Resources;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;

using LANRITEC.Util;

namespace LANRITEC.GUI.Internal.Registry
{
	class DialogRegistry : IDialogRegistry
	{
		//--------
		// Fields
		//--------
		private Hashtable dialogs = new Hashtable();

		#region Methods
		public void Add(IConfigurationElement element) 
		{
			String id = element.GetAttribute(IWorkbenchConstants.TAG_ID);

			if (Util.Assert.IsNotNull(id)) 
			{
				String pageType = element.GetAttribute(IWorkbenchConstants.TAG_START_PARAM);

				// A repeated identifier overwrites the earlier entry.
				if (pageType == null || pageType.Equals(String.Empty))
					dialogs[id] = new DialogDescriptor(element, element.GetText(IWorkbenchConstants.TAG_DESCRIPTION));
				else
					dialogs[id] = new WizardPageDescriptor(null, element, element.GetText(IWorkbenchConstants.TAG_DESCRIPTION));
			}
		}

		#endregion
		#region IDialogRegistry Members

		public IDialogDescriptor Find(string id)
		{
			// Hashtable indexing yields null for an unknown key, and so Find returns null.
			return dialogs[id] as IDialogDescriptor;
		}
		#endregion
	}
}
