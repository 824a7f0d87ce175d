namespace LANRITEC.GUI.Categories	
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;

    using LANRITEC.Core.Categories;
    using LANRITEC.Core.Runtime;
    using LANRITEC.GUI.Viewers;
    using LANRITEC.Core.Runtime.Jobs;

    /// <summary>
	/// Label decorator that shows the label's categories
	/// The following text features are managed as of now:
    /// 
    /// - Prefix 
    /// - Suffix 
    /// - Text Background Color
    /// 
    /// </summary>
    public class CategoriesDecorator : ILightLabelDecorator
    {
        public static readonly string LabelPrefixAttribute =
            CategoriesManager.LabelPrefixAttributeId;

        public static readonly string LabelSuffixAttribute =
            CategoriesManager.LabelSuffixAttributeId;

        public static readonly string BackgroundColorAttribute =
            CategoriesManager.BackgroundColorAttributeId;

        public const string PrefixStart = "[";
        public const string PrefixSeparator = " ";
        public const string PrefixEnd = "] ";

        public const string SuffixStart = " [";
        public const string SuffixSeparator = " ";
        public const string SuffixEnd = "]";

        private ArrayList subscribedManagers;
        
        /// <summary>
        /// Constructs a categories decorator
        /// </summary>
        public CategoriesDecorator()
		{
            subscribedManagers = new ArrayList();
            // Project default changes may arrive off the UI thread, so they are routed through a
            // scheduled job, which passes them on through the workbench's queue.
            CategoriesManager.ProjectDefaultManager.Changed +=
                new LANRITEC.Core.Resources.Workspace.ProjectDefaultFileChangedHandler(ProjectDefaultManager_Changed);
        }

        protected void Managers_Modified(object source, EventArgs e)
        {
            OnChangedJobDelegate(source, e);
        }

        /// <summary>
        /// Decorates an object with the following text and background features
        /// (currently) - Label prefix, suffix, and background color.
        /// </summary>
        /// <param name="element">object, whose label shall be decorated.</param>
        /// <param name="decoration">decoration object where the decoration features
        /// shall be added.</param>
        public void Decorate(object element, IDecoration decoration)
        {
            CategoriesManager manager = null;
            Category[] categories = CategoriesManager.EmptyCategories;

            // Adaptable elements supply both categories and manager through CategoriesAdapter;
            // other elements are looked up by the manager directly.
            if (element is IAdaptable)
            {
                CategoriesAdapter ca =
                    ((IAdaptable)element).GetAdapter(typeof(CategoriesAdapter)) as CategoriesAdapter;
                if (ca != null)
                {
                    categories = ca.Categories;
                    manager = ca.Manager;
                }
            }
            else
            {
                manager = CategoriesManager.GetManager(element);
                if (manager != null)
                    categories = manager.GetCategories(element);
            }

            // Each manager is subscribed only once, on the first element decorated with it, so
            // later modifications refresh the labels. Subscriptions are never removed.
            if (manager != null && !subscribedManagers.Contains(manager))
            {
                manager.Modified += new EventHandler(this.Managers_Modified);
                subscribedManagers.Add(manager);
            }

            // Check whether nothing is left to do
            if (categories == null || categories.Length == 0)
                return;

            StringBuilder prefix = new StringBuilder();
            prefix.Append(PrefixStart);
            StringBuilder suffix = new StringBuilder();
            suffix.Append(SuffixStart);
            Color backgroundColor = Color.Empty;

            for (int i = 0, len = categories.Length; i < len; i++)
            {
                Category category = categories[i];
                // A category attribute counts only when its category set's definition declares
                // that attribute.
                CategorySetDefinition csd = category.CategorySet.Definition;

                if (csd.GetAttribute(LabelPrefixAttribute) != null)
                {
                    string pre =
                        category.GetAttributeValue(LabelPrefixAttribute, string.Empty);
                    if (pre != string.Empty)
                    {
                        // The separator goes in only once a value follows the opening bracket.
                        // Example: prefixes "A" and "B" give "[A B] ".
                        if (prefix.Length > (PrefixStart.Length))
                            prefix.Append(PrefixSeparator);
                        prefix.Append(pre);
                    }
                }

                if (csd.GetAttribute(LabelSuffixAttribute) != null)
                {
                    string suf = category.GetAttributeValue(LabelSuffixAttribute, string.Empty);
                    if (suf != string.Empty)
                    {
                        if (suffix.Length > (SuffixStart.Length))
                            suffix.Append(SuffixSeparator);
                        suffix.Append(suf);
                    }
                }

                if (csd.GetAttribute(BackgroundColorAttribute) != null)
                {
                    Color color = category.GetAttributeValue(BackgroundColorAttribute, Color.Empty);
                    // Later categories override earlier ones, so the last non-empty colour in the
                    // array wins.
                    if (color != Color.Empty)
                        backgroundColor = color;
                }

            }

            prefix.Append(PrefixEnd);
            // Same text as SuffixEnd; the length check below assumes a one-character closing
            // bracket.
            suffix.Append("]");

            // A prefix holding only the brackets, "[" plus "] ", means no category supplied text,
            // so it is not added; the suffix check works the same way.
            if (prefix.Length > PrefixStart.Length + PrefixEnd.Length)
                decoration.AddPrefix(prefix.ToString());
            if (suffix.Length > SuffixStart.Length + "]".Length)
                decoration.AddSuffix(suffix.ToString());
            if (backgroundColor != Color.Empty)
                decoration.AddBackgroundColor(backgroundColor);
        }

        /// <summary>
        /// Add label provider changed event handler
        /// </summary>
        public event LabelProviderChangedHandler Changed;

        /// <summary>
        /// Calls handlers for label provider changed events.
        /// </summary>
        /// <param name="args">label provider changed arguments.</param>
        protected virtual void OnChanged(LabelProviderChangedArgs args)
        {
            LabelProviderChangedHandler lpc = this.Changed;
            if (lpc != null)
            {
                // For each registered event handler
                foreach (LabelProviderChangedHandler labelChanged in lpc.GetInvocationList())
                {
                    // Handlers whose target is a control are called on that control's thread
                    // through Invoke; others run on the current thread.
                    ISynchronizeInvoke target = labelChanged.Target as ISynchronizeInvoke;

                    try
                    {
                        if (target != null && target.InvokeRequired)
                        {
                            // Use the synchronous InvokeMethod of the target (e.g. a control)
                            target.Invoke(labelChanged, new object[] { this, args });
                        }
                        else
                        {
                            // There is no target, just use the delegate directly
                            labelChanged(this, args);
                        }
                    }
                    catch
                    {
                        // Remove bad handlers
                        lock (this)
                        {
                            // A handler that throws is unsubscribed, so it will not be called on
                            // later changes; the loop still continues with the remaining handlers.
                            this.Changed -= labelChanged;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Disposes the decorator's resources
		/// </summary>
		public virtual void Dispose() {}

        private void ProjectDefaultManager_Changed(object sender,
            LANRITEC.Core.Resources.Workspace.ProjectDefaultFileChangedArgs args)
        {
            OnChanged();
        }

        private void OnChanged()
        {
            OnChangedJob job = 
                new OnChangedJob( new EventHandler(this.OnChangedJobDelegate) );
            job.Schedule();
        }

        /// <summary>
        /// Project default changes and the managers' modifications come on other threads (a job; at
        /// start each project's manager reads its file on a pool thread, before the workbench is
        /// shown, and two of them refreshed the navigator's tree at once); viewers update their
        /// labels only on the workbench's thread, so the change is passed on there through the
        /// workbench's queue.
        /// </summary>
        private void OnChangedJobDelegate(object source, EventArgs args)
        {
            System.Windows.Forms.Form workbench = null;
            try
            {
                workbench = LANRITEC.GUI.Plugin.GUIPlugin.Workbench as System.Windows.Forms.Form;
            }
            catch (CoreException)
            {
                // No workbench (a test calling the decorator directly): raised where it came.
            }
            if (workbench != null && !workbench.IsDisposed)
                ((LANRITEC.GUI.IWorkbench)workbench).AsyncExecute(new RunnableAdapter(delegate { OnChanged(new LabelProviderChangedArgs()); }));
            else
                this.OnChanged(new LabelProviderChangedArgs());
        }

        class OnChangedJob : Job
        {
            public const string JobName = "OnChanged Job";

            public EventHandler onChangedDelegate;

            public OnChangedJob(EventHandler onChangedDelegate)
                : base(JobName)
            {
                this.onChangedDelegate = onChangedDelegate;
            }

            /// <summary>
            /// Events may be triggered by non-UI threads. The GUI part such as
            /// the labels decorators shall be updated on the UI thread though.
            /// Thus a new job is scheduled.
            /// </summary>
            /// <param name="monitor">progress monitor to be used for job scheduling</param>
            /// <returns>status of the scheduled job</returns>
            public override IStatus Run(IProgressMonitor monitor)
            {
                // The delegate runs from the job's Run; it passes the change on to the workbench's
                // queue.
                onChangedDelegate(this, EventArgs.Empty);
                return Status.OK;                
            }
        }
    }
}
