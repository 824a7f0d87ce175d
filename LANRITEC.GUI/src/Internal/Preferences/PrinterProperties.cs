using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using LANRITEC.GUI.Plugin;
using LANRITEC.Core.Runtime.Preferences;

namespace LANRITEC.GUI.Internal.Preferences
{
	/// <summary>
	/// Used to manage the printer properties.
	/// </summary>
	/// <remarks>As a managing class, it allows to save/load the printer properties to/from an XML persistence string or to/from an IPreferences interface. Several functions are provided to permit to access the relevant properties.</remarks>
	public class PrinterProperties 
	{
		/// <summary>
		///Section name for printer settings within a xml preference store 
		///(e.g. {preferences name}.pref)
		/// </summary>
		private const string printer_section = "Printer_Properties";
			
		/// <summary>
		/// The true attribute value in a boolean tag (to write in the xml store).
		/// </summary>
		private const string true_value = "1";

		/// <summary>
		/// The false attribute value in a boolean tag (to write in the xml store).
		/// </summary>
		private const string false_value = "0";

		/// <summary>
		/// A boolean value set to true, if the settings to be restore aren't found on the computer's printers (different possible printers on computers)
		/// </summary>
		private bool settings_not_found = false;
		/// <summary>
		/// The printer margins in hundredths of an inch.
		/// </summary>
		public Rectangle Printer_Margins 
		{
			// Display units are hundredths of an inch. Metric regions get hundredths of a
			// millimetre and others thousandths of an inch, so a left margin of 100 becomes 2540
			// or 1000.
			get 
			{
				Rectangle pMargins = new Rectangle(
					document.DefaultPageSettings.Margins.Left,
					document.DefaultPageSettings.Margins.Top,
					document.DefaultPageSettings.Margins.Right - 
					document.DefaultPageSettings.Margins.Left,
					document.DefaultPageSettings.Margins.Bottom - 
					document.DefaultPageSettings.Margins.Top);
					if (RegionInfo.CurrentRegion.IsMetric)
						pMargins = PrinterUnitConvert.Convert(pMargins, PrinterUnit.Display, 
							PrinterUnit.HundredthsOfAMillimeter);
					else 
						pMargins = PrinterUnitConvert.Convert(pMargins, PrinterUnit.Display, 
							PrinterUnit.ThousandthsOfAnInch);
					return pMargins;
			}
		}

		/// <summary>
		/// A boolean value indicating whether a printer exists on the computer.
		/// </summary>
		public bool Printer_Exists 
		{
			get 
			{ 
				// The null check comes first because document stays null when no printer was
				// installed at construction.
				return document != null && document.PrinterSettings.IsValid;
			}
		}

		/// <summary>
		/// The PrintDocument instance used by the printer properties.
		/// </summary>
		public PrintDocument Print_Document 
		{
			get
			{
				return document;
			}
			set 
			{
				document = value;
			}
		}

		/// <summary>
		/// These strings are the XML attribute names and preference keys, and InitHashtable,
		/// SettingsToHash and HashToSettings use the same keys. Renaming one makes previously
		/// stored values unreadable.
		/// </summary>
		private string[] persisted_values = { "collate", "copies", "printer_name", "print_to_file", "color", 
												"landscape", "paper_kind", "paper_source_kind", "resolution_kind",
												"margins_left", "margins_right", "margins_top","margins_bottom" };

		/// <summary>
		/// Used to store the printer properties before any  
		/// operation (e.g. load or save).
		/// </summary>
		private System.Collections.Hashtable xml_hash = null;
		/// <summary>
		/// The PrintDocument instance used to hold the printer properties.
		/// </summary>
		private PrintDocument document = null;

		/// <summary>
		/// Initializes a new printer nammaged through a printer properties instance.
		/// </summary>
		public PrinterProperties ()
		{
			settings_not_found = false;
			// The table gets every key before ClearPrinter runs, so a Save straight after
			// construction still finds a value for each attribute.
			xml_hash = new System.Collections.Hashtable();
			InitHashtable();
			// Leaves document null when no printer is installed, and every Save and Load method
			// then returns without doing anything.
			ClearPrinter();
		}

		/// <summary>
		/// Clears the printer settings in this class.
		/// </summary>
		/// <remarks>Inits the stored document if any printer exists on the computer.</remarks>
		public void ClearPrinter() 
		{
			// Margins are only replaced in metric regions; elsewhere the PrintDocument defaults
			// stay. 231 thousandths of an inch is about 5.9 mm, so each margin becomes about 59
			// tenths of a millimetre. With no printer installed, the current document, possibly
			// null, is kept.
			try 
			{
				// Finds the existing printer settings.
				if (PrinterSettings.InstalledPrinters.Count > 0)
				{
					// and then inits the printer settings.
					document = new PrintDocument();
					// if metric uses for margins units in tenths of a millimeter.
					if (RegionInfo.CurrentRegion.IsMetric)
						document.DefaultPageSettings.Margins = 
							PrinterUnitConvert.Convert(new Margins(231, 231, 231, 231), PrinterUnit.ThousandthsOfAnInch, PrinterUnit.TenthsOfAMillimeter);
				}
			}
				// An invalidOperation exception maybe thrown by PrinterSettings.InstalledPrinters if --at least-- a printer doesn't exist.
			catch(Exception ex) 
			{
				// The exception is only logged, and callers see the document unchanged.
				GUIPlugin.Log(string.Format("They were some errors during the printer access. Exception text: {0}", ex.ToString()));	
			}
		}
		/// <summary>
		/// Saves the xml representation of the printer settings to a string.
		/// </summary>
		/// <param name="persistence">The XML string.</param>
		/// <returns>The XML string with printer settings added (creating Printer_Properties element child of the defaultElement element).</returns>
		/// <remarks>Don't create a new xml document, but uses and rerturns the string to be modified after this functionality has been done.</remarks>
		public string Save (string persistence)
		{
			// Without a printer the input string is returned untouched.
			if (document == null)
				return persistence;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			try 
			{
				// The input must be well-formed XML with a root element. If parsing fails, the
				// catch leaves doc empty and the method returns an empty string instead of the
				// input.
				doc.LoadXml(persistence);
				// a new section tag --uses the printer_section which represents this custom inner property 
				// settings-- will be hold by the xml document.
				System.Xml.XmlElement child = doc.CreateElement(printer_section);
				SettingsToHash();
				foreach (string s in persisted_values) 
					child.SetAttribute(s, xml_hash[s] as string);
				// Any section from an earlier call is removed first, so the string holds only the
				// newest values.
				while (doc.DocumentElement[printer_section] != null)
					doc.DocumentElement.RemoveChild(doc.DocumentElement[printer_section]);
				doc.DocumentElement.AppendChild(child);
			}
			catch(Exception ex)
			{
				GUIPlugin.Log(string.Format("There were some errors during the printer access. Exception text: {0}", ex.ToString()));	
			}
			return doc.InnerXml;
		}

		/// <summary>
		/// Loads the printer settings from an xml-based persistence string.
		/// </summary>
		/// <param name="persistence">The xml-based persistence string to read from.</param>
		/// <remarks>Uses the persistence string into a xml document and then reads the section named after the printer_section string attached and its child nodes.</remarks>
		public void Load (string persistence)
		{
			if (document == null || persistence == null || persistence == string.Empty)
				return;
			settings_not_found = false;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			try 
			{
				doc.LoadXml(persistence);

				System.Xml.XmlElement child;
				// The section is looked up among the children of the document's root element.
				child = doc.DocumentElement[printer_section];
				if (child != null) 
				{	
					
					// if this persistence string has printer setting, those
					// setting must be transferred to the item properties.
					foreach (string s in persisted_values) 
						xml_hash[s] = child.GetAttribute(s);
					HashToSettings();					
				}
			}
			catch(Exception ex)
			{
				GUIPlugin.Log(string.Format("There were some errors during the printer access. Exception text: {0}", ex.ToString()));	
			}
	
			// An uninstalled saved printer, or one that ended up invalid, falls back to a fresh
			// PrintDocument. settings_not_found stays set, so callers can still see that the
			// stored settings were dropped.
			if (Settings_Not_Found || !Printer_Exists)
				ClearPrinter();
		}
		/// <summary>
		/// A boolean value indicating printer settings were not found, and thus were cleared to be valid.
		/// </summary>
		/// <remarks>This boolean should be checked at first after initializing any printer settings to determine which printer settings exist.</remarks>
		public bool Settings_Not_Found 
		{
			get 
			{
				return settings_not_found;
			}
		}
		/// <summary>
		/// Loads the printer settings from an IPreferences instance.
		/// </summary>
		/// <param name="preferences">The preferences of this plugin.</param>
		/// <remarks>Reads all printer settings' attributes and put them into the hash table.
		/// Reads all the printer settings from the hash table and affect them to the PrintDocument object (the document field).
		/// Uses the printer_section as the unique access to the printer settings.</remarks>
		public void LoadFromPreferences(IPreferences preferences)
		{
			if (document == null)
				return;
			settings_not_found = false;
			// preferences must not be null. When the section is missing the flag is raised and the
			// current document is left as it is.
			if (!StringExists(preferences.GetSectionNames(), printer_section))
			{
				// otherwise there are not header settings.
				settings_not_found = true;
				return;
			}			
			foreach (string s in persisted_values) 
				xml_hash[s] = preferences.GetValue(printer_section, s);
			HashToSettings();

			if (Settings_Not_Found || !Printer_Exists)
				ClearPrinter();
		}
		/// <summary>
		/// Saves all printer settings in to an IPreferences instance.
		/// </summary>			
		/// <param name="preferences">The preferences.</param>
		/// <remarks>Reads all printer settings' attributes from the document (member) and then
		/// put them into the hash table.
		/// Writes to the IPreferences all the printer settings using the printer_section string ("data id") as the header section.</remarks>
		public void SaveToPreferences(IPreferences preferences)
		{
			if (document == null)
				return;

			// SettingsToHash catches its own errors, so after a read failure the keys it did not
			// reach are written with their previous values.
			SettingsToHash();
			try 
			{
				foreach (string s in persisted_values) 
					preferences.SetValue(printer_section, s, xml_hash[s] as string);
			}
			catch
			{
				// A write failure is only logged, and values written before it stay in the
				// preferences.
				GUIPlugin.Log("Unable to write in the Preferences file.");	
			}
		}

		#region helper functions
		/// <summary>
		/// Converts a boolean value to a string one.
		/// </summary>
		/// <param name="b_value">The boolean value to convert.</param>
		/// <returns>The string value resulting from the boolean value conversion.</returns>
		private string BoolToString (bool b_value) 
		{
			return b_value ? true_value : false_value;
		}
		/// <summary>
		/// Checks whether a string value can be converted to true or false.
		/// </summary>
		/// <param name="s_value">The string value to be checked.</param>
		/// <returns>True or false depending on the result of s_value convertion.</returns>
		private bool StringToBool (string s_value) 
		{
			return StringToBool(s_value, false);
		}
		/// <summary>
		/// Checks whether a string value can be converted to true or false.
		/// </summary>
		/// <param name="s_value">The string value to be checked.</param>
		/// <param name="defaultValue">The value to be revired if s_value cannot be converted into a boolean value.</param>
		/// <returns>True or false depending on the result of s_value convertion.</returns>
		private bool StringToBool (string s_value, bool defaultValue) 
		{
			// Only "1" and "0" are recognised; null, empty or any other text gives defaultValue.
			if (s_value == true_value) 
				return true;
			if (s_value == false_value) 
				return false;
			return defaultValue;
		}

		/// <summary>
		/// Checks whether a searched string can be found in a string array or not.
		/// </summary>
		/// <param name="array">The searched container.</param>
		/// <param name="searched">The string to search.</param>
		/// <returns>False if the searched string cannot be found in the container otherwise true.</returns>
		private bool StringExists(string[] array, string searched)
		{
			// A null section list counts as not found.
			if (array == null)
				return false;
			foreach (string existing in array)
				if (existing == searched)
					return true;
			return false;
		}

		/// <summary>
		/// Affects the printer settings of the printer document property with the values of the hash table.
		/// </summary>
		/// <remarks>If the printer string doesn't correspond to any existing printer name, the settings_not_found boolean value is set to true.</remarks>
		private void HashToSettings() 
		{
			if (xml_hash.Count == 0)
				return;
			try 
			{
				bool printer_found = false;
				// checks whether the printer exists
				string printer_name = xml_hash["printer_name"] as string;
				// Names are compared exactly and case-sensitively, so an empty or missing stored
				// name never matches.
				foreach	(string existing_printer_name in PrinterSettings.InstalledPrinters)
					if (existing_printer_name == printer_name) 
					{
						printer_found = true;
						break;
					}

				// if the printer name has not been found, then the printer properties are not set and take a clean image.
				if (!printer_found) 
				{
					// Returns before touching the document, so none of the stored values are
					// applied and the callers then reset the printer.
					settings_not_found = true;
					return;
				}

				// otherwise uses the hash table to update this instance printer settings.
				document.PrinterSettings.PrinterName = printer_name;
				// Fields are applied in this order. An empty or non-numeric count or an unknown
				// enum name jumps to the catch, leaving the fields above applied and the ones
				// below unchanged.
				document.PrinterSettings.Collate = StringToBool(xml_hash["collate"] as string);
				// Values above 32767 throw OverflowException.
				document.PrinterSettings.Copies = Convert.ToInt16(xml_hash["copies"] as string);
				document.PrinterSettings.PrintToFile = StringToBool(xml_hash["print_to_file"] as string);
				// if possible sets printer settings to the document instance printer settings property.
				if (document.PrinterSettings.IsValid)
					document.DefaultPageSettings.PrinterSettings = document.PrinterSettings;
				document.DefaultPageSettings.Color = StringToBool(xml_hash["color"] as string);
				// A missing or unreadable landscape value defaults to landscape, unlike the other
				// flags.
				document.DefaultPageSettings.Landscape = StringToBool(xml_hash["landscape"] as string, true);
				// Enum.Parse accepts the names written by SettingsToHash and also numeric strings;
				// it is case-sensitive.
				PaperKind sType  = (PaperKind) Enum.Parse(typeof(PaperKind), xml_hash["paper_kind"] as string);
				// Takes the first size of that kind, or null when the restored printer lacks it.
				document.DefaultPageSettings.PaperSize = SelectPaperSize(document.PrinterSettings, sType);
				PaperSourceKind sKind = (PaperSourceKind) Enum.Parse(typeof(PaperSourceKind), xml_hash["paper_source_kind"] as string);
				document.DefaultPageSettings.PaperSource = SelectPaperKind(document.PrinterSettings, sKind);
				PrinterResolutionKind resKind = 
					(PrinterResolutionKind) Enum.Parse(typeof(PrinterResolutionKind), xml_hash["resolution_kind"] as string);
				document.DefaultPageSettings.PrinterResolution = 
					SelectPrinterResolution(document.PrinterSettings, resKind);
				// Margins are restored in the raw PageSettings units they were saved in, without
				// the regional conversion of Printer_Margins.
				document.DefaultPageSettings.Margins.Left = Convert.ToInt32(xml_hash["margins_left"] as string);
				document.DefaultPageSettings.Margins.Right = Convert.ToInt32(xml_hash["margins_right"] as string);
				document.DefaultPageSettings.Margins.Top = Convert.ToInt32(xml_hash["margins_top"] as string);
				document.DefaultPageSettings.Margins.Bottom = Convert.ToInt32(xml_hash["margins_bottom"] as string);


			}
			catch(Exception ex) 
			{
				GUIPlugin.Log(string.Format("They were some errors during the printer access. Info: PrintDocument is {0}null.\nException text: {1}", (document == null)? string.Empty : "not ", ex.ToString()));	
			}		
		}
		/// Affects the printer settings of the printer document property to the hash table.
		private void SettingsToHash() 
		{
			try 
			{
				// reads all printer settings from this instance, 
				// and puts them into the hash table not to lose them during some operation (save or load).
				xml_hash["collate"] = BoolToString(document.PrinterSettings.Collate);
				xml_hash["copies"] = document.PrinterSettings.Copies.ToString();
				xml_hash["printer_name"] = document.PrinterSettings.PrinterName;
				xml_hash["print_to_file"] = BoolToString(document.PrinterSettings.PrintToFile);
				xml_hash["color"] = BoolToString(document.DefaultPageSettings.Color);
				xml_hash["landscape"] = BoolToString(document.DefaultPageSettings.Landscape);
				xml_hash["paper_kind"] = document.DefaultPageSettings.PaperSize.Kind.ToString();
				xml_hash["paper_source_kind"] = document.DefaultPageSettings.PaperSource.Kind.ToString();
				xml_hash["margins_left"] = document.DefaultPageSettings.Margins.Left.ToString();
				xml_hash["margins_right"] = document.DefaultPageSettings.Margins.Right.ToString();
				xml_hash["margins_top"] = document.DefaultPageSettings.Margins.Top.ToString();
				xml_hash["margins_bottom"] = document.DefaultPageSettings.Margins.Bottom.ToString();
				xml_hash["resolution_kind"] = document.DefaultPageSettings.PrinterResolution.Kind.ToString();
			}
			catch(Exception ex) 
			{
				GUIPlugin.Log(string.Format("They were some errors during the printer access. Info: PrintDocument is {0}null.\nException text: {1}", (document == null)? string.Empty : "not ", ex.ToString()));	
			}		
		}
		/// <summary>
		/// Selects the PaperSize of the settings with the paperKind in argument.
		/// </summary>
		/// <param name="printer_settings">The relevant settings</param>
		/// <param name="paperKind">The needed PaperKind value</param>
		/// <returns>The PaperSize corresponding to the PaperKind in argument, null otherwise</returns>
		private PaperSize SelectPaperSize(PrinterSettings printer_settings, PaperKind paperKind) 
		{
			// The first match wins, so kinds shared by several sizes, such as Custom, return the
			// first one whatever its dimensions.
			foreach(PaperSize candidate in printer_settings.PaperSizes) 
				if (candidate.Kind == paperKind) 
					return candidate;
			return null;
		}
		/// <summary>
		/// Selects the PaperSource of the settings with the PaperSourceKind in argument.
		/// </summary>
		/// <param name="printer_settings">The relevant settings</param>
		/// <param name="ps_kind">The PaperSourceKind value</param>
		/// <returns>The PaperSource corresponding to the PaperSourceKind in argument, null otherwise</returns>
		private PaperSource SelectPaperKind(PrinterSettings printer_settings, PaperSourceKind ps_kind) 
		{
			foreach(PaperSource candidate in printer_settings.PaperSources) 
				if (candidate.Kind == ps_kind) 
					return candidate;
			return null;
		}
		/// <summary>
		/// Selects the PrinterResolution of the settings with PrinterResolutionKind in argument.
		/// </summary>
		/// <param name="printer_settings">The relevant settings</param>
		/// <param name="pr_kind">The PrinterResolutionKind value</param>
		/// <returns>The PrinterResolution corresponding to the PrinterResolutionKind in argument, null otherwise</returns>
		private PrinterResolution SelectPrinterResolution(PrinterSettings printer_settings, PrinterResolutionKind pr_kind)
		{
			foreach(PrinterResolution candidate in printer_settings.PrinterResolutions) 
				if (candidate.Kind == pr_kind) 
					return candidate;
			return null;
		}
		/// <summary>
		/// Initializes a hashtable where all values are set to by default.
		/// </summary>
		private void InitHashtable() 
		{
			// put at first "nothing" into the hashtable values.
			xml_hash["collate"] = string.Empty;
			// An empty string means no stored value, and the keys must cover every entry of
			// persisted_values.
			xml_hash["copies"] = string.Empty;
			xml_hash["printer_name"] = string.Empty;
			xml_hash["print_to_file"] = string.Empty;
			xml_hash["color"] = string.Empty;
			xml_hash["landscape"] = string.Empty;
			xml_hash["paper_kind"] = string.Empty;
			xml_hash["paper_source_kind"] = string.Empty;
			xml_hash["margins_left"] = string.Empty;
			xml_hash["margins_right"] = string.Empty;
			xml_hash["margins_top"] = string.Empty;
			xml_hash["margins_bottom"] = string.Empty;
			xml_hash["resolution_kind"] = string.Empty;
		}
		#endregion
	}
}
