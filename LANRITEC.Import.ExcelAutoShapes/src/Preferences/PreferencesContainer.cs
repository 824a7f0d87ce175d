/*
 * Holds an editable copy of the import preferences for a property grid. The constructor loads the
 * current values from the static Conversion.Preferences settings, and the properties read and
 * write only the private fields. When filtered properties are requested through
 * ICustomTypeDescriptor, each public property descriptor is wrapped in a
 * PreferencesPropertyDescriptor. The other interface members forward to the default TypeDescriptor
 * lookups with custom descriptors bypassed.
 */
using System;
using System.ComponentModel;

namespace LANRITEC.Import.ExcelAutoShapes.Preferences
{
    public class PreferencesContainer : ICustomTypeDescriptor
    {
        /// <summary>
        /// These defaults and the strategy initialiser below are replaced in the constructor by the
        /// stored preferences.
        /// </summary>
        private bool _ignorelegends = false;
        private bool _friendlyIds = true;
        private bool _rawalternativetext = false;
        private bool _useSOX = false;

        public Conversion.Preferences.FlowChartStrategy Strategy
        {
            get { return (_strategy); }
            set { _strategy = value; }
        }
        public bool UseSOX
        {
            get { return (_useSOX); }
            set { _useSOX = value; }
        }
        public bool IgnoreLegends
        {
            get { return (_ignorelegends); }
            set { _ignorelegends = value; }
        }
        /// <summary>
        /// Backed by the _friendlyIds field and loaded from Preferences.FriendlyIDs, the flag that
        /// IDHelper.Id consults to choose CanonicalName over ID.
        /// </summary>
        public bool CanonicalIDs
        {
            get { return (_friendlyIds); }
            set { _friendlyIds = value; }
        }
        public bool RawAlternativeText
        {
            get { return (_rawalternativetext); }
            set { _rawalternativetext = value; }
        }
        
        /// <summary>
        /// Field initialisers run before the constructor body, so the Strategy assignment in the
        /// constructor overrides this value.
        /// </summary>
        private Conversion.Preferences.FlowChartStrategy _strategy =
                                  Conversion.Preferences.FlowChartStrategy.AutoShapeType_msoShapeFlowchart;

        public PreferencesContainer()
        {
            // initialize persistent configuration
            this.CanonicalIDs = Conversion.Preferences.FriendlyIDs;
            this.RawAlternativeText = Conversion.Preferences.RawAlternativeText;
            this.Strategy = Conversion.Preferences.Strategy;
            this.IgnoreLegends = Conversion.Preferences.IgnoreLegends;
            this.UseSOX = Conversion.Preferences.UseSOX;
        }
        #region ICustomTypeDescriptor Members

        public PropertyDescriptorCollection GetProperties(Attribute[] filter)
        {
            // Descriptors come from the type with the given attribute filter, so only matching
            // public properties are wrapped, and each wrapper receives the same filter.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this.GetType(), filter);
            PropertyDescriptor[] tdc = new PropertyDescriptor[pdc.Count];

            for (int i = 0; i < pdc.Count; i++)
            {
                tdc[i] = new PreferencesPropertyDescriptor(pdc[i], filter);
            }
            return (new PropertyDescriptorCollection(tdc));
        }

        public AttributeCollection GetAttributes()
        {
            // Passing true makes TypeDescriptor ignore this class's own ICustomTypeDescriptor
            // implementation, which stops the lookup from recursing back into these methods.
            return (TypeDescriptor.GetAttributes(this, true));
        }

        public string GetClassName()
        {
            return (TypeDescriptor.GetClassName(this, true));
        }

        public string GetComponentName()
        {
            return (TypeDescriptor.GetComponentName(this, true));
        }

        public TypeConverter GetConverter()
        {
            return (TypeDescriptor.GetConverter(this, true));
        }

        public EventDescriptor GetDefaultEvent()
        {
            return (TypeDescriptor.GetDefaultEvent(this, true));
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return (TypeDescriptor.GetEvents(this, attributes, true));
        }

        public EventDescriptorCollection GetEvents()
        {
            return (TypeDescriptor.GetEvents(this, true));
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return (TypeDescriptor.GetDefaultProperty(this, true));
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Unlike the filtered overload, this returns the plain descriptors without wrapping
            // them.
            return (TypeDescriptor.GetProperties(this, true));
        }

        public object GetEditor(Type editorBaseType)
        {
            return (TypeDescriptor.GetEditor(this, editorBaseType, true));
        }
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor is reported as owned by this container.
            return (this);
        }
        #endregion
    }
}
