// Stand-in for the DockPanelSuite docking library (WeifenLuo.WinFormsUI.Docking): saving a DockPanel's
// layout as XML and restoring it through a DeserializeDockContent callback.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace WeifenLuo.WinFormsUI.Docking
{
	public partial class DockPanel
	{
		private static readonly DockState[] SavedAreas = new DockState[] {
			DockState.DockLeft, DockState.DockRight, DockState.DockTop, DockState.DockBottom, DockState.Document, DockState.Float };

		/// <summary>
		/// Writes the layout to a file: the side sizes, and for every content its persist string,
		/// its place (hidden ones with the place they had), its tab order and which tabs are
		/// selected and active.
		/// </summary>
		public void SaveAsXml(string fileName, Encoding encoding)
		{
			using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				SaveAsXml(stream, encoding);
		}

		/// <summary>
		/// Writes the layout to a stream (see SaveAsXml(string, Encoding)).
		/// </summary>
		public void SaveAsXml(Stream stream, Encoding encoding)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = encoding;
			settings.Indent = true;
			using (XmlWriter w = XmlWriter.Create(stream, settings))
			{
				w.WriteStartDocument();
				w.WriteStartElement("DockPanel");
				// The real library writes a different layout, with side portions instead of pixel
				// sizes and separate sections for contents, panes and windows, so a file from one
				// cannot be read by the other.
				w.WriteAttributeString("FormatVersion", "1");
				w.WriteAttributeString("DockLeftSize", Int(panes[DockState.DockLeft].Width));
				w.WriteAttributeString("DockRightSize", Int(panes[DockState.DockRight].Width));
				w.WriteAttributeString("DockTopSize", Int(panes[DockState.DockTop].Height));
				w.WriteAttributeString("DockBottomSize", Int(panes[DockState.DockBottom].Height));
				// Only one float window is saved; the real library can have several, each saved
				// with its own bounds.
				if (floatWindow != null)
				{
					Rectangle b = floatWindow.Bounds;
					w.WriteAttributeString("FloatBounds", string.Join(",", Int(b.X), Int(b.Y), Int(b.Width), Int(b.Height)));
				}

				List<DockContent> saved = new List<DockContent>();
				foreach (DockState area in SavedAreas)
				{
					if (area == DockState.Float && floatWindow == null)
						continue;
					DockPane pane = PaneOf(area);
					foreach (DockContent content in pane.Contents)
					{
						WriteContent(w, content, area, content == pane.Selected);
						saved.Add(content);
					}
				}
				foreach (DockContent content in contents)
				{
					if (!saved.Contains(content))
						WriteContent(w, content, content.LastShownState, false);
				}
				w.WriteEndElement();
				w.WriteEndDocument();
			}
		}

		private void WriteContent(XmlWriter w, DockContent content, DockState place, bool selected)
		{
			w.WriteStartElement("Content");
			w.WriteAttributeString("PersistString", content.PersistString);
			w.WriteAttributeString("DockState", content.IsHidden ? DockState.Hidden.ToString() : place.ToString());
			w.WriteAttributeString("LastDockState", place.ToString());
			w.WriteAttributeString("Selected", selected ? "True" : "False");
			w.WriteAttributeString("Active", content == activeContent ? "True" : "False");
			w.WriteEndElement();
		}

		private static string Int(int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads a layout written by SaveAsXml. Each saved persist string goes to the callback;
		/// a content it returns is put back where it was (or hidden, with its old place kept for
		/// the next Show), a null drops the entry.
		/// </summary>
		public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
		{
			using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				LoadFromXml(stream, deserializeContent);
		}

		/// <summary>
		/// Reads a layout from a stream (see LoadFromXml(string, DeserializeDockContent)).
		/// </summary>
		public void LoadFromXml(Stream stream, DeserializeDockContent deserializeContent)
		{
			// The real library throws when the panel already has contents or when the format
			// version does not match; this stub checks neither and places contents that are
			// already docked again.
			if (deserializeContent == null)
				throw new ArgumentNullException("deserializeContent");
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(stream);
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != "DockPanel")
				throw new ArgumentException("Not a dock panel layout.");

			SuspendLayout();
			try
			{
				ReadSize(root, "DockLeftSize", delegate (int v) { panes[DockState.DockLeft].Width = v; });
				ReadSize(root, "DockRightSize", delegate (int v) { panes[DockState.DockRight].Width = v; });
				ReadSize(root, "DockTopSize", delegate (int v) { panes[DockState.DockTop].Height = v; });
				ReadSize(root, "DockBottomSize", delegate (int v) { panes[DockState.DockBottom].Height = v; });
				string floatBounds = root.GetAttribute("FloatBounds");
				if (floatBounds.Length > 0)
				{
					string[] p = floatBounds.Split(',');
					PaneOf(DockState.Float);
					floatWindow.Bounds = new Rectangle(int.Parse(p[0], CultureInfo.InvariantCulture), int.Parse(p[1], CultureInfo.InvariantCulture),
						int.Parse(p[2], CultureInfo.InvariantCulture), int.Parse(p[3], CultureInfo.InvariantCulture));
				}

				List<DockContent> selected = new List<DockContent>();
				DockContent active = null;
				foreach (XmlElement element in root.SelectNodes("Content"))
				{
					DockContent content = deserializeContent(element.GetAttribute("PersistString")) as DockContent;
					if (content == null || content.IsDisposed)
						continue;
					DockState state = ParseState(element.GetAttribute("DockState"));
					DockState last = ParseState(element.GetAttribute("LastDockState"));
					if (content.DockPanel != null && content.DockPanel != this)
						content.DockPanel.RemoveContent(content, true);
					if (state == DockState.Hidden || !content.IsDockStateAllowed(state))
					{
						AddContent(content);
						HideContent(content);
						if (last != DockState.Unknown && last != DockState.Hidden && content.IsDockStateAllowed(last))
							content.SetLastShownState(last);
						continue;
					}
					Place(content, state, false);
					if (element.GetAttribute("Selected") == "True")
						selected.Add(content);
					if (element.GetAttribute("Active") == "True")
						active = content;
				}
				foreach (DockContent content in selected)
					PaneOf(content.DockState).Select(content);
				if (active != null)
					SetActiveContent(active);
				else
					CheckActiveDocument();
			}
			finally
			{
				ResumeLayout(true);
			}
		}

		private static void ReadSize(XmlElement root, string name, Action<int> apply)
		{
			int value;
			if (int.TryParse(root.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value > 0)
				apply(value);
		}

		private static DockState ParseState(string text)
		{
			try
			{
				return (DockState)Enum.Parse(typeof(DockState), text);
			}
			catch (ArgumentException)
			{
				return DockState.Unknown;
			}
		}
	}
}
