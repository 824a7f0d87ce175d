using System.Drawing;
using LANRITEC.GUI.Resources;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
namespace LANRITEC.GUI.Internal.Decorators
{
	/// <summary>
	/// A full decorator definition is one that implements or extends IDecorator.
	/// </summary>	
	public class FullDecoratorDefinition:DecoratorDefinition
	{
		/// <summary>See IDecoratorDefinition#isFull</summary>
		public override bool IsFull
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Returns the decorator.
		/// </summary>
		public virtual ILabelDecorator Decorator
		{
			get
			{
				return decorator;
			}
		}
		private ILabelDecorator decorator;
		private CoreException exception;
		
		public FullDecoratorDefinition (string identifier, string label, ActionExpression expression, bool enabled, IConfigurationElement element):base(identifier, label, expression, enabled, element)
		{
		}
		
		/// <summary>
		/// Returns the image decoration recently computed for the given element
		/// by this decorator. Returns <code>null</code> if this decorator
		/// does not perform image decoration.
		/// </summary>
		/// <param name="descriptor">the image descriptor</param>
		/// <param name="element">the element</param>
		/// <returns>the image or <code>null</code></returns>
		public virtual LANRITEC.GUI.Resources.ImageDescriptor DecorateImage(LANRITEC.GUI.Resources.ImageDescriptor descriptor, object element)
		{
			try
			{
				ILabelDecorator dec=InternalDecorator;
				// When the decorator is unavailable, or its creation fails with a CoreException,
				// text and image decoration return null.
				if (dec != null)
					return dec.DecorateImage(descriptor, element);
			}
			catch(CoreException e)
			{
				HandleCoreException(e);
			}
			return null;
		}
		
		// see ILabelDecorator
		/// <summary>
		/// Returns the text decoration recently computed for the given element
		/// by this decorator. Returns <code>null</code> if this decorator
		/// does not perform text decoration.
		/// </summary>
		/// <param name="text">The text</param>
		/// <param name="element">The element for which text decoration is required</param>
		/// <returns>the text</returns>
		public virtual string DecorateText(string text, object element)
		{
			try
			{
				ILabelDecorator dec=InternalDecorator;
				if (dec != null)
					return dec.DecorateText(text, element);
			}
			catch(CoreException e)
			{
				HandleCoreException(e);
			}
			return null;
		}
		
		/// <summary>
		/// Decorates the given back color for the given element.
		/// Returns <code>Color.Empty</code> if this decorator
		/// does not perform background color decoration.
		/// </summary>
		/// <param name="color">The color to decorate</param>
		/// <param name="element">The element for which back color decoration is required</param>
		/// <returns>A color</returns>
		public virtual System.Drawing.Color DecorateBackColor(System.Drawing.Color color, object element)
		{
			try
			{
				ILabelDecorator dec=InternalDecorator;
				if (dec != null)
					return dec.DecorateBackgroundColor(color, element);
			}
			catch(CoreException e)
			{
				HandleCoreException(e);
			}
			// Color.Empty means no color decoration was applied.
			return System.Drawing.Color.Empty;
		}
		
		/// <summary>
		/// Decorates the given fore color for the given element.
		/// Returns <code>Color.Empty</code> if this decorator
		/// does not perform foreground color decoration.
		/// </summary>
		/// <param name="color">The color to decorate</param>
		/// <param name="element">The element for which fore color decoration is required</param>
		/// <returns>A color</returns>
		public virtual System.Drawing.Color DecorateForeColor(System.Drawing.Color color, object element)
		{
			try
			{
				ILabelDecorator dec=InternalDecorator;
				if (dec != null)
					return dec.DecorateForegroundColor(color, element);
			}
			catch(CoreException e)
			{
				HandleCoreException(e);
			}
			return System.Drawing.Color.Empty;
		}


		protected override void RefreshDecorator()
		{
			// Disabling drops the cached decorator so it is recreated when re-enabled. The field
			// is cleared before disposal so it cannot be reached while being disposed.
			if (!enabled && decorator != null)
			{
				IBaseLabelProvider labelProvider=decorator;
				decorator=null;
				DisposeCachedDecorator(labelProvider);
			}
		}
		
		/// <summary>
		/// Returns the label provider that provides the decoration.
		/// Returns null if none is defined.
		/// </summary>
		/// <returns>The label provider</returns>
		protected override IBaseLabelProvider LabelProvider
		{
			get
			{
				return InternalDecorator;
			}
		}
		
		/// <summary>
		/// Returns the label decorator or <code>null</code> if the decorator is disabled.
		/// </summary>
		/// <returns>The decorator responsible for the definition</returns>
		protected virtual ILabelDecorator InternalDecorator
		{
			get
			{
				// Creation is tried only once. After a failure this stays null and the definition
				// remains disabled.
				if (labelProviderCreationFailed)
					return null;
				if (decorator != null)
					return decorator;
				
				// exception is set by CreateDecorator inside the safe runnable and rethrown here,
				// so the callers' catch blocks log it.
				exception=null;
				Platform.Run(new SafeRunnableAdapter(new SafeRunnableRunDelegate(CreateDecorator)));
				if (decorator == null)
				{
					labelProviderCreationFailed=true ;
					Enabled=false;
				}
				
				//If there was a problem then throw the exception
				if (exception != null)
					throw exception;
				
				return decorator;
			}
		}
		/// <summary>
		/// Creates the Decorator
		/// </summary>
		private void  CreateDecorator()
		{
			try
			{
				decorator=Plugin.GUIPlugin.CreateObject(configElement, "class") as ILabelDecorator;
				// The decorator manager listens for changes from every decorator created here.
				decorator.Changed+=new LabelProviderChangedHandler(GUIPlugin.Instance.GetDecoratorManager().DecoratorChanged);
				
			}
			catch(CoreException e)
			{
				exception=e;
			}
		}
	}
}
