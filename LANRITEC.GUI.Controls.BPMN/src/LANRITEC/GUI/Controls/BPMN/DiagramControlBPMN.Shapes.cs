using System;
using System.Drawing;
using DiagramEngine;

namespace LANRITEC.GUI.Controls.BPMN
{
	/// <summary>
	/// The BPMN half of the control: shapes by icon id, links by BPMN kind, activity appearance,
	/// colour schemes and the insert and link tools.
	/// </summary>
	public partial class DiagramControlBPMN
	{
		/// <summary>
		/// A control on a model with the given settings (XML from GetModelPersistence; empty for defaults).
		/// </summary>
		public unsafe DiagramControlBPMN(string modelSettings)
		{
			m_pLinkLayoutCmd = CODMacroCommand.New();
			SetModelSettings(modelSettings);
		}

		protected override unsafe void Release()
		{
			if (m_pLinkLayoutCmd != null)
			{
				CODMacroCommand.Delete(m_pLinkLayoutCmd);
				m_pLinkLayoutCmd = null;
			}
			base.Release();
		}

		/// <summary>
		/// Creates a shape of an icon id with its default size; flags are the activity appearance
		/// (2 collapsed, 4 expanded sub-process). Returns its handle.
		/// </summary>
		public int CreateShape(ShapeResourceId resId, string name, string label, int flags)
		{
			return Model.AddShape((int)resId, name, label, flags).Id;
		}

		/// <summary>
		/// Creates a link of a BPMN kind (0 sequence, 1 message, 2 association, ...) between two shapes.
		/// </summary>
		public int CreateLink(int type, int subType, int sourceId, int targetId, string label, bool labelVisible)
		{
			DiagramShape s = Model.AddLink(type, subType, sourceId, targetId, label);
			s.LabelVisible = labelVisible;
			return s.Id;
		}

		/// <summary>
		/// Creates a shape and gives it what its stored XML (GetShapePersistence) holds.
		/// </summary>
		public int CreateShapeFromPersistence(string persistence, string name, string label, int resId, int flags)
		{
			DiagramShape s = Model.AddShape(resId, name, label, flags);
			s.ReadXml(persistence);
			Model.RouteAll();
			return s.Id;
		}

		public int CreateLinkShapeFromPersistence(string persistence, string name, int linkType, int layer, int sourceId, int targetId)
		{
			DiagramShape s = Model.AddLink(linkType, 0, sourceId, targetId, name);
			s.ReadXml(persistence);
			Model.Route(s);
			return s.Id;
		}

		/// <summary>
		/// Shapes under a canvas point, outermost first.
		/// </summary>
		public int[] GetBPMNShapesAt(int x, int y)
		{
			return Model.ShapesAt(new Point(x, y));
		}

		public void SetActivityShapeAppearance(int shapeId, int flags, bool expanded)
		{
			Do(shapeId, s =>
			{
				s.Flags = flags;
				s.Expanded = expanded;
			});
		}

		public bool GetSubprocessExpanded(int shapeId)
		{
			return Read(shapeId, s => s.Expanded, false);
		}

		/// <summary>
		/// Gives a shape the font, fill and line of a scheme (a shape XML as GetShapePersistence writes it).
		/// </summary>
		public void ApplyShapeColorScheme(int shapeId, string scheme)
		{
			if (string.IsNullOrWhiteSpace(scheme))
				return;
			Do(shapeId, s => s.Style.Read(System.Xml.Linq.XElement.Parse(scheme).Element("Style")));
		}

		public void ResetShapeColorScheme(int shapeId)
		{
			Do(shapeId, s => s.Style = DiagramShape.DefaultStyle(s.Form, s.Kind, Model.DefaultStyle));
		}

		/// <summary>
		/// Lets the engine choose both ends of a link again and re-routes it.
		/// </summary>
		public unsafe void LayoutLink(int linkId)
		{
			Do(linkId, s =>
			{
				s.SourceAuto = s.TargetAuto = true;
				s.SourcePort = s.TargetPort = -1;
				Model.Route(s);
			});
			m_pLinkLayoutCmd->Links.Add(linkId);
		}

		/// <summary>
		/// Enters the insert tool for a shape of an icon id; the next drag or click raises the inserting events.
		/// </summary>
		public void DoInsertShape(int resId)
		{
			Controller.InsertLink = -1;
			Controller.InsertShape = resId;
		}

		/// <summary>
		/// Enters the link tool for a BPMN link kind; the next drag from shape to shape raises the linking events.
		/// </summary>
		public void DoInsertLink(int linkKind)
		{
			Controller.InsertShape = 0;
			Controller.InsertLink = linkKind;
		}
	}
}
