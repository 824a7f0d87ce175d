/*
 * Combines registry-declared label decorators into one ILabelDecorator. The constructor splits the
 * definitions read from Platform.PluginRegistry into full definitions, kept here, and light ones,
 * handed to a LightDecoratorManager. Each Decorate method first runs the light manager and then
 * passes the result through each matching full definition in order, so one decorator's output
 * feeds the next. Lookups by identifier check the full definitions before the light ones. Changes
 * are announced through the Changed event, raised by OnChanged.
 */
using System;
using LANRITEC.Core.Runtime.Command;
using System.ComponentModel.Design;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using System.Collections;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Actions;


namespace LANRITEC.GUI.Internal.Decorators
{
	public class DecoratorManager : IDecoratorManager, ILabelDecorator, System.IDisposable
	{
        /// <summary>
        /// This shared empty array is returned for a null element or when no full decorator
        /// matches, so callers can loop without null checks.
        /// </summary>
        private static readonly FullDecoratorDefinition[] EmptyFullDefinitions = new FullDecoratorDefinition[0];

        private LightDecoratorManager lightManager;

        private FullDecoratorDefinition[] fullDefinitions;
        private Hashtable cachedFullDecorators = new Hashtable();

        private LabelProviderChangedHandler am;

		public DecoratorManager()
		{
			DecoratorRegistryReader reader = new
				DecoratorRegistryReader();
			ArrayList defs = reader.ReadRegistry(Platform.PluginRegistry);
			ArrayList full = new ArrayList();

			ArrayList light = new ArrayList();

			int end = defs.Count;
			for (int i = 0; i < end; i++)
			{
				DecoratorDefinition d = (DecoratorDefinition)
					defs[i];
				// IsFull alone decides the split. The ToArray calls below expect full entries to
				// be FullDecoratorDefinition and the others LightDecoratorDefinition.
				if (d.IsFull)
					full.Add(d);
				else
					light.Add(d);
			}
            fullDefinitions = full.ToArray(typeof(FullDecoratorDefinition)) as FullDecoratorDefinition[];

			LightDecoratorDefinition[] lightDefs = light.ToArray(typeof(LightDecoratorDefinition)) as LightDecoratorDefinition[];
			lightManager = new LightDecoratorManager(lightDefs);

		}

		/// <summary>
		/// The full definitions come first, followed by the light ones. A new array is built on
		/// each read.
		/// </summary>
		public DecoratorDefinition[] AllDecoratorDefinitions
		{
			get
			{
				LightDecoratorDefinition[] lightDefs = lightManager.Definitions;
				DecoratorDefinition[] definitions = new DecoratorDefinition[fullDefinitions.Length + lightDefs.Length];
				Array.Copy(fullDefinitions, 0, definitions, 0, fullDefinitions.Length);
				Array.Copy(lightDefs, 0, definitions, fullDefinitions.Length, lightDefs.Length);
				return definitions;
			}
		}


		public LightDecoratorManager LightManager
		{
			get
			{ return lightManager; }
		}

		/// <summary>
		/// A definition is kept unless its Enablement disables it for the element via
		/// "objectClass". The input order is preserved, and this order is the order in which
		/// decorations are later applied.
		/// </summary>
		public static ArrayList GetDecoratorsFor(object element, DecoratorDefinition[] enabledDefinitions)
		{
			ArrayList returnDecorators = new ArrayList();
			for (int i = 0; i < enabledDefinitions.Length; i++)
			{
				ActionExpression nottypeEnablement = enabledDefinitions[i].Enablement;
				if (!nottypeEnablement.IsDisabledForExpression(element, "objectClass"))
				{
					returnDecorators.Add(enabledDefinitions[i]);
				}
			}
			return returnDecorators;
		}




		public void Restore()
		{

		}

		/// <summary>
		/// Shutdown turns every full definition off, then lets the light manager shut down its own
		/// definitions.
		/// </summary>
		public virtual void Shutdown()
		{
			for (int i = 0; i < fullDefinitions.Length; i++)
			{
				if (fullDefinitions[i].Enabled)
					fullDefinitions[i].Enabled = false;
			}
			lightManager.Shutdown();
		}

		public ILabelDecorator LabelDecorator
		{
			get { return this; }
		}


		/// <summary>
		/// A disabled full definition does not block a light one with the same identifier, because
		/// the lookup falls through to the light manager.
		/// </summary>
		public IBaseLabelProvider GetBaseLabelProvider(String decoratorId)
		{
			DecoratorDefinition result = GetFullDecoratorDefinition(decoratorId);
			if (result != null && result.Enabled)
				return (result as FullDecoratorDefinition).Decorator;
			result = lightManager.GetDecoratorDefinition(decoratorId);
			if (result != null && result.Enabled)
				return (result as LightDecoratorDefinition).Decorator;
			return null;
		}

		/// <summary>
		/// GetDecoratorDefinition returns a full definition even when it is disabled, so a disabled
		/// full entry makes this return false even if an enabled light one shares the identifier.
		/// </summary>
		public bool GetEnabled(String decoratorId)
		{
			DecoratorDefinition result = GetDecoratorDefinition(decoratorId);
			return result != null && result.Enabled;
		}


		/// <summary>
		/// An unknown identifier is ignored silently.
		/// </summary>
		public void SetEnabled(String decoratorId, bool enabled)
		{
			DecoratorDefinition d = GetDecoratorDefinition(decoratorId);
			if (d != null)
				d.Enabled = enabled;
		}

		/// <summary>
		/// Changed is raised only when the identifier resolves to an enabled decorator. Unknown or
		/// disabled identifiers raise nothing.
		/// </summary>
		public void Update(String decoratorId)
		{
			IBaseLabelProvider provider = GetBaseLabelProvider(decoratorId);
			if (provider != null)
			{
				this.OnChanged(provider, new LabelProviderChangedArgs());
			}
		}

		public ImageDescriptor DecorateImage(ImageDescriptor descriptor, object element)
		{
			// Each decorator's result is chained into the next. For example, text "A" becomes "A*"
			// from the light manager; a full decorator returning null leaves "A*"; the next full
			// decorator may return "[A*]".
			ImageDescriptor result = LightManager.DecorateImage(descriptor, element);
			FullDecoratorDefinition[] decs = this.GetDecoratorsFor(element);
			for (int i = 0; i < decs.Length; i++)
			{
				if (decs[i].Enablement.IsEnabledFor(element))
					result = decs[i].DecorateImage(result, element) ?? result;
			}

			return result;
		}

		public String DecorateText(String text, object element)
		{
			String result = LightManager.DecorateText(text, element);
			FullDecoratorDefinition[] decs = this.GetDecoratorsFor(element);
			for (int i = 0; i < decs.Length; i++)
			{
				if (decs[i].Enablement.IsEnabledFor(element))
					result = decs[i].DecorateText(result, element) ?? result;
			}
			return result;
		}

		public System.Drawing.Color DecorateBackgroundColor(System.Drawing.Color color, object element)
		{
			System.Drawing.Color result = LightManager.DecorateBackgroundColor(color, element);
			FullDecoratorDefinition[] decs = this.GetDecoratorsFor(element);
			for (int i = 0; i < decs.Length; i++)
			{
				if (decs[i].Enablement.IsEnabledFor(element))
				{
					System.Drawing.Color decorated = decs[i].DecorateBackColor(result, element);
					// Color.Empty from a full decorator means no change, so the previous color is
					// kept.
					if (!decorated.IsEmpty)
						result = decorated;
				}
			}
			return result;
		}

		public System.Drawing.Color DecorateForegroundColor(System.Drawing.Color color, object element)
		{
			System.Drawing.Color result = LightManager.DecorateForegroundColor(color, element);
			FullDecoratorDefinition[] decs = this.GetDecoratorsFor(element);
			for (int i = 0; i < decs.Length; i++)
			{
				if (decs[i].Enablement.IsEnabledFor(element))
				{
					System.Drawing.Color decorated = decs[i].DecorateForeColor(result, element);
					if (!decorated.IsEmpty)
						result = decorated;
				}
			}
			return result;
		}

		public event LabelProviderChangedHandler Changed
		{
			// Synchronized accessors lock the instance, so concurrent subscribes and unsubscribes
			// do not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.am += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.am -= value; }
		}

		public void Dispose() { }

		protected void OnChanged(Object sender, LabelProviderChangedArgs args)
		{
			// Handlers are invoked with this manager as the sender. A non-OK status is logged
			// instead of being thrown to the caller.
			IStatus status = EventInvocationHelper<LabelProviderChangedHandler>.Invoke<object, LabelProviderChangedArgs>(this.am, this, args);

			// if something went wrong, log it
			if (!status.IsOK)
				GUIPlugin.Log(status);
		}

		internal void DecoratorChanged(Object sender, LabelProviderChangedArgs args)
		{
			OnChanged(sender, args);
		}

		
		private DecoratorDefinition GetDecoratorDefinition(String decoratorId)
		{
			DecoratorDefinition result = GetFullDecoratorDefinition(decoratorId);
			if (result == null)
				return lightManager.GetDecoratorDefinition(decoratorId);
			return result;
		}

		/// <summary>
		/// The search is linear and uses exact, case-sensitive string equality. The first match
		/// wins.
		/// </summary>
		private FullDecoratorDefinition GetFullDecoratorDefinition(String decoratorId)
		{
			for (int i = 0; i < fullDefinitions.Length; i++)
			{
				if (fullDefinitions[i].Identifier == decoratorId)
					return fullDefinitions[i];
			}
			return null;
		}

		/// <summary>
		/// The lookup is keyed by the element's full type name. On a miss, the list is computed
		/// from the full definitions enabled at this moment.
		/// </summary>
		private FullDecoratorDefinition[] GetDecoratorsFor(Object element)
		{
			if (element == null)
				return EmptyFullDefinitions;
			String elementTypeName = element.GetType().FullName;
			FullDecoratorDefinition[] mydecs = (FullDecoratorDefinition[])this.cachedFullDecorators[elementTypeName];
			if (mydecs != null)
				return mydecs;

			ArrayList decorators = DecoratorManager.GetDecoratorsFor(element, this.EnabledFullDefinitions);
			if (decorators.Count == 0)
				mydecs = EmptyFullDefinitions;
			else
				mydecs = decorators.ToArray(typeof(FullDecoratorDefinition)) as FullDecoratorDefinition[];
			
			return mydecs;
		}

		private void ApplyDecoratorsPreference()
		{
		}

		/// <summary>
		/// Rebuilt on each read, so it reflects the current Enabled flags.
		/// </summary>
		private FullDecoratorDefinition[] EnabledFullDefinitions
		{
			get
			{
				ArrayList enabled = new ArrayList();
				for (int i = 0; i < fullDefinitions.Length; i++)
				{
					if (fullDefinitions[i].Enabled) enabled.Add(fullDefinitions[i]);
				}
				return enabled.ToArray(typeof(FullDecoratorDefinition)) as FullDecoratorDefinition[];
			}
		}
	}
}
