/*
 * Holds the report display settings as plain properties with built-in defaults. These cover
 * header, cell, subtotal and total colors and fonts, break colors for diagrams, pools and lanes,
 * header row height and header text wrapping. Through ICustomTypeDescriptor, the filtered
 * GetProperties wraps every property in a PreferencesPropertyDescriptor, so tools that inspect it
 * through TypeDescriptor, such as a property grid, see names, categories and descriptions taken
 * from resource strings. All other descriptor queries fall through to the default reflection-based
 * metadata. ReportPreferencesPage fills an instance from stored preferences and writes it back.
 */
using System;

using System.ComponentModel;
using LANRITEC.Core.Runtime;

using System.Drawing;

namespace LANRITEC.Analysis.Core.Preferences
{
    public class PreferencesContainer : ICustomTypeDescriptor
    {
        /// <summary>
        /// These defaults hold until ReportPreferencesPage overwrites them from stored preferences.
        /// Any key that is missing or empty in storage keeps its default here.
        /// </summary>
        int headerRowHeight = 35;
        Color headerCellColor = Color.Gray;

        Color poolBreakColor = Color.LightCyan;
        Color laneBreakColor = Color.Wheat;
        Color diagramBreakColor = Color.LightSteelBlue;

        bool wrapHeaderCellText = true;

        /// <summary>
        /// All four fonts default to the same face and size, but each is a separate Font instance.
        /// </summary>
        Font headerfont = new Font("Microsoft Sans Serif", 8.25f);
        Font cellfont = new Font("Microsoft Sans Serif", 8.25f);

        Color headerfontcolor = Color.White;
        Color cellfontcolor = Color.Black;

        Color subtotalscolor = Color.LightYellow;
        Font subtotalsfont = new Font("Microsoft Sans Serif", 8.25f);
        Color subtotalsfontcolor = Color.Black;
        
        Color totalscolor = Color.LightSeaGreen;
        Font totalsfont = new Font("Microsoft Sans Serif", 8.25f);
        Color totalsfontcolor = Color.Black;

        /// <summary>
        /// Setters store values as given, without any checks.
        /// </summary>
        public Color SubTotalsColor
        {
            get {return subtotalscolor;}
            set {subtotalscolor = value;}
        }

        public Color SubTotalsFontColor
        {
            get { return subtotalsfontcolor; }
            set { subtotalsfontcolor = value; }
        }

        public Color TotalsColor
        {
            get { return totalscolor;}
            set {totalscolor = value; }
        }

        public Color TotalsFontColor
        {
            get { return totalsfontcolor; }
            set { totalsfontcolor = value; }
        }

        /// <summary>
        /// FontConverter lets property grids show and parse the font as a single text value, the
        /// same form the preferences page stores.
        /// </summary>
        [TypeConverterAttribute(typeof(FontConverter))]
        public Font TotalsFont
        {
            get { return totalsfont; }
            set { totalsfont = value; }
        }

        [TypeConverterAttribute(typeof(FontConverter))]
        public Font SubTotalsFont
        {
            get { return subtotalsfont; }
            set { subtotalsfont = value; }
        }

        [TypeConverterAttribute(typeof(FontConverter))]
        public Font HeaderFont
        {
            get { return headerfont; }
            set { headerfont = value;}
        }

        [TypeConverterAttribute(typeof(FontConverter))]
        public Font CellFont
        {
            get { return cellfont; }
            set { cellfont = value ; }
        }


        public Color HeaderFontColor
        {
            get {return headerfontcolor ; }
            set {headerfontcolor = value ;}
        }

        public Color CellFontColor
        {
            get { return cellfontcolor; }
            set { cellfontcolor = value; }
        }

        public int HeaderRowHeight
        {
            get { return headerRowHeight; }
            set { headerRowHeight = value;}
        }

        public Color HeaderCellColor
        {
            get { return headerCellColor; }
            set { headerCellColor = value; }
        }


        public Color DiagramBreakColor
        {
            get { return diagramBreakColor; }
            set { diagramBreakColor = value; }
        }

        public Color PoolBreakColor
        {
            get { return poolBreakColor; }
            set { poolBreakColor = value; }
        }

        public Color LaneBreakColor
        {
            get { return laneBreakColor; }
            set { laneBreakColor = value; }
        }

        public bool WrapHeaderCellText
        {
            get { return wrapHeaderCellText; }
            set { wrapHeaderCellText = value ; }
        }

        #region ICustomTypeDescriptor Member

        /// <summary>
        /// Only this overload localizes. Each default descriptor selected by the filter is wrapped,
        /// so DisplayName, Category and Description come from resources while values are still read
        /// and written through the original descriptor.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] filter)
        {
            PropertyDescriptorCollection baseprops = TypeDescriptor.GetProperties(this.GetType(), filter);
            PropertyDescriptor[] newprops = new PropertyDescriptor[baseprops.Count];
            for (int i = 0; i < baseprops.Count; i++)
            {
                newprops[i] = new PreferencesPropertyDescriptor(baseprops[i], filter);

                string s = baseprops[i].DisplayName;
                string ss = ((PreferencesPropertyDescriptor)newprops[i]).DisplayName;
            }
            return new PropertyDescriptorCollection(newprops);
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            // Passing true for noCustomTypeDesc makes TypeDescriptor skip this class's own
            // ICustomTypeDescriptor implementation. Without it, each call would come back here and
            // recurse endlessly.
            return TypeDescriptor.GetAttributes(this, true);
        }

        String ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        String ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // The unfiltered overload returns the plain reflection descriptors, so callers that
            // ask without a filter see untranslated names.
            return TypeDescriptor.GetProperties(this, true);
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor's values live on this instance, so it owns every property.
            return this;
        }

        #endregion
    }
}
