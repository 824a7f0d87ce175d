/*
 * Abstract base for menu and toolbar actions that subclasses complete by supplying Run. The
 * configuration-element constructor reads attributes and child elements into protected fields and
 * validates the required ones. It also splits the menu and toolbar paths into a location and a
 * group, and turns accelerator text into a Keys value through a lazily built alias table. The
 * Text, Description, Icon, Enabled, Visible and Checked setters raise PropertyChanged only when
 * the value actually changes, through FirePropertyChanged, which logs a failing dispatch status.
 * The action also adapts itself as an IWorkbenchAdapter that reports its own label and icon.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Resources;
using LANRITEC.GUI.Plugin;
using XPTable.Models;

namespace LANRITEC.GUI.Actions
{
    /// <summary>
    /// Class that implements basic properties for an action to be used in menus and toolbars.
    /// </summary>
    public abstract class Action : IAction, IAdaptable, IWorkbenchAdapter, ITreeAdapter
    {
        #region Changed property helper

        /// <summary>
        /// Property names passed by the setters to FirePropertyChanged, so listeners can tell which
        /// property changed from the args' name.
        /// </summary>
        public const string TEXT = "Text";
        public const string DESCRIPTION = "Description";
        public const string ICON = "Icon";
        public const string ENABLED = "Enabled";
        public const string VISIBLE = "Visible";
        public const string CHECKED = "Checked";

        /// <summary>
        /// Fires a property change
        /// </summary>
        /// <param name="name"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected void FirePropertyChanged(string name, object oldValue, object newValue)
        {
            // The helper reports the dispatch outcome as an IStatus; a non-OK status goes only to
            // GUIPlugin.Log, because this method returns void and so setter callers never see it.
            IStatus status = EventInvocationHelper<PropertyChangedHandler>
                .Invoke<object, PropertyChangedArgs>(propertyChangedEvent, this, new PropertyChangedArgs(name, oldValue, newValue));
            if (!status.IsOK)
            {
                GUIPlugin.Log(status);    
            }
        }

        #endregion

        #region XML attribute values constants

        /// <summary>
        /// Attribute names read by the configuration-element constructor; the last segment of the
        /// menubarPath and toolbarPath values is taken as the group.
        /// </summary>
        public const string attId = "id";
        public const string attName = "name";
        public const string attTooltip = "tooltip";
        public const string attAccelerator = "accelerator";
        public const string attMenuPath = "menubarPath";
        public const string attToolbarPath = "toolbarPath";
        public const string attHelpContextId = "helpContextId";
        public const string attIcon = "icon";
        public const string attClass = "class";
        public const string attEnablesFor = "enablesFor";
        public const string attVisibleFor = "visibleFor";
        public const string attStyle = "style";
        public const string attState = "state";
        public const string attRetarget = "retarget";
        public const string attRadioGroup = "radioGroup";

        /// <summary>
        /// Child element names checked by the constructor when the enablesFor or visibleFor
        /// attribute is absent.
        /// </summary>
        public const string tagEnablement = "enablement";
        public const string tagVisibility = "visibility";
        public const string tagSelection = "selection";

        /// <summary>
        /// Compared with == against attribute values, so only an exact, case-sensitive match counts
        /// as true; null or any other text counts as false.
        /// </summary>
        public static string trueValue = "true";

        /// <summary>
        /// Values of the style attribute recognised by the constructor's switch; anything else,
        /// including a missing attribute, yields PushButton.
        /// </summary>
        protected const string attValPushButton = "pushButton";
        protected const string attValCheckBox = "checkBox";
        protected const string attValRadioButton = "radioButton";
        protected const string attValDropDownMenu = "dropDown";

        #endregion

        #region IAction Members

        /// <summary>
        /// Run the action; implementors are required to override this
        /// method.
        /// </summary>
        public abstract void Run();

        #endregion

        #region fields
        protected string identifier = null;
        protected string text = null;
        protected string description = null;
        protected ImageDescriptor imageDescriptor = null;
        protected Keys accelerator = Keys.None;
        protected bool enabled = true;
        protected bool visible = true;
        protected bool isChecked = false;
        protected ActionStyles style = ActionStyles.PushButton;
        protected string className = null;

        //Toolbar location 
        protected string toolbarId = null; // null = no toolbar | "" = normal toolbar | ? = custom toolbar 
        /// <summary>
        /// Group within the toolbar, taken from the last segment of toolbarPath.
        /// </summary>
        protected string toolbarGroupId = null;

        //Menu location
        protected string menuPath = null;
        /// <summary>
        /// Group within the menu, taken from the last segment of menubarPath, while menuPath keeps
        /// everything before the last slash.
        /// </summary>
        protected string menuGroup = null;

        //Enablement/Visibility selection
        protected string enablesFor = null;
        protected string visibleFor = null;

        protected string helpContextId = null;

        /// <summary>
        /// The configuration-element constructor turns a missing radioGroup into an empty string;
        /// the other constructors leave it null.
        /// </summary>
        protected string radioGroup = null;

        /// <summary>
        /// Each is created only when its attribute or its child element is present, so null means
        /// no selection rule was configured.
        /// </summary>
        protected SelectionEnabler enablement = null;
        protected SelectionEnabler visibility = null;
        #endregion fields

        /// <summary>
        /// Backing delegate for PropertyChanged; the add and remove accessors lock on the instance
        /// while changing it.
        /// </summary>
        private PropertyChangedHandler propertyChangedEvent;

        /// <summary>
        /// The default ctor to instantiate an action.
        /// </summary>
        public Action()
        {
        }

        /// <summary>
        /// The default ctor to instantiate an action based on a config element.
        /// </summary>
        /// <param name="configElement"></param>
        public Action(IConfigurationElement configElement)
        {
            // The identifier is required even for retarget actions; since the check fails on null
            // or empty, the message always ends with an empty identifier.
            identifier = configElement.GetAttribute(attId);
            if (string.IsNullOrEmpty(identifier))
            {
                throw new CoreException(new Status(StatusSeverities.Error, 
                    "LANRITEC.GUI", 
                    0, 
                    "Invalid extension (missing identifier): " + identifier, 
                    null));
            }

            // A retarget action may omit both name and class; every other action must declare both
            // or the constructor throws CoreException.
            bool isRetarget = trueValue == configElement.GetAttribute(attRetarget);

            text = configElement.GetAttribute(attName);
            if (!isRetarget && string.IsNullOrEmpty(text))
            {
                throw new CoreException(new Status(StatusSeverities.Error, 
                    "LANRITEC.GUI", 0, "Invalid extension (missing name): " + identifier, null));
            }

            className = configElement.GetAttribute(attClass);
            if (!isRetarget && string.IsNullOrEmpty(className))
            {
                throw new CoreException(new Status(StatusSeverities.Error, 
                    "LANRITEC.GUI", 0, "Invalid extension (missing className): " + identifier, null));
            }


            description = configElement.GetAttribute(attTooltip);
            helpContextId = configElement.GetAttribute(attHelpContextId);
            enablesFor = configElement.GetAttribute(attEnablesFor);
            visibleFor = configElement.GetAttribute(attVisibleFor);


            // The icon value is resolved against the identifier of the plugin descriptor that
            // declares the extension.
            string iconValue = configElement.GetAttributeAsIs(attIcon);
            imageDescriptor = ImageDescriptor.FromXmlAttribute(configElement.Extension.PluginDescriptor.Identifier, iconValue);

            string accelText = configElement.GetAttribute(attAccelerator);
            // Unrecognised parts of the accelerator text are dropped rather than rejected; see
            // InternalParseAccelerator.
            accelerator = ParseAccelerator(accelText);

            string initialState = configElement.GetAttribute(attState);
            isChecked = trueValue == initialState;

            radioGroup = configElement.GetAttribute(attRadioGroup);
            if (radioGroup == null) radioGroup = string.Empty;

            string initialStyle = configElement.GetAttribute(attStyle);
            // A null style value also falls through to default, so PushButton is the style
            // whenever the attribute is missing.
            switch (initialStyle)
            {
                case attValCheckBox: style = ActionStyles.CheckBox;
                    break;
                case attValDropDownMenu:
                    style = ActionStyles.DropDownMenu;
                    break;
                case attValRadioButton:
                    style = ActionStyles.RadioButton;
                    break;
                default:
                    style = ActionStyles.PushButton;
                    break;
            }

            // Both branches pass the whole configuration element to SelectionEnabler; only the
            // trigger differs, either the attribute or at least one enablement child.
            if (configElement.GetAttribute(attEnablesFor) != null)
            {
                enablement = new SelectionEnabler(configElement);
            }
            else
            {
                // This local shadows the field, which is why the field is assigned through
                // this.enablement.
                IConfigurationElement[] enablement = configElement.GetChildren(tagEnablement);
                if (enablement.Length > 0)
                    this.enablement = new SelectionEnabler(configElement);
            }

            if (configElement.GetAttribute(attVisibleFor) != null)
            {
                // The extra true argument is the only difference from the enablement case.
                visibility = new SelectionEnabler(configElement, true);
            }
            else
            {
                IConfigurationElement[] visibility = configElement.GetChildren(tagVisibility);
                if (visibility.Length > 0)
                    this.visibility = new SelectionEnabler(configElement, true);
            }

            string menubarPath = configElement.GetAttribute(attMenuPath);
            string toolbarPath = configElement.GetAttribute(attToolbarPath);


            string menuGroup = null;
            string toolbarGroup = null;

            // The path is split at its last slash; for example "file/edit/save" gives menuPath
            // "file/edit" and menuGroup "save", while "save" with no slash gives menuGroup "save"
            // and a null menuPath.
            if (menubarPath != null)
            {
                int pos = menubarPath.LastIndexOf('/');
                if (pos != -1)
                {
                    menuGroup = menubarPath.Substring(pos + 1);
                    menubarPath = menubarPath.Substring(0, pos);
                }
                else
                {
                    menuGroup = menubarPath;
                    menubarPath = null;
                }
            }

            if (menubarPath != null && menuGroup == null)
                menuGroup = "Additions";

            if (toolbarPath != null)
            {
                int pos = toolbarPath.LastIndexOf('/');

                if (pos != -1)
                {
                    toolbarGroup = toolbarPath.Substring(pos + 1);
                    toolbarPath = toolbarPath.Substring(0, pos);
                }
                else
                {
                    toolbarGroup = toolbarPath;
                    toolbarPath = null;
                }
            }


            this.menuPath = menubarPath;
            this.menuGroup = menuGroup;

            // "Standard*" is translated to the empty string, which the toolbarId field treats as
            // the normal toolbar.
            if (toolbarPath != null && toolbarPath.Equals("Standard*"))
                toolbarPath = "";

            if (toolbarPath != null && toolbarGroup == null)
                toolbarGroup = "Additions";

            // A null toolbarId means no toolbar, even if a group name was parsed from a slash-free
            // toolbarPath.
            this.toolbarId = toolbarPath;
            this.toolbarGroupId = toolbarGroup;
        }


        /// <summary>
        /// A secondary ctor to initialize className prior to instantiation.
        /// </summary>
        /// <param name="className"></param>
        public Action(string className)
        {
            // Only the class name is set; every other field keeps its declared default, and
            // radioGroup stays null.
            this.className = className;
        }

        /// <summary>
        /// Returns the attribute class
        /// </summary>
        internal string ClassName
        {
            get
            {
                return className;
            }
            set
            {
                className = value;
            }
        }

        /// <summary>
        /// Returns the menu path
        /// </summary>
        internal string MenuPath
        {
            get
            {
                return menuPath;
            }
        }
        /// <summary>
        /// Returns the menu group.
        /// </summary>
        internal string MenuGroup
        {
            get
            {
                return menuGroup;
            }
        }

        /// <summary>
        /// Returns the toolbar ID
        /// </summary>
        internal string ToolbarId
        {
            get
            {
                return toolbarId;
            }
        }

        /// <summary>
        /// Returns the toolbar group ID.
        /// </summary>
        internal string ToolbarGroupId
        {
            get
            {
                return toolbarGroupId;
            }
        }

        /// <summary>
        /// Returns the radio group ID.
        /// </summary>
        internal string RadioGroup
        {
            get
            {
                return radioGroup;
            }
        }

        /// <summary>
        /// Parses the keyboard accelerator from a text string written in
        /// all invariant names and joined by a "+" character for the different keys in the shortcut.
        /// </summary>
        /// <param name="acceleratorText"></param>
        /// <returns></returns>
        public static Keys ParseAccelerator(string acceleratorText)
        {
            // Public entry point; it adds nothing beyond the private parser.
            return InternalParseAccelerator(acceleratorText);
        }

        private static Keys InternalParseAccelerator(string acceleratorText)
        {
            Keys acceleratorKeys = Keys.None;

            if (string.IsNullOrEmpty(acceleratorText))
            {
                return acceleratorKeys;
            }

            // Parts are trimmed so "Ctrl + S" and "Ctrl+S" parse alike; each part is looked up in
            // the alias table first, then parsed by Keys enum name.
            string[] components = acceleratorText.Split('+');
            for (int i = 0; i < components.Length; ++i)
            {
                components[i] = components[i].Trim();
            }

            for (int i = 0; i < components.Length; ++i)
            {
                try
                {
                    // Hashtable returns null for a missing key, which lets ?? fall back to
                    // Enum.Parse; a part that still fails, such as the empty part in "Ctrl+",
                    // throws and is skipped.
                    Object keyObj = KeyNames[components[i]] ?? Enum.Parse(typeof(Keys), components[i]);
                    Keys key = (Keys)keyObj;

                    // Parts are OR-combined, so "Ctrl+Shift+S" yields Keys.Control | Keys.Shift |
                    // Keys.S, and empty or null text yields Keys.None.
                    acceleratorKeys |= key;
                }
                catch
                {
                    // IGNORED, skip the key
                }
            }

            return acceleratorKeys;
        }

        /// <summary>
        /// Built on first access by KeyNames and reused for every later parse.
        /// </summary>
        private static Hashtable keyNames;

        private static Hashtable KeyNames
        {
            get
            {
                if (keyNames == null)
                {
                    // Aliases map short names like Ctrl, Del, Ins and PageDown onto Keys members;
                    // the digit entries matter because Enum.Parse("1") would yield the numeric
                    // value 1, Keys.LButton, rather than Keys.D1.
                    keyNames = new Hashtable(34);
                    keyNames.Add("Enter", Keys.Return);
                    keyNames.Add("F12", Keys.F12);
                    keyNames.Add("F11", Keys.F11);
                    keyNames.Add("F10", Keys.F10);
                    keyNames.Add("End", Keys.End);
                    keyNames.Add("Ctrl", Keys.Control);
                    keyNames.Add("F8", Keys.F8);
                    keyNames.Add("F9", Keys.F9);
                    keyNames.Add("Alt", Keys.Alt);
                    keyNames.Add("F4", Keys.F4);
                    keyNames.Add("F5", Keys.F5);
                    keyNames.Add("F6", Keys.F6);
                    keyNames.Add("F7", Keys.F7);
                    keyNames.Add("F1", Keys.F1);
                    keyNames.Add("F2", Keys.F2);
                    keyNames.Add("F3", Keys.F3);
                    keyNames.Add("PageDown", Keys.Next);
                    keyNames.Add("Ins", Keys.Insert);
                    keyNames.Add("Home", Keys.Home);
                    keyNames.Add("Del", Keys.Delete);
                    keyNames.Add("Shift", Keys.Shift);
                    keyNames.Add("PageUp", Keys.Prior);
                    keyNames.Add("Back", Keys.Back);
                    keyNames.Add("0", Keys.D0);
                    keyNames.Add("1", Keys.D1);
                    keyNames.Add("2", Keys.D2);
                    keyNames.Add("3", Keys.D3);
                    keyNames.Add("4", Keys.D4);
                    keyNames.Add("5", Keys.D5);
                    keyNames.Add("6", Keys.D6);
                    keyNames.Add("7", Keys.D7);
                    keyNames.Add("8", Keys.D8);
                    keyNames.Add("9", Keys.D9);
                }

                return keyNames;
            }
        }

        #region IAction Members

        /// <summary>
        /// Fired on changes.
        /// </summary>
        public event PropertyChangedHandler PropertyChanged
        {
            // Synchronized accessors serialise subscription changes on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                propertyChangedEvent += value; 
            }

            [MethodImpl(MethodImplOptions.Synchronized)]  
            remove
            {
                propertyChangedEvent -= value;
            }
        }

        /// <summary>
        /// Gets sets the id.
        /// </summary>
        public virtual string Identifier
        {
            get
            {
                return identifier;
            }
            set
            {
                identifier = value;
            }
        }

        /// <summary>
        /// Gets sets the text for the action.
        /// </summary>
        public virtual string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Strings are compared by value, so assigning equal text raises no event; the old
                // value is captured before the field changes so listeners get both.
                if (text != value)
                {
                    string old = this.text;
                    this.text = value;
                    FirePropertyChanged(TEXT, old, value);
                }
            }
        }

        /// <summary>
        /// Gets sets the description. For toolbar action this is the tooltip
        /// to be shown.
        /// </summary>
        public virtual string Description
        {
            get
            {
                return description;
            }
            set
            { 
                if (description != value)
                {
                    string old = this.description;
                    this.description = value;
                    FirePropertyChanged(DESCRIPTION, old, value);
                }
            }
        }

        /// <summary>
        /// Gets sets the image descriptor used to render the icon.
        /// </summary>
        public virtual ImageDescriptor Icon
        {
            get
            {
                return imageDescriptor;
            }
            set
            { 
                // Reference comparison means a distinct but equivalent descriptor still raises an
                // Icon change.
                if (!ReferenceEquals(imageDescriptor, value))
                {
                    ImageDescriptor old = imageDescriptor;
                    imageDescriptor = value;
                    FirePropertyChanged(ICON, old, value);
                }
            }
        }

        /// <summary>
        /// Gets sets the accelerator.
        /// </summary>
        public virtual Keys Accelerator
        {
            get
            {
                return accelerator;
            }
            set
            { 
                // Unlike Text or Enabled, changing the accelerator raises no PropertyChanged
                // event.
                accelerator = value; 
            }
        }

        /// <summary>
        /// Gets sets if enabled.
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                return enabled;
            }
            set 
            {
                // The event fires only on a real transition, so repeated assignments of the same
                // value stay silent.
                if (enabled != value)
                {
                    bool old = enabled;
                    this.enabled = value;
                    FirePropertyChanged(ENABLED, old, value);
                }
            }
        }

        /// <summary>
        /// Gets sets if visible.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return visible;
            }
            set 
            {
                if (visible != value)
                {
                    bool old = this.visible;
                    this.visible = value;
                    FirePropertyChanged(VISIBLE, old, value);
                }
            }
        }

        /// <summary>
        /// Gets sets if it is checked.
        /// </summary>
        public virtual bool Checked
        {
            get
            {
                return isChecked;
            }
            set
            {
                // Listeners get the previous and new checked state as boxed booleans.
                if (isChecked != value)
                {
                    bool old = isChecked;
                    this.isChecked = value;
                    FirePropertyChanged(CHECKED, old, value);
                }
            }
        }

        /// <summary>
        /// Gets sets the action style.
        /// </summary>
        public virtual ActionStyles Style
        {
            // Style changes raise no PropertyChanged event either.
            get { return style; }
            set { style = value; }
        }

        #endregion

        #region IAdaptable Members

        /// <summary>
        /// Gets the adapter for the given adapter type.
        /// </summary>
        /// <param name="adapterType">The adapter type.</param>
        /// <returns>The adapter.</returns>
        public object GetAdapter(Type adapterType)
        {
            // Only an exact request for IWorkbenchAdapter returns this instance; any other type,
            // including ITreeAdapter, yields null.
            if (adapterType == typeof(IWorkbenchAdapter))
                return this;

            return null;
        }

        #endregion

        #region IWorkbenchAdapter Members

        /// <summary>
        /// Returns null as there is no parent for an action.
        /// </summary>
        /// <param name="adapted"></param>
        /// <returns></returns>
        public object GetParent(object adapted)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty array as there are no children for an action.
        /// </summary>
        /// <param name="adapted"></param>
        /// <returns></returns>
        public object[] GetChildren(object adapted)
        {
            // A new empty array is returned on each call, so callers may hold or modify it freely.
            return new object[0];
        }

        /// <summary>
        /// Returns the label of the resource.
        /// </summary>
        /// <param name="adapted"></param>
        /// <returns></returns>
        public string GetLabel(object adapted)
        {
            // The label is given only when asked about this same instance, and it goes through the
            // virtual Text so subclass overrides apply.
            if (adapted == this)
                return Text;

            return null;
        }

        /// <summary>
        /// Returns the icon for this resource.
        /// </summary>
        /// <param name="adapted"></param>
        /// <returns></returns>
        public ImageDescriptor GetImageDescriptor(object adapted)
        {
            // As with GetLabel, only this instance gets its icon, read through the virtual Icon
            // property.
            if (adapted == this)
                return Icon;

            return null;
        }

        #endregion
    }
}
