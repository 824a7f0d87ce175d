using System;
using System.Collections;
using System.Windows.Forms;
using LANRITEC.Util;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// Shows a model object (the input) in a control and tells when its selection changes.
	/// </summary>
	public abstract class Viewer : ISelectionProvider, IDisposable
	{
		private object input;

		protected Viewer()
		{
		}

		/// <summary>
		/// The control that shows the input.
		/// </summary>
		public abstract Control Control { get; }

		/// <summary>
		/// The model object shown; setting it rebuilds the control.
		/// </summary>
		public virtual object Input
		{
			get { return input; }
			set
			{
				object oldInput = input;
				input = value;
				InputChanged(oldInput, value);
			}
		}

		/// <summary>
		/// Called after the input was set.
		/// </summary>
		protected virtual void InputChanged(object oldInput, object newInput)
		{
		}

		public abstract ISelection Selection { get; set; }

		/// <summary>
		/// Rebuilds the control from the input.
		/// </summary>
		public abstract void Refresh();

		public event SelectionChangedEventHandler SelectionChanged;

		/// <summary>
		/// Raises SelectionChanged.
		/// </summary>
		protected virtual void OnSelectionChanged(ISelection selection)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, new SelectionChangedEventArgs(selection));
		}

		public virtual void Dispose()
		{
		}
	}

	/// <summary>
	/// A viewer that takes its elements from a content provider and their labels from a label
	/// provider.
	/// </summary>
	public abstract class ContentViewer : Viewer
	{
		private IContentProvider contentProvider;
		private IBaseLabelProvider labelProvider;

		protected ContentViewer()
		{
		}

		public virtual IContentProvider ContentProvider
		{
			get { return contentProvider; }
			set
			{
				Assert.IsNotNull(value);
				IContentProvider old = contentProvider;
				contentProvider = value;
				if (old != null && old != value)
					old.Dispose();
				object input = Input;
				if (input != null)
				{
					value.InputChanged(this, input, input);
					Refresh();
				}
			}
		}

		public virtual IBaseLabelProvider LabelProvider
		{
			get
			{
				if (labelProvider == null)
					labelProvider = new LabelProvider();
				return labelProvider;
			}
			set
			{
				IBaseLabelProvider old = labelProvider;
				if (old == value)
					return;
				if (old != null)
					old.Changed -= new LabelProviderChangedHandler(LabelProvider_Changed);
				labelProvider = value;
				if (value != null)
					value.Changed += new LabelProviderChangedHandler(LabelProvider_Changed);
				if (Control != null && Input != null)
					Refresh();
				if (old != null)
					old.Dispose();
			}
		}

		protected override void InputChanged(object oldInput, object newInput)
		{
			if (contentProvider != null)
				contentProvider.InputChanged(this, oldInput, newInput);
		}

		private void LabelProvider_Changed(object sender, LabelProviderChangedArgs args)
		{
			Control control = Control;
			// A change from another thread once the control has no window (the workbench closed at
			// Exit, the viewer not yet disposed) can't be posted to it and need not be.
			if (control == null || control.IsDisposed || (control.InvokeRequired && !control.IsHandleCreated))
				return;
			if (control.InvokeRequired)
				control.BeginInvoke(new LabelProviderChangedHandler(LabelProvider_Changed), new object[] { sender, args });
			else
				HandleLabelProviderChanged(args);
		}

		/// <summary>
		/// Updates the labels of the changed elements.
		/// </summary>
		protected virtual void HandleLabelProviderChanged(LabelProviderChangedArgs args)
		{
			Refresh();
		}

		public override void Dispose()
		{
			if (contentProvider != null)
				contentProvider.Dispose();
			contentProvider = null;
			if (labelProvider != null)
			{
				labelProvider.Changed -= new LabelProviderChangedHandler(LabelProvider_Changed);
				labelProvider.Dispose();
			}
			labelProvider = null;
			base.Dispose();
		}
	}
}
