namespace LANRITEC.GUI.Categories
{
    using System;

    using LANRITEC.Util;
    using LANRITEC.GUI.Viewers;
    using System.Windows.Forms;
    using LANRITEC.Core.Categories;
    using LANRITEC.GUI.Editors;
    using LANRITEC.GUI.Workbench;
    using LANRITEC.Core.Runtime;
    using LANRITEC.Core.Resources.Workspace;

    /// <summary>
    /// A categories editor has a control for editing categories.
    /// </summary>
    public class CategoriesEditor : Editor, ISelectionProvider
    {
        public const string Identifier = "LANRITEC.GUI.Categories.CategoriesEditor";

        protected CategoriesControl categoriesControl;
        protected CategoriesManager categoriesManager;

        /// <summary>
        /// Constructs a categories editor
        /// </summary>
        public CategoriesEditor() {}

        public ISelection Selection 
        { 
            get { return null; }
            set { }
        }

        /// <summary>
        /// SelectionChanged event
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Ivokes the selection changed event
        /// </summary>
        /// <param name="selection">new selection</param>
        protected virtual void OnSelectionChanged(ISelection selection)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, new SelectionChangedEventArgs(selection));
        }

        /// <summary>
        /// The editor is opened on a file and will modify the user categories in that file.
        /// </summary>
        /// <param name="editorSite"></param>
        /// <param name="input"></param>
        public override void Init(IEditorSite editorSite, IEditorInput input)
        {
            base.Init(editorSite, input);

            // The editor is tied to a file 
            FileEditorInput inputFile = input as FileEditorInput;
            // A file input ties the manager to that file and refreshes the title when the file's
            // properties change; any other input gets a manager with no file behind it.
            if (inputFile != null)
            {
                categoriesManager = new CategoriesManager(inputFile.File);
                inputFile.File.PropertyChanged +=
                    new PropertyChangedHandler(this.InputFile_PropertyChanged);
            }
            else
                categoriesManager = new CategoriesManager();

            // Called before the Modified handler is attached, so the title starts from the current
            // dirty state.
            UpdateTitle();

            // Categories manager must be defined at this point
            Assert.IsNotNull(categoriesManager);
            // Any change made through the manager marks the editor dirty, which in turn updates
            // the title through OnPropertyChanged.
            categoriesManager.Modified += new EventHandler(this.CategoriesManager_Modified);
        }

        public override void InitializeUIComponents()
        {
            base.InitializeUIComponents();
            // The editor registers itself as selection provider but its Selection getter always
            // returns null and its setter ignores the value.
            EditorSite.SelectionProvider = this;

            categoriesControl = new CategoriesControl(categoriesManager);
        }

        public override Control Control
        {
            get { return categoriesControl; }
        }

        /// <summary>
        /// Disposes the editor's resources.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            // The control is disposed only when it exists and has not already been disposed, and
            // the field is cleared so later Control reads return null.
            if (categoriesControl != null && !categoriesControl.IsDisposed)
            {
                categoriesControl.Dispose();
            }
            categoriesControl = null;
        }

        protected override void OnPropertyChanged(PropertyChangedArgs pca)
        {
            base.OnPropertyChanged(pca);

            if (pca.Name == "IsDirty")
                UpdateTitle();
        }

        /// <summary>
        /// Writes the current categories file to disk
        /// </summary>
        /// <param name="monitor">progress monitor</param>
        public override void DoSave(IProgressMonitor monitor)
        {
            // A manager without a definition file has nowhere to write; then nothing is saved and
            // the dirty flag stays set.
            string definitionUri =
                categoriesManager.DefinitionFile != null ? categoriesManager.DefinitionFile.URI : null;

            if (definitionUri != null)
            {
                categoriesManager.Write(definitionUri, monitor);
                IsDirty = false;
            }
        }

        private void UpdateTitle()
        {
            // The asterisk shows unsaved changes, for example "Sales.cat*" while IsDirty is true.
            this.Title = EditorInput.Name + (IsDirty ? "*" : "");
        }

        private void InputFile_PropertyChanged(object sender, PropertyChangedArgs pca)
        {
            UpdateTitle();
        }

        private void CategoriesManager_Modified(object sender, EventArgs e)
        {
            IsDirty = true;
        }
    }

    /// <summary>
    /// Categories Editor Plugin startup
    /// </summary>
    public class CategoriesEditorPluginStartup : IStartup
    {
        public void RunAtStartup() {}
    }
}
