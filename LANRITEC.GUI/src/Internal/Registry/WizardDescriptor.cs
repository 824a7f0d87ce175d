using System;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Dialogs.Wizard;

namespace LANRITEC.GUI.Internal.Registry
{
	/// <summary>
	/// Encapsulates a "wizards" extension point extension element declared
	/// in the workbench plugin manifest file (plugin.xml). 
	/// </summary>
	internal class WizardDescriptor : IWizardDescriptor
	{
		private const string attId = "id";
		private const string attName = "name";
		
		private string identifier;
		private string name;
		private string description;
		
		/// <summary>
		/// The configuration element.
		/// </summary>
		private IConfigurationElement configElement;
		
		/// <summary>
		/// The list of wizard pages.
		/// </summary>
		private System.Collections.ArrayList pages = new System.Collections.ArrayList();
		
		/// <summary>
		/// Creates a new instance of a <c>WizardDescriptor</c> from the given
		/// configuration element.
		/// </summary>
		/// <param name="e">The configuration element containing the wizard data.</param>
		/// <param name="description">The description.</param>
		public WizardDescriptor(IConfigurationElement e, string description)
		{			
			this.configElement = e;
			this.description = description;
			// Validation runs during construction, so a wizard extension without an id or name
			// throws CoreException and no descriptor is created.
			LoadFromExtension();			
		}
		
		/// <summary>
		/// Gets the identifier.
		/// </summary>
		public virtual String Identifier 
		{
			get 
			{
				return identifier; 
			}
		}
		
		/// <summary>
		/// Gets the name.
		/// </summary>
		public virtual String Name 
		{
			get 
			{
				return name; 
			}
		}
		
		/// <summary>
		/// Gets the description.
		/// </summary>
		public virtual String Description 
		{
			get 
			{
				return description; 
			}
		}
		
		/// <summary>
		/// Gets the number of wizard pages.
		/// </summary>
		public virtual int PageCount
		{
			get
			{
				return pages.Count;
			}
		}

		/// <summary>
		/// Gets an array of <c>IWizardPageDescriptors</c>.
		/// </summary>
		public virtual IWizardPageDescriptor[] WizardPages
		{
			get
			{
				// Pages are copied into a new array on every call, so callers cannot change the
				// descriptor's own page list through the result.
				IWizardPageDescriptor[] pageArray = new IWizardPageDescriptor[pages.Count];
				pages.CopyTo(pageArray);
				return pageArray;
			}
		}
		
		/// <summary>
		/// Creates a new wizard.
		/// </summary>
		/// <param name="stateObject">The properties holder to be used to create the 
		/// an instance of the wizard.</param>
		/// <returns>The new wizard.</returns>
		public WizardDialog CreateWizard(SessionPropertiesHolder stateObject)
		{
			return WizardDialog.CreateWizard(this, stateObject);
		}
		
		/// <summary>
		/// Adds a page to this wizard.
		/// </summary>
		/// <param name="page">The IWizardPageDescriptor to be added.</param>
		/// <returns>The index at which the page descriptor was added.</returns>
		public int AddPage(IWizardPageDescriptor page)
		{
			// ArrayList.Add returns the zero-based index of the new entry. Duplicates and null are
			// not rejected, so the same page can appear twice.
			return pages.Add(page);
		}
		
		/// <summary>
		/// Loads this wizard descriptor from the plugin.xml file data
		/// contained within this instance's IConfigurationElement object.
		/// </summary>
		private void LoadFromExtension()
		{
			identifier = configElement.GetAttribute(attId);
			name = configElement.GetAttribute(attName);
			
			// A null attribute and an empty one are both rejected, but a name or id made only of
			// whitespace passes.
			if (name == null || name == String.Empty ||
			    identifier == null || identifier == String.Empty)			    
			{			    
				// The status names the plugin that declared the extension, so the error can be
				// traced to its manifest.
				throw new CoreException(new Status(
				                            StatusSeverities.Error, 
				                            configElement.Extension.PluginDescriptor.Identifier,
				                            0, 
				                            "Invalid wizard extension. (missing name or id): ", 
				                            null));
			}
		}
	}
}
