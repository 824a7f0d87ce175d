using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.GUI.Internal.Registry
{
	/// <summary>
	/// Names of the attributes of a Dialogs extension element.
	/// </summary>
	public sealed class IWorkbenchConstants
	{
		public const string TAG_ID = "id";
		public const string TAG_START_PARAM = "pageType";
		public const string TAG_DESCRIPTION = "description";

		private IWorkbenchConstants()
		{
		}
	}

	/// <summary>
	/// The registry of dialogs declared by the plug-ins.
	/// </summary>
	public interface IDialogRegistry
	{
		IDialogDescriptor Find(string id);
	}

	/// <summary>
	/// A dialog (or dialog page) declared in a manifest: <c>&lt;dialog id name class&gt;</c>.
	/// </summary>
	public interface IDialogDescriptor
	{
		string Identifier { get; }
		string Name { get; }
		string Description { get; }
		IConfigurationElement ConfigurationElement { get; }
		object CreateDialog();
	}

	/// <summary>
	/// Reads a dialog element.
	/// </summary>
	public class DialogDescriptor : IDialogDescriptor
	{
		private IConfigurationElement element;
		private string description;

		public DialogDescriptor(IConfigurationElement element, string description)
		{
			this.element = element;
			this.description = description;
			string id = element.GetAttribute("id");
			if (id == null || id.Length == 0)
				throw new CoreException(new Status(StatusSeverities.Error, element.Extension.PluginDescriptor.Identifier, 0,
					"Invalid dialog extension (missing id)", null));
		}

		public string Identifier
		{
			get { return element.GetAttribute("id"); }
		}

		public string Name
		{
			get
			{
				string name = element.GetAttribute("name");
				return name == null ? Identifier : name;
			}
		}

		public string Description
		{
			get { return description; }
		}

		public IConfigurationElement ConfigurationElement
		{
			get { return element; }
		}

		/// <summary>
		/// Creates the dialog (or page) object named by the class attribute.
		/// </summary>
		public object CreateDialog()
		{
			return LANRITEC.GUI.Plugin.GUIPlugin.CreateObject(element, "class");
		}
	}

	/// <summary>
	/// The registry of wizards declared by the plug-ins.
	/// </summary>
	public interface IWizardRegistry
	{
		IWizardDescriptor Find(string id);
		IWizardDescriptor[] Wizards { get; }
	}

	/// <summary>
	/// A wizard: a named sequence of pages.
	/// </summary>
	public interface IWizardDescriptor
	{
		string Identifier { get; }
		string Name { get; }
		string Description { get; }
		IWizardPageDescriptor[] WizardPages { get; }
	}

	/// <summary>
	/// A page of a wizard.
	/// </summary>
	public interface IWizardPageDescriptor : IDialogDescriptor
	{
		IWizardDescriptor WizardDescriptor { get; }
	}

	/// <summary>
	/// Holds the wizards by id.
	/// </summary>
	internal class WizardRegistry : IWizardRegistry
	{
		private Hashtable wizards = new Hashtable();
		private ArrayList order = new ArrayList();

		public void Add(IWizardDescriptor descriptor)
		{
			if (!wizards.ContainsKey(descriptor.Identifier))
				order.Add(descriptor);
			wizards[descriptor.Identifier] = descriptor;
		}

		public IWizardDescriptor Find(string id)
		{
			return id == null ? null : wizards[id] as IWizardDescriptor;
		}

		public IWizardDescriptor[] Wizards
		{
			get { return (IWizardDescriptor[])order.ToArray(typeof(IWizardDescriptor)); }
		}
	}
}
