using System;

namespace LANRITEC.Core.Runtime
{
  /// <summary>
  /// Helps invoke events safely. It also handles the
  /// ISynchronizeInvoke interface - important for
  /// Windows forms - and also recovers from exceptions thrown
  /// by some subscriber, without them reaching other
  /// subscribers.
  /// </summary>
  public static class EventInvocationHelper<T>
  {
    /// <summary>
    /// Invokes an event (the eventHandler).
    /// </summary>
    public static IStatus Invoke(T eventHandler)
    {
      return Invoke(eventHandler, new object[0]);
    }

    /// <summary>
    /// Invokes an event (the eventHandler), passing a single argument.
    /// </summary>
    public static IStatus Invoke<P1>(T eventHandler, P1 param)
    {
      return Invoke(eventHandler, new object [] { param });
    }

    /// <summary>
    /// Invokes an event (the eventHandler), passing two arguments.
    /// </summary>
    public static IStatus Invoke<P1, P2>(T eventHandler, P1 param1, P2 param2)
    {
      return Invoke(eventHandler, new object[] { param1, param2 });
    }

    /// <summary>
    /// Invokes an event (the eventHandler), passing three arguments.
    /// </summary>
    public static IStatus Invoke<P1, P2, P3>(T eventHandler, P1 param1, P2 param2, P3 param3)
    {
      return Invoke(eventHandler, new object[] { param1, param2, param3 });
    }

    /// <summary>
    /// Invokes the event handler.
    /// </summary>
    public static IStatus Invoke(T eventHandler, params object[] arguments)
    {
      // Stays OK when the handler is null or every subscriber succeeds.
      IStatus status = Status.OK;
      if (eventHandler != null)
      {
        try
        {
          Delegate d = eventHandler as Delegate;
          if (d == null)
            throw new ArgumentException(RuntimePlugin.Message.Format("Event.NotDerived", eventHandler.GetType().Name, typeof(Delegate).Name));

          // Checked against the argument count so a mismatch fails once, before any subscriber
          // runs.
          int numParams = d.Method.GetParameters().Length;
          if (numParams != arguments.Length)
            throw new ArgumentException(RuntimePlugin.Message.Format("Event.ArgsNumber", arguments.Length, numParams));

          Delegate[] delegates = d.GetInvocationList();
          if (delegates != null)
          {
            // Call each delegate in turn,
            // but continue processing other delegates if one throws
            // an exception, and collect those exceptions in a MultiStatus.

            foreach (Delegate handler in delegates)
            {
              System.ComponentModel.ISynchronizeInvoke syncInvoke =
                handler.Target as System.ComponentModel.ISynchronizeInvoke;

              try
              {
                // Subscribers on a thread needing marshalling are called through their own
                // ISynchronizeInvoke, blocking until done; others run on the calling thread.
                if (syncInvoke != null && syncInvoke.InvokeRequired)
                  syncInvoke.Invoke(handler, arguments);
                else
                  handler.DynamicInvoke(arguments);
              }
              catch (Exception e)
              {
                // Builds a warning naming the subscriber's type and owning plug-in, falling back
                // to the runtime identifier when there is no target or no owning plug-in.
                object eventTarget = handler == null ? null : handler.Target;
                Plugin plugin = eventTarget == null ? null : Platform.GetParentPlugin(eventTarget.GetType().Assembly);
                string pluginId = plugin == null ? RuntimePlugin.Identifier : plugin.Descriptor.Identifier;
                string subscriber = eventTarget == null ? "" : eventTarget.GetType().Name;
                string handlerName = handler == null ? "" : handler.GetType().Name;
                string message = RuntimePlugin.Message.Format("Event.Exception", handlerName, subscriber); 
                IStatus entry = new Status(StatusSeverities.Warning, pluginId, 0, message, e);

                // One failure gives a single Status; a second wraps both in a MultiStatus, later
                // ones are appended.
                if (status.IsMultiStatus)
                  ((MultiStatus)status).Add(entry);
                else
                  if (status.IsOK)
                    // Do not allocate a multi status until we know we really need it
                    status = entry;
                  else
                    status = new MultiStatus(status.PluginId, 0, new IStatus[] {status, entry}, "", null);
              }
            }
          }
        }
        catch(Exception e)
        {
          // Reached for a non-delegate handler or wrong argument count; replaces any status with
          // an error.
          string message = RuntimePlugin.Message.Format("Event.Failure", eventHandler.GetType().Name, eventHandler.GetType().Assembly.FullName);
          status = new Status(StatusSeverities.Error, RuntimePlugin.Identifier, 0, message, e);
        }      
      }
      return status;
    }

  }
}
