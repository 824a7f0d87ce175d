/*
 * Holds per-adapter-kind color scheme text for BPMN shapes and reads and writes it as a small XML
 * file under the plugin's state folder. The default instance is built lazily from a path kept in
 * workbench preferences, and changing that preference reloads the same instance in place. Other
 * instances come from LoadScheme or CreateEmptyColorScheme; the latter writes an untitled file at
 * a new GUID-named path right away. Save writes a root element carrying the scheme name, then one
 * shape-scheme element per kind with non-empty text, and loading reads those elements back by
 * their numeric id.
 */
using System;
using System.IO;
using Path = System.IO.Path;
using System.Xml;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Editors.BPMN.ColorScheme
{
    public class BPMNColorScheme
    {
        #region preference node names

        public const string ColorSchemePreferencesSection = "LANRITEC.GUI.Editors.Preferences.ColorScheme";
        public const string ColorSchemePreferencesName = "default-scheme";
        public static readonly string SchemeLocationPath = Platform.GetPluginStateLocation(EditorsPlugin.Plugin).Append("color-scheme").ToOSString();
        /// <summary>
        /// SchemeLocationPath is declared above, so it is already set when this runs, and the file
        /// name is a constant, so field order does not matter for it.
        /// </summary>
        public static readonly string DefaultColorSchemePath = Path.Combine(SchemeLocationPath, DefaultSchemeFileName);
        public const string DefaultSchemeFileName = "obdevo-default.bpmn-scheme";

        #endregion

        #region Color Scheme Locations

        public const string DefaultExt = ".bpmn-scheme";
        private static readonly String Untitled = "untitled";
        public const string ColorSchemeLocation = "color-scheme";
        private const string defaultName = "Obdevo Default";

        #endregion

        #region XML Tags

        private const string tagRoot = "bpmn-color-scheme";
        private const string tagShapeScheme = "shape-scheme";
        const string attName = "name";
        const string attId = "id";

        #endregion

        /// <summary>
        /// Maps each adapter kind to the raw inner XML of its shape-scheme element, trimmed on
        /// load; a kind with no entry has no scheme.
        /// </summary>
        private Dictionary<BPMNAdapterKind, string> hashScheme = new Dictionary<BPMNAdapterKind, string>();

        private static BPMNColorScheme defaultScheme = null;
        private BPMNColorScheme() { }

        public static BPMNColorScheme DefaultColorScheme
        {
            get
            {
                // If the preferred file is missing, LoadScheme returns null without touching this
                // instance, so it keeps an empty map and the default name, but FileName is still
                // set to that path.
                if (defaultScheme == null)
                {
                    defaultScheme = new BPMNColorScheme();
                    defaultScheme.SchemeName = defaultName;
                    defaultScheme.IsDefault = true;
                    // The return value is ignored because the instance is filled in place; a name
                    // attribute on the root replaces defaultName, and an empty one becomes
                    // untitled.
                    LoadScheme(DefaultColorSchemeLocation, defaultScheme);            
                    defaultScheme.FileName = DefaultColorSchemeLocation;
                }
                return defaultScheme;
            }
        }

        internal static String DefaultColorSchemeLocation
        {
            get
            {
                // Falls back to DefaultColorSchemePath when the preference is not set.
                return ((IReadOnlyPreferences)GUIPlugin.Workbench.Preferences).GetValue(ColorSchemePreferencesSection, ColorSchemePreferencesName, DefaultColorSchemePath);
            }
            set
            {
                // Empty or nonexistent paths are ignored, so the stored preference only changes to
                // a file that exists at that moment.
                if (string.IsNullOrEmpty(value) || !File.Exists(value))
                    return;
                GUIPlugin.Workbench.Preferences.SetValue(ColorSchemePreferencesSection, ColorSchemePreferencesName, value);
                // Reading DefaultColorScheme first creates the instance from the new preference if
                // needed, so on first access the file is loaded twice, and defaultScheme is
                // non-null on the next line.
                LoadScheme(DefaultColorSchemeLocation, DefaultColorScheme);
                defaultScheme.FileName = DefaultColorSchemeLocation;
            }
        }

        public string GetSchemeFor(BPMNAdapterKind bpmnAdapter)
        {
            // Returns null for kinds without an entry; SaveScheme skips null and empty text alike.
            return hashScheme.ContainsKey(bpmnAdapter) ?
                hashScheme[bpmnAdapter] : null;
        }

        internal string SetSchemeFor(BPMNAdapterKind bpmnAdapter, string scheme)
        {
            // Replaces any existing entry and returns the assigned text.
            return hashScheme[bpmnAdapter] = scheme;
        }

        private String schemeName = null;
        public String SchemeName
        {
            get { return schemeName; }
            private set { schemeName = value; }
        }
        
        internal void SetSchemeName(string schemeName)
        {
            this.SchemeName = schemeName;
        }

        private bool isDefault = false;
        public bool IsDefault
        {
            get { return isDefault; }
            private set { isDefault = value; }
        }


        private String fileName = null;
        public String FileName
        {
            get { return fileName; }
            private set { fileName = value; }
        }

        internal void Clear()
        {
            // LoadScheme calls this before parsing, so a reload drops kinds the file no longer
            // contains.
            hashScheme = new Dictionary<BPMNAdapterKind, string>();
        }

        internal static BPMNColorScheme LoadScheme(String fileName)
        {
            return LoadScheme(fileName, null);
        }

        internal static String CreateNewLocation()
        {
            // Gives a unique path such as SchemeLocationPath combined with a new GUID plus
            // ".bpmn-scheme".
            return Path.Combine(SchemeLocationPath, Guid.NewGuid().ToString() + DefaultExt);
        }

        internal static BPMNColorScheme CreateEmptyColorScheme()
        {
            String fileName = CreateNewLocation();
            BPMNColorScheme scheme = new BPMNColorScheme()
            {
                SchemeName = Untitled,
                FileName = fileName
            };
            // The file then holds only the XML declaration and a root named untitled; the bool
            // from Save is not checked.
            scheme.Save();
            return scheme;
        }

        private static BPMNColorScheme LoadScheme(String fileName, BPMNColorScheme theScheme)
        {
            if (!File.Exists(fileName))
                return null;

            // FileName is set only on a new instance; a passed-in instance keeps its own FileName.
            BPMNColorScheme scheme = theScheme ?? new BPMNColorScheme() { FileName = fileName };

            #region Define local variables

            XmlReader xmlReader = null;
            XmlReaderSettings settings =
                new XmlReaderSettings()
                {
                    ConformanceLevel = ConformanceLevel.Auto,
                    IgnoreComments = true,
                    IgnoreProcessingInstructions = true,
                    CloseInput = true,
                };

            #endregion

            try
            {
                #region Create an XML reader object. // Read the contents of the schema file.

                scheme.Clear();
                xmlReader = XmlReader.Create(new StreamReader(fileName, Encoding.UTF8), settings);

                #endregion

                bool success = true;
                bool readNext = true;
                int prevErrLine = -1;
                int prevErrCol = -1;
                // On an XmlException the error position is recorded and Read is tried again; a
                // second error at the same line and column ends the loop. For example, an error at
                // 3:5 is recorded, and if the next Read fails at 3:5 again, success becomes false.
                while (success && !xmlReader.EOF)
                {
                    // Read the next line.
                    if (readNext)
                    {
                        try
                        {
                            success = xmlReader.Read();
                        }
                        catch (XmlException error)
                        {
                            success = !(prevErrCol == error.LinePosition && prevErrLine == error.LineNumber);
                            prevErrCol = error.LinePosition;
                            prevErrLine = error.LineNumber;
                            continue;
                        }
                        // Read returns false at the end of input; continue lets the loop condition
                        // stop on success being false.
                        if (!success)
                        {
                            // There are no more lines left to read so exit now.
                            continue;
                        }
                    }
                    // readNext is false only after ReadInnerXml, which already moved the reader
                    // past the element; calling Read again would skip that next node, such as an
                    // adjacent shape-scheme element.
                    readNext = true;

                    // Determine what type of element the line contains.
                    if (xmlReader.NodeType != XmlNodeType.Element)
                        continue;

                    String nodeName = xmlReader.Name;

                    if (nodeName == tagRoot)
                    {
                        try
                        {
                            String schemeName = xmlReader.GetAttribute(attName);
                            scheme.SchemeName = string.IsNullOrEmpty(schemeName) ? Untitled : schemeName;
                        }
                        catch (Exception) { }
                    }

                    // The root element falls through to here and is skipped.
                    if (nodeName != tagShapeScheme)
                        continue;

                    try
                    {
                        String idText = xmlReader.GetAttribute(attId);
                        // A missing or non-numeric id throws, is traced, and that element is
                        // skipped; numbers not defined in the enum are still stored.
                        BPMNAdapterKind shapeId = (BPMNAdapterKind)short.Parse(idText);
                        String schemeText = xmlReader.ReadInnerXml();
                        readNext = false;
                        // The text keeps any child markup as raw XML, because ReadInnerXml returns
                        // markup, not just text.
                        scheme.hashScheme[shapeId] = schemeText.Trim();
                    }
                    catch (Exception eError)
                    {
                        Trace.WriteLine(eError);
                    }
                }
            }
            catch
            {
                // Failures outside the per-element handlers, such as the file failing to open,
                // yield null; a passed-in instance has already been cleared by then.
                scheme = null;
            }
            finally
            {
                #region Close the tag handler.

                try
                {
                    // CloseInput is set, so closing the reader also closes the StreamReader.
                    if (xmlReader != null) xmlReader.Close();
                }
                catch (Exception) { }

                #endregion
            }

            return scheme;
        }

        internal bool Save()
        {
            // A null FileName makes the StreamWriter constructor throw, which SaveScheme catches
            // and reports as false.
            return SaveScheme(this, this.FileName);
        }

        internal static bool SaveScheme(BPMNColorScheme scheme, String fileName)
        {
            if (scheme == null)
                return false;

            try
            {
                // The false argument overwrites the file rather than appending.
                using (StreamWriter streamWriter = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    // Write the scheme to file.
                    streamWriter.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?> ");
                    // Escape converts apostrophes and other markup characters so the name fits
                    // inside the single-quoted attribute.
                    streamWriter.WriteLine(string.Format("<{0} {1}='{2}'>", tagRoot, attName, System.Security.SecurityElement.Escape(scheme.SchemeName)));
                    
                    // Kinds are written in enum value order. The name attribute holds the enum
                    // name, and the loader reads only id, e.g. a kind with value 3 gets id='3'.
                    foreach (BPMNAdapterKind bpmnAdapter in Enum.GetValues(typeof(BPMNAdapterKind)))
                    {
                        String bpmnScheme = scheme.GetSchemeFor(bpmnAdapter);
                        if (string.IsNullOrEmpty(bpmnScheme))
                            continue;

                        streamWriter.WriteLine(string.Format("<{0} {1}='{2}' {3}='{4}'>"
                                                            , tagShapeScheme, attName, bpmnAdapter
                                                            , attId, (int)bpmnAdapter));
                        // The text is written without escaping, so it must already be valid XML
                        // content to be read back as inner XML.
                        streamWriter.WriteLine(bpmnScheme);
                        streamWriter.WriteLine(string.Format("</{0}>", tagShapeScheme));
                    }
                    streamWriter.WriteLine(string.Format("</{0}>", tagRoot));
                }
            }
            catch
            {
                // Any I/O error returns false, and the file may be left partly written.
                return false;
            }

            return true;
        }
    }
}
