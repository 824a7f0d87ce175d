/*
 * Defines PartSelectionHelper and DescendantEditor. PartSelectionHelper follows one workbench
 * part, by identifier, through the layout and re-raises that part's selection changes as its own
 * SelectionChanged event. DescendantEditor is an abstract editor base whose ancestor list is
 * empty. The helper attaches to the part's selection provider when the part already exists at
 * construction or later opens. When the part closes, it detaches and raises an event carrying a
 * null part. Args equal to the last delivered ones are not raised again.
 */
#region Using directives

using System;
using System.Runtime.CompilerServices;
using LANRITEC.Core.Runtime;
using LANRITEC.Util;

#endregion

namespace LANRITEC.GUI.Workbench
{
    internal class PartSelectionHelper
    {
        private String /*!*/ partId;

        private IWorkbenchLayout /*!*/ layout;

        private IWorkbenchPart thisPart;

        public PartSelectionHelper(IWorkbenchLayout /*!*/ layout, String /*!*/ partId)
        {
            Assert.IsNotNull(layout);
            Assert.IsNotNull(partId);
            // The identifier must be non-empty, because it is matched against part site
            // identifiers.
            Assert.IsValid(partId != String.Empty);

            this.partId = partId;
            this.layout = layout;

            layout.PartOpened += new PartEventHandler(OnLayoutPartOpened);
            layout.PartClosed += new PartEventHandler(OnLayoutPartClosed);

            // A part already open is attached without notification, so no initial event is raised.
            IView part = layout.GetView(partId);

            if (part != null)
            {
                SetPart(part, false);
            }
        }

        /// <summary>
        /// Notifies about a change of the editor selection.
        /// </summary>
        private PartSelectionChangedEventHandler SelectionChangedHandler;

        /// <summary>
        /// Notifies about a change of the editor selection.
        /// </summary>
        public event PartSelectionChangedEventHandler SelectionChanged
        {
            // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
            // do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { SelectionChangedHandler += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { SelectionChangedHandler -= value; }
        }

        private PartSelectionChangedEventArgs previousArgs = null;
        
        /// <summary>
        ///     Raises the SelectionChanged event to all listeners.
        /// </summary>
        protected virtual void OnSelectionChanged(PartSelectionChangedEventArgs args)
        {
            // Duplicate args, by Equals, are dropped. previousArgs only advances when listeners
            // exist, so an event raised with no listeners is not remembered. A non-OK status from
            // the invocation helper is logged rather than thrown.
            if (SelectionChangedHandler != null && !args.Equals(previousArgs))
            {
                IStatus status =
                    EventInvocationHelper<PartSelectionChangedEventHandler>.Invoke<Object, PartSelectionChangedEventArgs>(SelectionChangedHandler, this, args);

                if (!status.IsOK)
                {
                    Plugin.GUIPlugin.Log(status);
                }

                previousArgs = args;
            }
        }

        /// <summary>
        /// Returns null when no part is tracked, or when it has no site or selection provider.
        /// </summary>
        public Viewers.ISelection GetSelection()
        {
            if (thisPart != null && thisPart.Site != null)
            {
                Viewers.ISelectionProvider provider = thisPart.Site.SelectionProvider;

                if (provider != null)
                {
                    return provider.Selection;
                }
            }

            return null;
        }

        #region Implementation

        protected virtual void OnLayoutPartOpened(Object sender, PartEventArgs args)
        {
            // Parts with other identifiers are ignored, so only the tracked part is attached.
            if (args.WorkbenchPart.Site.Identifier == partId)
                SetPart(args.WorkbenchPart, true);
        }

        protected virtual void OnLayoutPartClosed(Object sender, PartEventArgs args)
        {
            if (args.WorkbenchPart.Site.Identifier == partId)
                SetPart(null, true);
        }

        private void SetPart(IWorkbenchPart part, Boolean notify)
        {
            Viewers.ISelectionProvider /*!*/ provider;

            // Unsubscribes from the old part's provider before replacing it, so the old part's
            // selection changes stop arriving.
            if (thisPart != null)
            {
                provider = thisPart.Site.SelectionProvider;
             
                if (provider != null)
                {
                    provider.SelectionChanged -= new LANRITEC.GUI.Viewers.SelectionChangedEventHandler(OnThisPartSelectionChanged);
                }
            }

            thisPart = part;

            Viewers.ISelection selection = null;

            if (thisPart != null)
            {
                provider = part.Site.SelectionProvider;

                if (provider != null)
                {
                    provider.SelectionChanged += new LANRITEC.GUI.Viewers.SelectionChangedEventHandler(OnThisPartSelectionChanged);
                    if (notify)
                    {
                        // The current selection is read only when notifying. When the part is
                        // cleared, the event carries a null part and a null selection.
                        selection = provider.Selection;
                    }
                }
            }

            if (notify)
                OnSelectionChanged(new PartSelectionChangedEventArgs(thisPart, selection));
        }

        private void OnThisPartSelectionChanged(Object /*!*/ sender, Viewers.SelectionChangedEventArgs /*!*/ args)
        {
            // Forwards provider changes tagged with the tracked part, subject to the duplicate
            // check in OnSelectionChanged.
            OnSelectionChanged(new PartSelectionChangedEventArgs(thisPart, args.Selection));
        }

        #endregion
    }

    public abstract class DescendantEditor : Editor, IDescendantEditor
    {
        /// <summary>
        /// Shared empty array, declared with new so it hides an inherited member of the same name.
        /// </summary>
        public new static readonly IEditor[] /*!*/ EmptyAncestors = new IEditor[] { };

        #region IDescendantEditor Members

        public virtual IEditor[] Ancestors
        {
            // Returns the shared empty array; subclasses override this to report real ancestors.
            get { return DescendantEditor.EmptyAncestors; }
        }

        #endregion

        protected DescendantEditor()
        {
        }
    }
}
