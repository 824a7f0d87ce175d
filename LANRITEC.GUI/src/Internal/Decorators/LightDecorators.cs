using System;
using System.Collections;
using System.Drawing;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Descriptors;
using LANRITEC.GUI.Internal.Registry;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Internal.Decorators
{
	/// <summary>
	/// A light-weight decorator: it only adds prefixes, suffixes, colours and overlays to a
	/// <see cref="DecorationBuilder"/>.
	/// </summary>
	public class LightDecoratorDefinition : DecoratorDefinition
	{
		private ILightLabelDecorator decorator;

		public LightDecoratorDefinition(string identifier, string label, ActionExpression expression, bool enabled, IConfigurationElement element)
			: base(identifier, label, expression, enabled, element)
		{
		}

		/// <summary>
		/// The decorator object (made on first use), or null when disabled or not creatable.
		/// </summary>
		public virtual ILightLabelDecorator Decorator
		{
			get
			{
				if (!Enabled || labelProviderCreationFailed)
					return null;
				if (decorator == null)
				{
					try
					{
						decorator = GUIPlugin.CreateObject(configElement, "class") as ILightLabelDecorator;
						if (decorator != null)
							decorator.Changed += new LabelProviderChangedHandler(GUIPlugin.Instance.GetDecoratorManager().DecoratorChanged);
					}
					catch (CoreException e)
					{
						HandleCoreException(e);
					}
					if (decorator == null)
						labelProviderCreationFailed = true;
				}
				return decorator;
			}
		}

		/// <summary>
		/// Lets the decorator add its decorations for the element.
		/// </summary>
		public virtual void Decorate(object element, DecorationBuilder builder)
		{
			ILightLabelDecorator dec = Decorator;
			if (dec != null)
				dec.Decorate(element, builder);
		}

		protected override void RefreshDecorator()
		{
			if (!enabled && decorator != null)
			{
				ILightLabelDecorator old = decorator;
				decorator = null;
				DisposeCachedDecorator(old);
			}
		}

		protected override IBaseLabelProvider LabelProvider
		{
			get { return Decorator; }
		}

		public override bool IsFull
		{
			get { return false; }
		}
	}

	/// <summary>
	/// Collects the decorations the light-weight decorators give one element.
	/// </summary>
	public class DecorationBuilder : IDecoration
	{
		private ArrayList prefixes = new ArrayList();
		private ArrayList suffixes = new ArrayList();
		private ArrayList backColors = new ArrayList();
		private ArrayList foreColors = new ArrayList();
		private OverlayImageDescriptor overlays = new OverlayImageDescriptor(ImageDescriptor.Empty);
		private LightDecoratorDefinition currentDefinition;

		public DecorationBuilder()
		{
		}

		/// <summary>
		/// The decorator now adding decorations.
		/// </summary>
		public LightDecoratorDefinition CurrentDefinition
		{
			get { return currentDefinition; }
			set { currentDefinition = value; }
		}

		public void AddPrefix(string prefix)
		{
			prefixes.Add(prefix);
		}

		public void AddSuffix(string suffix)
		{
			suffixes.Add(suffix);
		}

		public void AddOverlay(ImageDescriptor overlay, DecoratorLocation location)
		{
			overlays = overlays.AddOverlay((OverlayLocation)(int)location, overlay);
		}

		public void AddBackgroundColor(Color color)
		{
			backColors.Add(color);
		}

		public void AddForegroundColor(Color color)
		{
			foreColors.Add(color);
		}

		/// <summary>
		/// The collected decorations.
		/// </summary>
		public DecorationResult CreateResult()
		{
			return new DecorationResult(prefixes, suffixes, backColors, foreColors, overlays);
		}
	}

	/// <summary>
	/// Reads the Decorators extensions: <c>&lt;decorator id label class lightweight="true"
	/// state="true"&gt;</c> with an optional <c>&lt;enablement&gt;</c> expression.
	/// </summary>
	internal class DecoratorRegistryReader : RegistryReader
	{
		private const string tagDecorator = "decorator";
		private const string tagEnablement = "enablement";
		private ArrayList definitions;

		protected override bool ReadElement(IConfigurationElement element)
		{
			if (element.Name != tagDecorator)
				return false;
			string id = element.GetAttribute("id");
			if (id == null || id.Length == 0)
			{
				LogMissingAttribute(element, "id");
				return true;
			}
			string label = element.GetAttribute("label");
			bool enabled = !"false".Equals(element.GetAttribute("state"), StringComparison.OrdinalIgnoreCase);
			IConfigurationElement[] enablement = element.GetChildren(tagEnablement);
			ActionExpression expression = enablement.Length > 0 ? new ActionExpression(enablement[0]) : new ActionExpression(null);
			if ("true".Equals(element.GetAttribute("lightweight"), StringComparison.OrdinalIgnoreCase))
				definitions.Add(new LightDecoratorDefinition(id, label, expression, enabled, element));
			else
				definitions.Add(new FullDecoratorDefinition(id, label, expression, enabled, element));
			return true;
		}

		/// <summary>
		/// All decorator definitions of the registry.
		/// </summary>
		public ArrayList ReadRegistry(IPluginRegistry registry)
		{
			definitions = new ArrayList();
			ReadRegistry(registry, GUIPlugin.Identifier, GUIPlugin.extDecorators);
			return definitions;
		}
	}
}

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// A decorator that only adds decorations to a label.
	/// </summary>
	public interface ILightLabelDecorator : IBaseLabelProvider
	{
		void Decorate(object element, IDecoration decoration);
	}

	/// <summary>
	/// Takes the decorations a light-weight decorator adds to one label.
	/// </summary>
	public interface IDecoration
	{
		void AddPrefix(string prefix);
		void AddSuffix(string suffix);
		void AddOverlay(LANRITEC.GUI.Resources.ImageDescriptor overlay, LANRITEC.GUI.Descriptors.DecoratorLocation location);
		void AddBackgroundColor(System.Drawing.Color color);
		void AddForegroundColor(System.Drawing.Color color);
	}
}

namespace LANRITEC.GUI.Descriptors
{
	/// <summary>
	/// Where a decorator's overlay goes on the image (same order as OverlayLocation).
	/// </summary>
	public enum DecoratorLocation
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}
}
