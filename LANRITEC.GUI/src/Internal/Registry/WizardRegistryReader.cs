/*
 * Turns each "wizard" configuration element into a WizardDescriptor, adds it to a WizardRegistry,
 * and attaches its "wizardPage" children as page descriptors. ReadWizards stores the target
 * registry and then reads the "Wizards" extension point. A CoreException while building a wizard
 * or a page is logged and only that item is skipped.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;
namespace LANRITEC.GUI.Internal.Registry
{
	/// <summary>
	/// Reads the wizards extension point.
	/// </summary>
	internal class WizardRegistryReader:RegistryReader
	{
		private const string tagWizard="wizard";
		private const string tagWizardPage="wizardPage";
		private const string attDialogId="dialogId";
		
		/// <summary>
		/// Set by ReadWizards and used by ReadWizard, so it must be assigned before any wizard
		/// element is read.
		/// </summary>
		private WizardRegistry wizardRegistry;
		
		public WizardRegistryReader()
		{
		}
		protected override bool ReadElement(IConfigurationElement element)
		{
			if (element.Name == tagWizard)
			{
				ReadWizard(element);
				return true;
			}
			// Any other element name is reported as unhandled.
			return false;
		}

		protected internal virtual void  ReadWizard(IConfigurationElement element)
		{
			try
			{
				string description = GetDescription(element);
				WizardDescriptor descriptor=new WizardDescriptor(element, description);
				// The wizard is registered before its pages are read, so it stays registered even
				// if some of its pages are dropped.
				wizardRegistry.Add(descriptor);
				ReadWizardPages(descriptor, element);
			}
			catch(CoreException e)
			{
				// log an error since its not safe to throw a CoreException
				GUIPlugin.Log("Unable to create wizard descriptor.", e.Status);
			}
		}

		virtual protected void  ReadWizardPages(WizardDescriptor parent, IConfigurationElement element)
		{
			IConfigurationElement[] elements=element.GetChildren(tagWizardPage);
			int maxi;
			int i=0;
			maxi=elements.Length;
			while (i < maxi)
			{
				ReadWizardPage(parent, elements[i]);
				i++;
			}
		}
		
		virtual protected void  ReadWizardPage(WizardDescriptor parent, IConfigurationElement element)
		{
			WizardPageDescriptor page=null;
			try
			{
				string description=GetDescription(element);
				string dialogId=element.GetAttribute(attDialogId);
				// A missing or empty dialogId builds the page from its own element; otherwise the
				// page wraps a registered dialog.
				if (dialogId == null || dialogId.Length == 0)
				{
					page=new WizardPageDescriptor(parent, element, description);
				}
				else
				{
					IDialogRegistry dialogRegistry=GUIPlugin.Instance.GetDialogRegistry();
					DialogDescriptor dd=(dialogRegistry.Find(dialogId) as DialogDescriptor);
					// An unknown id, or a match that is not a DialogDescriptor, leaves page null.
					if (dd != null)
					{
						page=new WizardPageDescriptor(parent, dd);
					}
				}
			}
			catch(CoreException e)
			{
				// log an error since its not safe to throw a CoreException
				GUIPlugin.Log("Unable to create wizard page descriptor.", e.Status);
			}
			// A page that failed or matched no dialog is dropped, and the wizard keeps its other
			// pages.
			if (page != null)
				parent.AddPage(page);
		}


		/// <summary>
		/// Read all wizard extensions for the workbech.
		/// </summary>
		/// <param name="pluginRegistry">the plugin registry</param>
		/// <param name="wizardRegistry">the registry to receive the extensions</param>
		public virtual void  ReadWizards(IPluginRegistry pluginRegistry, WizardRegistry wizardRegistry)
		{
			this.wizardRegistry=wizardRegistry;
			ReadRegistry(pluginRegistry, "LANRITEC.GUI", "Wizards");
		}
	}
}
