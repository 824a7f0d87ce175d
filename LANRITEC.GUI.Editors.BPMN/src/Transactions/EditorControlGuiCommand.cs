/*
 * Wraps one numbered GUI command of the diagram control as an undoable command. The selection the
 * command acts on is stored as adapters when the command is built, either read from the control
 * for that command id or passed in. Do hands the command to a DiagramEditorCommandWrapper, and the
 * first Execute after that is skipped. Every later Execute and every Unexecute first pushes the
 * saved selection back to the control and then replays or reverses the command by its id.
 */
using System;
using LANRITEC.Core.Runtime.Command;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Controls;

namespace LANRITEC.GUI.Editors.BPMN.Transactions
{
    public class EditorControlGuiCommand : CommandBase
    {
        #region Private Members
        /// <summary>
        /// The selection is kept as adapters and turned back into shape handlers on each replay, so
        /// undo and redo act on the elements captured when the command was built.
        /// </summary>
        private IDeDa[] commandSelection;
        private DiagramEditor editor = null;
        private GuiCommandType cmdType;
        private int cmdId;
        bool bExecuteFirstTime = false;
        #endregion
        #region Constructors
        public EditorControlGuiCommand(DiagramEditor editor, GuiCommandType cmdType, int commandId)
            : base(cmdType.ToString())
        {
            this.editor = editor;
            GuiCmdType = cmdType;
            CommandId = commandId;
            // The control's selection for this command id is read now, so a later change to that
            // selection does not change what this command acts on.
            commandSelection = editor.ShapeHandlersToAdapters(editor.DiagramControl.GetGuiCommandSelection(commandId));
        }
        public EditorControlGuiCommand(DiagramEditor editor, String commandName, GuiCommandType cmdType, int commandId, IDeDa[] commandSelection)
            : base(commandName)
        {
            this.editor = editor;
            GuiCmdType = cmdType;
            CommandId = commandId;
            this.commandSelection = commandSelection;
        }
        public EditorControlGuiCommand(DiagramEditor editor, GuiCommandType cmdType, int commandId, IDeDa[] commandSelection)
            : this(editor, cmdType.ToString(), cmdType, commandId, commandSelection)
        {
        }
        #endregion
        #region Properties
        public DiagramEditor DiagramEditor
        {
            get { return editor; }
        }

        #endregion

        #region ICommandTransaction Members

        public override bool Do()
        {
            return new DiagramEditorCommandWrapper(editor, this).Do();
           
        }        

        public override bool Execute()
        {
            if (bExecuteFirstTime)
            {
                // The captured selection is set again before replaying, because ExecuteGuiCommand
                // receives only the id.
                editor.DiagramControl.SetGuiCommandSelection(CommandId, DiagramEditor.AdaptersToShapeHandlers(commandSelection));
                editor.DiagramControl.ExecuteGuiCommand(CommandId);
            }
            else
            {
                // When we call "Do" on editor transaction, it calls Execute on actual command. We don't need to call the command again, so
                // we skip exection the first time and set this fleg = true.
                bExecuteFirstTime = true; 
            }
            return base.Execute();
        }

        public override bool Unexecute()
        {
            editor.DiagramControl.SetGuiCommandSelection(CommandId, DiagramEditor.AdaptersToShapeHandlers(commandSelection));
            editor.DiagramControl.UnexecuteGuiCommand(CommandId);
            return base.Unexecute();
        }

        #endregion

        /// <summary>
        /// Setting this to true makes the next Execute replay the command at once instead of
        /// skipping it. Setting it to false makes the next Execute skip once more.
        /// </summary>
        public virtual bool ExecuteFirstTime
        {
            get { return bExecuteFirstTime; }
            set { bExecuteFirstTime = value; }
        }
        public GuiCommandType GuiCmdType
        {
            get { return cmdType; }
            private set { cmdType = value; }
        }

        public int CommandId
        {
            get { return cmdId; }
            private set { cmdId = value; }
        }
    }
}
