namespace LANRITEC.GUI.Internal.Registry
{
	using System.Collections;
	using LANRITEC.Core.Runtime.Registry;
	using LANRITEC.GUI.Actions;

	/// <summary>
	/// Reads the LANRITEC.GUI.EditorActions extensions: each &lt;editorContribution target-id="editor id"&gt;
	/// holds &lt;menu&gt; and &lt;action&gt; elements (the action-set form). The actions are
	/// EditorPluginActions; they go into the shared action bars of the editor type, so they show only
	/// while an editor of that type is active, and they learn the active editor through the
	/// extension contributor of those bars.
	/// </summary>
	class EditorActionBuilder : ContributionActionBuilder
	{
		public const string tagEditorContribution = "editorContribution";

		private ArrayList actions = new ArrayList();

		protected override Action CreateAction(IConfigurationElement element)
		{
			// The editor is given later, when an editor of the type becomes active.
			EditorPluginAction action = new EditorPluginAction(element, null);
			actions.Add(action);
			return action;
		}

		/// <summary>
		/// Reads the contributions for the editor type and puts them into its action bars; returns
		/// false when there are none.
		/// </summary>
		public bool ReadActionExtensions(string editorId, EditorActionBars bars)
		{
			actions.Clear();
			ReadContributions(editorId, tagEditorContribution, "EditorActions");
			if (cache == null || cache.Count == 0)
				return false;
			foreach (BasicContribution c in cache)
				c.Contribute(bars.MenuManager, true, bars.ToolBarManager, true);
			bars.ExtensionContributor = new Contributor(editorId, (EditorPluginAction[]) actions.ToArray(typeof(EditorPluginAction)));
			return true;
		}

		/// <summary>
		/// Tells the contributed actions which editor of the type is active.
		/// </summary>
		class Contributor : IEditorActionBarContributor
		{
			private string editorId;
			private EditorPluginAction[] actions;

			public Contributor(string editorId, EditorPluginAction[] actions)
			{
				this.editorId = editorId;
				this.actions = actions;
			}

			public void Init(IActionBars bars)
			{
			}

			public IEditor ActiveEditor
			{
				set
				{
					// The bars hear of every editor activation; editors of other types are not
					// given to these actions.
					if (value != null && value.Site != null && value.Site.Identifier != null
						&& value.Site.Identifier != editorId)
						return;
					foreach (EditorPluginAction action in actions)
						action.EditorChanged(value);
				}
			}

			public void Dispose()
			{
				foreach (EditorPluginAction action in actions)
				{
					action.EditorChanged(null);
					action.Dispose();
				}
				actions = new EditorPluginAction[0];
			}
		}
	}
}
