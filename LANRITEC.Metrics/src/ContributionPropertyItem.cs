using System;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI;

namespace LANRITEC.Metrics
{
    /// <summary>
    /// Represents a contribution property item.
    /// </summary>
    /// <remarks>
    /// <para>Internally, it has three properties: Visible, Enabled, Separator. They have corresponding members.</para>
    /// </remarks>
    public class ContributionPropertyItem : IContributionPropertyItem, IDisposable
    {
        /// <summary>Property name of <code>Visible</code>.</summary>
        public const string VISIBLE = "Visible";
        /// <summary>Property name of <code>Enabled</code>.</summary>
        public const string ENABLED = "Enabled";

        private PropertyChangedHandler propertyChanged;

        /// <summary>Initializes a new instance of <see cref="ContributionPropertyItem"/>.</summary>
        public ContributionPropertyItem() : this(null)
        {
        }

        private string identifier = null;
        private IContributionPropertyManager parent = null;

        /// <summary>Initializes a new instance of <see cref="ContributionPropertyItem"/>.</summary>
        /// <param name="identifier">Identifier of this <code>ContributionPropertyItem</code> object.</param>
        public ContributionPropertyItem(string identifier)
        {
            // Null is accepted and is what the parameterless constructor passes, so code reading
            // Identifier must allow for null.
            this.identifier = identifier;
        }

        /// <summary>
        /// The identifier of this <code>ContributionPropertyItem</code> object.
        /// </summary>
        /// <remarks>
        /// <para>This identifier is usually used for identifying the item belongs to group what.</para>
        /// </remarks>
        public virtual string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }        

        /// <summary>
        /// <code>true</code> if the associated operation (if any) should be visible;
        /// <code>false</code> otherwise.
        /// </summary>
        public virtual bool Visible
        {
            // Always true here and the setter discards its value, so an item is visible unless a
            // subclass overrides both accessors.
            get { return true; }
            set { }
        }

        /// <summary>
        /// <code>true</code> if the associated operation (if any) should be enabled;
        /// <code>false</code> otherwise.
        /// </summary>
        public virtual bool Enabled
        {
            // Always true and the setter is a no-op; subclasses that track enablement must
            // override the getter and setter together.
            get { return true; }
            set { }
        }

        /// <summary>
        /// <code>true</code> if this item signifies the marker for dynamic contribution items, <code>false</code> otherwise.
        /// </summary>
        public virtual bool IsGroupMarker
        {
            // Read-only, with no backing field; only a subclass override can mark an item as a
            // group marker.
            get { return false; }
        }

        /// <summary>
        /// <code>true</code> if this item represents a separator, <code>false</code> otherwise.
        /// </summary>
        public virtual bool Separator
        {
            // Base items are never separators; assigning true has no effect unless a subclass
            // overrides this property.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets/sets the parent.
        /// </summary>
        public virtual IContributionPropertyManager Parent
        {
            // Not set by either constructor; stays null until a manager assigns it.
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Updates whether the menu item is visible or enabled.
        /// </summary>
        /// <remarks>
        /// <para>The default implementation does nothing.</para>
        /// </remarks>
        public virtual void Update()
        {
        }

        #region IPropertyChanged Members

        /// <summary>Indicates a property has been changed, <see cref="PropertyChangedHandler"/>.</summary>
        public event PropertyChangedHandler PropertyChanged
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler while the delegate field is rebuilt.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { propertyChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { propertyChanged -= value; }
        }
        
        /// <summary>Fires the event.</summary>
        /// <param name="name">Name of the changed property.</param>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected void FirePropertyChanged(string name, Object oldValue, Object newValue)
        {
            // The null check skips raising the event when no listener has subscribed; the field is
            // read twice, so a handler removed on another thread between the check and the call
            // could leave it null.
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedArgs(name, oldValue, newValue));
        }

        #endregion

        /// <summary>
        /// Disposes this item.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
