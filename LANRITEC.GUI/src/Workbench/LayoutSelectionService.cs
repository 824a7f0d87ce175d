/*
 * Tracks which part of one workbench layout is active and republishes that part's selection to
 * SelectionChanged subscribers. The constructor subscribes to the layout's part events. Activation
 * resets the previous part, hooks the new part's selection provider and reports its current
 * selection. Closing or deactivating the active part unhooks it, and closing also reports an empty
 * selection. Per-part listeners go through PartSelectionHelper objects that are created on first
 * request and cached by part id. OnSelectionChanged drops any event equal to the last one it
 * raised.
 */
using System;
using System.Collections;
using LANRITEC.Util;

using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Plugin;
namespace LANRITEC.GUI.Workbench
{
    /// <summary>
    /// Handles global selection in one layout
    /// </summary>
    internal class LayoutSelectionService : ISelectionService
    {
        private IWorkbenchLayout layout;

        private IWorkbenchPart activePart;
        private ISelectionProvider activeProvider;

        /// <summary>
        /// Backing delegate for SelectionChanged; the add and remove accessors are synchronized on
        /// this instance.
        /// </summary>
        private PartSelectionChangedEventHandler selectionChangedEvent = null;

        /// <summary>
        /// The last args actually raised, which OnSelectionChanged compares with Equals to drop
        /// repeats; null means nothing to compare against.
        /// </summary>
        private PartSelectionChangedEventArgs previousArgs = null;

        /// <summary>
        /// Cache from part id to PartSelectionHelper, filled by GetSelectionHelper; no member of
        /// this class removes entries.
        /// </summary>
        Hashtable partSelectionHelpers = new Hashtable();

        public LayoutSelectionService(IWorkbenchLayout layout)
        {
            Assert.IsNotNull(layout);
            this.layout = layout;

            // listen to global changes
            layout.PartActivated += new PartEventHandler(OnLayoutPartActivated);

            layout.PartClosed += new PartEventHandler(OnLayoutPartClosed);
            layout.PartDeactivated += new PartEventHandler(OnLayoutPartDeactivated);
            layout.PartHidden += new PartEventHandler(OnLayoutPartHidden);
            layout.PartOpened += new PartEventHandler(OnLayoutPartOpened);
            layout.PartVisible += new PartEventHandler(OnLayoutPartVisible);
        }
        #region ISelectionService

        public virtual ISelection GetCurrentSelection()
        {
            if (activeProvider != null)
                return activeProvider.Selection;
            return null;
        }

        /// <summary>
        /// Unlike the add and remove methods, this does not check for a null id, and a null key
        /// makes the Hashtable lookup throw.
        /// </summary>
        public virtual ISelection GetPartSelection(string partId)
        {
            PartSelectionHelper helper = GetSelectionHelper(partId);
            Assert.IsNotNull(helper);
            return helper.GetSelection();
        }

        public virtual void AddPartSelectionChangedEventHandler(string partId, PartSelectionChangedEventHandler handler)
        {
            // Null or empty ids are ignored, so no helper is created for them.
            if (partId == null || partId == String.Empty)
                return;
            PartSelectionHelper helper = GetSelectionHelper(partId);
            Assert.IsNotNull(helper);
            helper.SelectionChanged += handler;
        }

        public virtual void RemovePartSelectionChangedEventHandler(string partId, PartSelectionChangedEventHandler handler)
        {
            if (partId == null || partId == String.Empty)
                return;
            PartSelectionHelper helper = GetSelectionHelper(partId);
            Assert.IsNotNull(helper);
            helper.SelectionChanged -= handler;
        }

        public event PartSelectionChangedEventHandler SelectionChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                selectionChangedEvent += value;
                // A new subscriber has not seen the last event, so the next one is raised even
                // when it equals it (a view opened after the selection was last reported).
                previousArgs = null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                selectionChangedEvent -= value;
            }
        }

        #endregion

        public IWorkbenchLayout WorkbenchLayout
        {
            get
            {
                return layout;
            }
        }

        /// <summary>
        /// Does nothing when no part is active, so a second Reset(true) raises no further empty
        /// event. With bRaiseEvent set, subscribers get null part and null selection before the
        /// provider is unhooked.
        /// </summary>
        public void Reset(bool bRaiseEvent)
        {
            if (activePart == null)
                return;
            if (bRaiseEvent)
                OnSelectionChanged(new PartSelectionChangedEventArgs(null, null));
            if (activeProvider != null)
            {
                // Removing a newly built delegate works because delegate equality compares target
                // and method, so it matches the one added in OnLayoutPartActivated.
                activeProvider.SelectionChanged -=
                    new SelectionChangedEventHandler(OnActiveProviderSelectionChanged);
                activeProvider = null;
            }
            activePart = null;
        }

        protected virtual PartSelectionHelper GetSelectionHelper(string partId)
        {
            PartSelectionHelper helper =
                partSelectionHelpers[partId] as PartSelectionHelper;
            if (helper == null)
            {
                helper = CreateSelectionHelper(partId);
                partSelectionHelpers[partId] = helper;
            }
            return helper;
        }

        protected virtual PartSelectionHelper CreateSelectionHelper(string partId)
        {
            return new PartSelectionHelper(WorkbenchLayout, partId);
        }

        protected virtual void OnSelectionChanged(PartSelectionChangedEventArgs args)
        {
            // Args equal to previousArgs are dropped, and previousArgs changes only when there are
            // subscribers. The status returned by the invocation is logged when it is not OK.
            if ((selectionChangedEvent != null) && (!args.Equals(previousArgs)))
            {
                IStatus status = EventInvocationHelper<PartSelectionChangedEventHandler>.Invoke(selectionChangedEvent, this, args);
                if (!status.IsOK)
                    GUIPlugin.Log(status);
                previousArgs = args;
            }
        }

        protected virtual void OnLayoutPartActivated(object sender, PartEventArgs args)
        {
            // Activating the part that is already active does nothing, so its selection is not
            // reported again.
            if (args.WorkbenchPart == activePart)
                return;

            // Unhooks the old provider without raising an event; the new part's selection is
            // reported just below.
            Reset(false);

            activePart = args.WorkbenchPart;
            if (activePart != null)
            {
                activeProvider = activePart.Site.SelectionProvider;
                if (activeProvider != null)
                {
                    activeProvider.SelectionChanged +=
                        new SelectionChangedEventHandler(OnActiveProviderSelectionChanged);
                    ISelection sel = activeProvider.Selection;
                    OnSelectionChanged(new PartSelectionChangedEventArgs(activePart, sel));
                }
            }
            else
            {
                activePart = null;
            }

        }

        /// <summary>
        /// Only the active part matters: closing it raises the null/null event through Reset(true),
        /// while deactivation below unhooks it without an event.
        /// </summary>
        protected virtual void OnLayoutPartClosed(object sender, PartEventArgs args)
        {
            if (args.WorkbenchPart == activePart)
                Reset(true);
        }

        protected virtual void OnLayoutPartDeactivated(object sender, PartEventArgs args)
        {
            if (args.WorkbenchPart == activePart)
                Reset(false);
        }

        protected virtual void OnLayoutPartHidden(object sender, PartEventArgs args)
        {
            // we do not care
        }

        protected virtual void OnLayoutPartOpened(object sender, PartEventArgs args)
        {
            // we do not care
        }

        protected virtual void OnLayoutPartVisible(object sender, PartEventArgs args)
        {
            // we do not care
        }

        protected virtual void OnActiveProviderSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // Pairs the provider's new selection with whichever part is active.
            OnSelectionChanged(new PartSelectionChangedEventArgs(activePart, args.Selection));
        }
    }
}
