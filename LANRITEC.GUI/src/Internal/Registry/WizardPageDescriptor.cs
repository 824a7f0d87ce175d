/*
 * Describes a dialog page that belongs to a wizard, keeping its parent wizard descriptor, which is
 * null for pages that DialogRegistry creates.
 */
using System;

using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.GUI.Internal.Registry
{
	class WizardPageDescriptor : DialogDescriptor, IWizardPageDescriptor
	{
		//--------
		// Fields
		//--------
		private IWizardDescriptor parent = null;

		//--------------
		// Constructors
		//--------------
		public WizardPageDescriptor( IWizardDescriptor parent, IConfigurationElement e, String description ) : base(e, description)
		{ this.parent = parent; }
		/// <summary>
		/// Rewraps an existing descriptor's configuration element and description under the given
		/// parent.
		/// </summary>
		public WizardPageDescriptor(IWizardDescriptor parent,  DialogDescriptor dialogDescriptor) : this(parent, dialogDescriptor.ConfigurationElement, dialogDescriptor.Description) { }

		#region Properties
		public IWizardDescriptor WizardDescriptor { get { return parent; } }
		#endregion
	}
}
