/*
 * A text editor for Lua scripts that keeps track of an attached engine and a numeric state.
 * Setting either one through its property makes the site's action bar contributor, when it is a
 * LuaEditorActionContributor, update its actions from the current state. Save As writes the
 * current text to a file the user picks. Disposing while an engine is attached asks the user
 * whether to stop it.
 */
using System.IO;
using System.Resources;
using System.Windows.Forms;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.GUI;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Model;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using MenuItem = System.Windows.Forms.MenuItem;

namespace LANRITEC.Lua.Editors
{
    /// <summary>
    /// Text editor for Lua scripts.
    /// </summary>
    public class LuaEditor : LANRITEC.GUI.Editors.TextEditor.TextEditor
    {
        private int luaState;
        private LuaExecute luaEngine;
        private IEditorInput inp;


        /// <summary>
        /// Initialize editor
        /// </summary>
        /// 
        /// <remarks>
        /// The site/input must be set before the editor is opened
        /// by the workbench.
        /// </remarks>
        /// 
        /// <param name="editorSite">the editor site</param>
        /// <param name="input">the input</param>

        public override void Init(IEditorSite editorSite, IEditorInput input)
        {
            base.Init(editorSite, input);

            // These are assigned through the properties, not the fields, so the contributor
            // refreshes. -1 is the starting state.
            LuaEngine = null;
            inp = input;
            LuaState = -1;
        }

        public LuaExecute LuaEngine
        {
            get => luaEngine;
            set
            {
                luaEngine = value;

                // The contributor always gets luaState, not the engine, so changing the engine
                // refreshes the actions with the state that is current.
                if (EditorSite.ActionBarContributor is LuaEditorActionContributor contributor) contributor.UpdateLuaEditorActions(luaState);
            }
        }

        public IEditorInput Input
        {
            get => inp;
            set => inp = value;
        }

        internal int LuaState
        {
            get => luaState;
            set
            {
                luaState = value;

                if (EditorSite.ActionBarContributor is LuaEditorActionContributor contributor) contributor.UpdateLuaEditorActions(luaState);
            }
        }

        public override void DoSaveAs()
        {
            var s = Control.Text;

            var sfd = new SaveFileDialog {Filter = LuaPlugin.Message.GetString("AddExistingLuaFile.FileFilter"), FilterIndex = 1, RestoreDirectory = true, DefaultExt = ".lua"};

            // The suggested file name is the canonical name of the edited object for object
            // inputs. Otherwise it is "Copy of " plus the input's name, e.g. "Copy of init".
            if (EditorInput is BPObjectEditorInput input)
            {
                var bp = input.Storage as BPObject;

                sfd.FileName = bp.CanonicalName;
            }
            else sfd.FileName = "Copy of " + (EditorInput as FileEditorInput).Name;

            // If the dialog is cancelled, nothing is written.
            if (sfd.ShowDialog() != DialogResult.OK) return;

            // StreamWriter overwrites a file that already exists at the chosen path.
            using (var output = new StreamWriter(sfd.FileName))
            {
                output.Write(s);
                output.Flush();
            }
        }

        public override void Dispose()
        {
            if (LuaEngine != null)
            {
                var str = LuaPlugin.Message.GetString("KillQuery");

                // Only a Yes answer stops the engine. After a No the engine stays attached, and
                // the editor is disposed anyway.
                if (MessageBox.Show(str, LuaPlugin.Message.GetString("KillQueryTitle"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // When Cancel returns false, the engine's script is terminated directly if it
                    // has one.
                    if (LuaEngine.Cancel()) { }
                    else LuaEngine.LuaScript?.Terminate();

                    // Clearing the engine through the property notifies the contributor once more.
                    LuaEngine = null;
                }
            }
            base.Dispose();
        }
    }
}
