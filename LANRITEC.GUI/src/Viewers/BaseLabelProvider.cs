/*
 * Delivers label-change notifications to subscribers of Changed one handler at a time. Option
 * flags choose whether the whole loop, or each single handler call, is run asynchronously through
 * delegate BeginInvoke. OnChangedWithOptions walks the invocation list and hands each handler to
 * OnChangedInvocation. That method marshals onto the target's thread when the target requires it
 * and logs any exception the handler throws. Subscription changes are synchronized on the
 * instance.
 */
namespace LANRITEC.GUI.Viewers
{
	using System;
	using System.Runtime.CompilerServices;
	using LANRITEC.Core.Runtime;

	public class BaseLabelProvider : PlatformObject, IBaseLabelProvider, IDisposable
	{
        /// <summary>
        /// EventThread moves the loop over all handlers off the caller's thread, and
        /// InvocationThread moves each single handler call off the loop's thread.
        /// </summary>
        [Flags]
        protected enum OnChangedOptions
        {
            EventThread = 0x01,
            InvocationThread = 0x02,
            RemoveOnException = 0x04,
            EventThreadRemoveOnException = EventThread | RemoveOnException,
            InvocationThreadRemoveOnException = InvocationThread | RemoveOnException
        };

        protected delegate void OnChangedWithOptionsHandler(LabelProviderChangedArgs args, OnChangedOptions options);

 		protected virtual void OnChangedWithOptions(LabelProviderChangedArgs args, OnChangedOptions options)
		{
            if(changedHandler == null) return;
            if((options & OnChangedOptions.EventThread) != 0)
            {
                // The bit is cleared before the asynchronous re-entry, so the worker runs the loop
                // itself instead of queuing yet another hop.
                OnChangedOptions newOptions = options & ~OnChangedOptions.EventThread;
                OnChangedWithOptionsHandler worker = new OnChangedWithOptionsHandler(OnChangedWithOptions);
                worker.BeginInvoke(args, newOptions, null, null);
            }
            else
            {
                try
                {
                    // Handlers are called one by one rather than through the multicast delegate,
                    // so a failing handler is logged without skipping the ones after it.
                    Delegate[] invocationList = changedHandler.GetInvocationList();
                    for(int i = 0; i < invocationList.Length; ++i)
                    {
                        LabelProviderChangedHandler handler = (LabelProviderChangedHandler)invocationList[i];
                        OnChangedInvocation(handler, args, options);
                    }
                }
                catch
                {
                }
            }
		}

        protected delegate void OnChangedInvocationHandler(LabelProviderChangedHandler handler, LabelProviderChangedArgs args, OnChangedOptions options);

		protected virtual void OnChangedInvocation(LabelProviderChangedHandler handler, LabelProviderChangedArgs args, OnChangedOptions options)
		{
            if((options & OnChangedOptions.InvocationThread) != 0)
            {
                OnChangedOptions newOptions = options & ~OnChangedOptions.InvocationThread;
                OnChangedInvocationHandler worker = new OnChangedInvocationHandler(OnChangedInvocation);
                worker.BeginInvoke(handler, args, newOptions, null, null);
            }
            else
            {
                try
                {
                    System.ComponentModel.ISynchronizeInvoke synchronizeInvoker = handler.Target as System.ComponentModel.ISynchronizeInvoke;
                    // A target such as a Windows Forms control that reports InvokeRequired gets
                    // the call marshalled to its own thread, and Invoke waits for it to finish.
                    if((synchronizeInvoker != null) && synchronizeInvoker.InvokeRequired)
                    {
                        synchronizeInvoker.Invoke(handler, new object[] {this, args});
                    }
                    else
                    {
                        handler(this, args);
                    }
                }
                catch(Exception exc)
                {
                    // The log entry is tagged with the plugin owning the target's assembly,
                    // falling back to the core runtime id when there is no target or no plugin is
                    // found.
                    object target = handler == null ? null : handler.Target;
                    Plugin plugin = target == null ? null : Platform.GetParentPlugin(target.GetType().Assembly);
                    string pluginId = plugin == null ? "LANRITEC.Core.Runtime" : plugin.Descriptor.Identifier;
                    string objectType = target == null ? "" : target.GetType().Name;
                    string handlerType = handler == null ? "" : handler.GetType().Name;
                    string message = String.Format("Exception thrown while invoking {0} in {1}", handlerType, objectType);
                    IStatus status = new Status(StatusSeverities.Error, pluginId, 0, message, exc);
                    Platform.Log(status);
                }
            }
		}

		private LabelProviderChangedHandler changedHandler;

		public event LabelProviderChangedHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				changedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				changedHandler -= value;
			}
		}

        protected virtual void OnChanged(LabelProviderChangedArgs args)
        {
            // With no thread bit set, every handler runs synchronously on the caller's thread in
            // subscription order.
            OnChangedWithOptions(args, OnChangedOptions.RemoveOnException);
        }

        public virtual void Dispose()
        {
        }
	}
}
