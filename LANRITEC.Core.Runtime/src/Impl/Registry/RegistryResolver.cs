/*
 * Turns a list of plug-in descriptors into a consistent set: repeated identifiers collapse to the
 * highest version, plug-ins lacking required prerequisites are reported and possibly dropped, and
 * the rest are ordered prerequisites-first. Extensions are then bound to their target points in
 * that order. Optional passes chosen by the static Remove switches prune whatever is left unbound
 * or empty, and every problem becomes a warning in the MultiStatus returned by GetStatus.
 */
using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Runtime.Impl;

namespace LANRITEC.Core.Runtime.Impl.Registry
{
  internal class RegistryResolver
  {
    /// <summary>
    /// Returns null until Resolve has run.
    /// </summary>
    public IStatus GetStatus()
    {
      return status;
    }

    /// <summary>
    /// extToPoint maps each extension object to the identifier of the point it targets; each call
    /// starts a fresh status and plug-in table.
    /// </summary>
    public PluginDescriptor[] Resolve(ArrayList pluginsArray, Hashtable extToPoint)
    {
      status = new MultiStatus("LANRITEC.Core.Runtime", 0, "", null);
      pluginIds = new Hashtable();

      foreach (object o in pluginsArray)
      {
        IPluginDescriptor desc = (IPluginDescriptor)o;
        // On a repeated identifier the strictly higher Version wins; equal versions keep the first
        // one seen.
        string id = desc.Identifier;
        if (pluginIds.ContainsKey(id))
        {
          IPluginDescriptor oldDesc = (IPluginDescriptor)pluginIds[id];
          if (oldDesc.Version < desc.Version)
            pluginIds[id] = desc;
        }
        else
          pluginIds[id] = desc;
      }

      CheckPrerequisites();
      IPluginDescriptor[] pluginOrder = GetPluginOrder();
      Hashtable extPointTable = new Hashtable();

      foreach (DictionaryEntry dictionaryEntry in pluginIds)
      {
        foreach (IExtensionPoint point in ((IPluginDescriptor)dictionaryEntry.Value).ExtensionPoints)
          extPointTable[point.Identifier] = point;
      }

      Hashtable extPointContent = new Hashtable();

      // Walking plug-ins in dependency order puts extensions from prerequisites ahead of those
      // from plug-ins that need them in each point's list.
      foreach (IPluginDescriptor pluginDescriptor in pluginOrder)
      {
        foreach (IExtension extension in pluginDescriptor.Extensions)
        {
          string localId = (string)extToPoint[extension];

          // An unknown target leaves the extension unbound and is only reported as a warning.
          if (extPointTable.ContainsKey(localId))
          {
            ArrayList extList = (ArrayList)extPointContent[localId];
            if (extList == null)
            {
              extList = new ArrayList();
              extPointContent[localId] = extList;
            }

            ((Extension)extension).ExtensionPoint = (IExtensionPoint)extPointTable[localId];
            extList.Add(extension);
          }
          else
            status.Add(new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 16, RuntimePlugin.Message.Format("Parse.ExtPointNotFound", extension.SimpleIdentifier, extension.PluginDescriptor.Identifier, localId), null));
        }
      }

      // Points that received no extension here keep their existing Extensions array.
      foreach (DictionaryEntry dictionaryEntry in extPointContent)
      {
        ArrayList objs = (ArrayList)dictionaryEntry.Value;
        IExtension[] exts = new IExtension[objs.Count];
        objs.CopyTo(exts);
        ExtensionPoint exp = extPointTable[dictionaryEntry.Key] as ExtensionPoint;
        if (exp != null)
          exp.Extensions = exts;
      }

      // Order matters: CheckExtensions needs the bindings made above, and CheckPlugins runs last
      // so plug-ins emptied by the two earlier passes can be dropped.
      CheckExtensions();
      CheckExtensionPoints();
      CheckPlugins();
      // The array follows hashtable enumeration order, not the dependency order computed above.
      PluginDescriptor[] resolved = new PluginDescriptor[pluginIds.Count];
      pluginIds.Values.CopyTo(resolved, 0);
      return resolved;
    }

    /// <summary>
    /// With DanglingPlugins on, removal repeats until a pass finds nothing, since each removal can
    /// strand others: if A needs B and B needs a missing C, pass one removes B, pass two removes A,
    /// and pass three stops. With it off, a single pass only reports.
    /// </summary>
    private void CheckPrerequisites()
    {
      bool changed = true;

      while (changed)
      {
        // Identifiers are collected and removed after the loop because a Hashtable cannot be
        // changed while it is enumerated.
        ArrayList remove = new ArrayList();
        foreach (DictionaryEntry pluginId in pluginIds)
        {
          IPluginDescriptor desc = pluginId.Value as IPluginDescriptor;
          foreach (IPluginPrerequisite prereq in desc.Prerequisites)
          {
            IPluginDescriptor dependee = pluginIds[prereq.Identifier] as IPluginDescriptor;
            if (!prereq.IsOptional && dependee == null)
            {
              remove.Add(desc.Identifier);
              status.Add(new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 16, RuntimePlugin.Message.Format("Parse.PrereqNotFound", desc.Identifier, prereq.Identifier), null));
            }

            if (dependee != null)
              (prereq as PluginPrerequisite).ResolvedVersion = dependee.Version;
          }
        }

        if (RegistryResolver.Remove.DanglingPlugins)
        {
          int i = 0;

          for (int count = remove.Count; i < count; i++)
            pluginIds.Remove(remove[i]);
        }

        changed = RegistryResolver.Remove.DanglingPlugins && remove.Count != 0;
      }
    }

    /// <summary>
    /// Identifiers are sorted to give each plug-in a fixed index; matrix[i, j] means plug-in i
    /// requires plug-in j.
    /// </summary>
    private IPluginDescriptor[] GetPluginOrder()
    {
      ArrayList pids = new ArrayList(pluginIds.Keys);
      int count = pids.Count;
      bool[,] matrix = new bool[count, count];
      pids.Sort();

      foreach (DictionaryEntry pluginId in pluginIds)
      {
        int i = pids.BinarySearch(pluginId.Key);

        if (i < 0)
          continue;

        IPluginDescriptor desc = (IPluginDescriptor)pluginId.Value;

        foreach (IPluginPrerequisite prereq in desc.Prerequisites)
        {
          int j = pids.BinarySearch(prereq.Identifier);
          if (j >= 0)
            matrix[i, j] = true;
        }
      }

      // If k needs j and j needs i, k is marked as needing i too.
      for (int k = 0; k < count; k++)
      {
        for (int i = 0; i < count; i++)
        {
          for (int j = 0; j < count; j++)
          {
            if (!matrix[k, i] && matrix[k, j] && matrix[j, i])
              matrix[k, i] = true;
          }
        }
      }

      // A weight counts the plug-ins each one depends on.
      int[] weights = new int[pids.Count];

      for (int k = 0; k < count; k++)
      {
        weights[k] = 0;
        for (int i = 0; i < count; i++)
        {
          if (matrix[k, i])
            weights[k]++;
        }
      }

      IPluginDescriptor[] descs = new IPluginDescriptor[count];

      // Each round takes the lowest weight, with ties going to the alphabetically first
      // identifier. It then lowers the weight of every plug-in depending on the chosen one and
      // retires it with int.MaxValue. With A needing B and B needing C, weights start at A=2, B=1,
      // C=0, giving the order C, B, A.
      for (int j = 0; j < count; j++)
      {
        int smallest = 0;
        for (int k = 1; k < count; k++)
        {
          if (weights[k] < weights[smallest])
            smallest = k;
        }

        descs[j] = (IPluginDescriptor)pluginIds[pids[smallest]];
        for (int k = 0; k < count; k++)
        {
          if (matrix[k, smallest])
            weights[k]--;
        }

        weights[smallest] = int.MaxValue;
      }

      return descs;
    }

    /// <summary>
    /// Drops extensions left unbound by Resolve; the array is replaced only when something was
    /// dropped and the descriptor is a concrete PluginDescriptor.
    /// </summary>
    private void CheckExtensions()
    {
      if (!RegistryResolver.Remove.DanglingExtensions)
        return;

      ArrayList exts = new ArrayList();
      foreach (DictionaryEntry dictionaryEntry in pluginIds)
      {
        IPluginDescriptor desc = dictionaryEntry.Value as IPluginDescriptor;
        exts.Clear();
        foreach (IExtension extension in desc.Extensions)
        {
          if (extension.ExtensionPoint != null)
            exts.Add(extension);
        }

        if (exts.Count < desc.Extensions.Length && desc is PluginDescriptor)
        {
          IExtension[] extArray = new IExtension[exts.Count];
          exts.CopyTo(extArray);
          ((PluginDescriptor)desc).Extensions = extArray;
        }
      }
    }

    /// <summary>
    /// Reports and removes points whose Extensions array is null or empty; this pass is off by
    /// default.
    /// </summary>
    private void CheckExtensionPoints()
    {
      if (!RegistryResolver.Remove.EmptyExtensionPoints)
        return;

      ArrayList eps = new ArrayList();
      foreach (DictionaryEntry dictionaryEntry in pluginIds)
      {
        IPluginDescriptor desc = dictionaryEntry.Value as IPluginDescriptor;
        eps.Clear();
        foreach (IExtensionPoint point in desc.ExtensionPoints)
        {
          IExtension[] extArray = point.Extensions;
          if (extArray != null && extArray.Length != 0)
            eps.Add(point);
          else
            status.Add(new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 16, RuntimePlugin.Message.Format("Parse.EmptyExtPoint", point.Identifier), null));
        }

        if (eps.Count < desc.ExtensionPoints.Length && desc is PluginDescriptor)
        {
          IExtensionPoint[] pointArray = new IExtensionPoint[eps.Count];
          eps.CopyTo(pointArray);
          ((PluginDescriptor)desc).ExtensionPoints = pointArray;
        }
      }
    }

    /// <summary>
    /// Removes plug-ins with no libraries, points or extensions, counting null as empty, so they
    /// are absent from the array Resolve returns.
    /// </summary>
    private void CheckPlugins()
    {
      if (!RegistryResolver.Remove.EmptyPlugins)
        return;

      IList lst = new ArrayList();
      foreach (DictionaryEntry dictionaryEntry in pluginIds)
      {
        IPluginDescriptor desc = dictionaryEntry.Value as IPluginDescriptor;
        ILibrary[] libs = desc.Libraries;
        IExtensionPoint[] pts = desc.ExtensionPoints;
        IExtension[] exts = desc.Extensions;

        if ((libs == null || libs.Length == 0) && (pts == null || pts.Length == 0) && (exts == null || exts.Length == 0))
        {
          lst.Add(desc.Identifier);
          status.Add(new Status(StatusSeverities.Warning, "LANRITEC.Core.Runtime", 16, RuntimePlugin.Message.Format("Parse.EmptyPlugin", desc.Identifier), null));
        }
      }

      foreach (string identifier in lst)
        pluginIds.Remove(identifier);
    }

    private Hashtable pluginIds = null;
    private MultiStatus status = null;

    /// <summary>
    /// Static switches shared by every resolver in the process.
    /// </summary>
    public class Remove
    {
      public static bool DanglingPlugins = true;
      public static bool DanglingExtensions = true;
      public static bool EmptyExtensionPoints = false;
      public static bool EmptyPlugins = false;
    }
  }
}
