/*
 * Adds the organisation root's name as a label suffix to open organisation structure files, and
 * tells label listeners when that suffix may have changed. Decorate runs for each element. The
 * first time it sees a file's tree, it subscribes to that tree's modify events, so later changes
 * to the root department reach Trees_ModifyEvent. Those changes, and the opening of files with the
 * .orgstructure extension, go through OnChanged, which schedules a job rather than notifying
 * inline. The job raises Changed to each listener, on the listener's own thread where its target
 * requires that.
 */
using System;
using System.Collections;
using System.ComponentModel;

using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;
using LANRITEC.Core.Resources.StructuredFile;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Jobs;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.OrgStructure
{
    public class OrgStructureFileDecorator : ILightLabelDecorator
    {
        /// <summary>
        /// Filled by string.Format with the organisation root's name as its only argument.
        /// </summary>
        public static readonly string DecorationFormat
            = OrgStructureGuiPlugin.Message.GetString("FileDecorator.Format");

        /// <summary>
        /// Trees whose ModifyEvent already carries this decorator's handler. Decorate checks it so
        /// that decorating the same file again adds the handler only once.
        /// </summary>
        private ArrayList subscribedTrees;

        public OrgStructureFileDecorator()
        {
            subscribedTrees = new ArrayList();
            ResourcesPlugin.StructuredFileTypeManager.AfterOpen
                 += StructuredFileTypeManager_AfterOpen_AfterClose;
        }

        public void Decorate(object element, IDecoration decoration)
        {
            IFile file = element as IFile;
            IStructuredFileManager manager;
            // Only open organisation structure files get a suffix; a closed file, another kind of
            // file (an open model has no organisation tree here), or a non-file element is left
            // undecorated.
            if (file == null || !((manager = ResourcesPlugin.StructuredFileTypeManager.GetManager(file)) is OrgStructureFileManager) || !manager.IsOpen(file))
                return;

            BPMNTree tree = OrgStructureFileManager.GetTree(file);
            if (!subscribedTrees.Contains(tree))
            {
                tree.ModifyEvent += new BPModifyEventHandler(Trees_ModifyEvent);
                subscribedTrees.Add(tree);
            }

            BP_Department orgRoot = tree.OrganizationRoot;
            string orgName = orgRoot == null ? null : orgRoot.Name;

            // The suffix is skipped when the root is missing, unnamed, or named exactly like the
            // file. For example, a root "Sales" on file "org.orgstructure" gets the suffix, but a
            // root named "org.orgstructure" does not.
            if (!(orgName == null || orgName == string.Empty || orgName == file.Name))
                decoration.AddSuffix(string.Format(DecorationFormat, orgName));
        }

        private event LabelProviderChangedHandler m_Event;
        public event LabelProviderChangedHandler Changed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { m_Event += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { m_Event -= value; }
        }

        protected virtual void OnChanged(LabelProviderChangedArgs args)
        {
            // Copying to a local keeps the null check and the invocation list consistent if a
            // listener is added or removed meanwhile.
            LabelProviderChangedHandler eventListeners = m_Event;
            if (null != eventListeners)
            {
                Delegate[] invocationList = eventListeners.GetInvocationList();
                foreach (LabelProviderChangedHandler propertyChanged in invocationList)
                {
                    ISynchronizeInvoke onChanged = propertyChanged.Target as ISynchronizeInvoke;
                    try
                    {
                        // A listener whose target is an ISynchronizeInvoke needing marshalling is
                        // called synchronously on that target's thread. Others are called directly
                        // on the current thread.
                        if (onChanged != null && onChanged.InvokeRequired)
                            onChanged.Invoke(propertyChanged, new object[] { this, args });
                        else
                            propertyChanged(this, args);
                    }
                    catch
                    {
                        lock (m_Event)
                        {
                            // A listener that throws is dropped from the event so later
                            // notifications skip it, while the remaining listeners in this round
                            // are still called.
                            m_Event = (LabelProviderChangedHandler)Delegate.Remove(m_Event, propertyChanged);
                        }
                    }
                }
            }
        }

        public virtual void Dispose()
        {
        }

        private void Trees_ModifyEvent(BPEventArgs e)
        {
            BPMNTree tree = e.BPObj.Tree as BPMNTree;
            // Only a change to the root department itself can alter the suffix, so edits to other
            // objects in the tree raise nothing.
            if (tree.OrganizationRoot == e.BPObj)
                OnChanged();
        }

        private void StructuredFileTypeManager_AfterOpen_AfterClose(object source, StructuredFileEventArgs e)
        {
            // Matched by extension, so opening other kinds of file triggers no relabel.
            if (e.File.FileExtension == ".orgstructure")
                OnChanged();
        }

        private void OnChanged()
        {
            // The notification is handed to a scheduled job instead of being raised within the
            // triggering event handler.
            OnChangedJob job = new OnChangedJob(new EventHandler(OnChangedJobDelegate));
            job.Schedule();
        }

        private void OnChangedJobDelegate(object source, EventArgs args)
        {
            OnChanged(new LabelProviderChangedArgs());
        }

        /// <summary>
        /// A job that only invokes the stored delegate and reports OK.
        /// </summary>
        private class OnChangedJob : Job
        {
            public const string JobName = "OnChanged Job";
            public EventHandler onChangedDelegate;

            public OnChangedJob(EventHandler onChangedDelegate)
                : base(JobName)
            {
                this.onChangedDelegate = onChangedDelegate;
            }

            public override IStatus Run(IProgressMonitor monitor)
            {
                onChangedDelegate(this, EventArgs.Empty);
                return Status.OK;
            }
        }
    }
}
