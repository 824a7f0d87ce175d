// Stand-in for the Excel object model (see Application.cs): the drawing shapes of a worksheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// The shapes of a worksheet's drawing, in the drawing's order.
	/// </summary>
	public class Shapes : IEnumerable
	{
		/// <summary>
		/// Preset geometries whose AutoShape type is not "msoShape" plus the capitalised preset name.
		/// </summary>
		private static readonly Dictionary<string, MsoAutoShapeType> presets = new Dictionary<string, MsoAutoShapeType>
		{
			{ "rect", MsoAutoShapeType.msoShapeRectangle },
			{ "roundRect", MsoAutoShapeType.msoShapeRoundedRectangle },
			{ "ellipse", MsoAutoShapeType.msoShapeOval },
			{ "triangle", MsoAutoShapeType.msoShapeIsoscelesTriangle },
			{ "rtTriangle", MsoAutoShapeType.msoShapeRightTriangle },
			{ "plus", MsoAutoShapeType.msoShapeCross },
			{ "flowChartInputOutput", MsoAutoShapeType.msoShapeFlowchartData },
			{ "flowChartPunchedCard", MsoAutoShapeType.msoShapeFlowchartCard },
			{ "flowChartOnlineStorage", MsoAutoShapeType.msoShapeFlowchartStoredData },
			{ "flowChartMagneticTape", MsoAutoShapeType.msoShapeFlowchartSequentialAccessStorage },
			{ "flowChartMagneticDrum", MsoAutoShapeType.msoShapeFlowchartDirectAccessStorage },
			{ "wedgeRectCallout", MsoAutoShapeType.msoShapeRectangularCallout },
			{ "wedgeRoundRectCallout", MsoAutoShapeType.msoShapeRoundedRectangularCallout },
			{ "wedgeEllipseCallout", MsoAutoShapeType.msoShapeOvalCallout },
			{ "line", MsoAutoShapeType.msoShapeMixed }
		};

		private readonly Worksheet sheet;
		private readonly List<Shape> shapes = new List<Shape>();

		internal Shapes(Worksheet sheet)
		{
			this.sheet = sheet;
		}

		public int Count => shapes.Count;

		/// <summary>
		/// A shape by its number (from 1) or its name.
		/// </summary>
		public Shape Item(object Index)
		{
			if (Index is string)
				return shapes.Find(s => s.Name == (string)Index) ?? throw new ArgumentException("No shape named " + Index);
			return shapes[Convert.ToInt32(Index, CultureInfo.InvariantCulture) - 1];
		}

		/// <summary>
		/// Adds a text shape (WordArt) at the given place.
		/// </summary>
		public Shape AddTextEffect(MsoPresetTextEffect PresetTextEffect, string Text, string FontName, float FontSize,
			MsoTriState FontBold, MsoTriState FontItalic, float Left, float Top)
		{
			int id = 1;
			foreach (Shape s in shapes)
				id = Math.Max(id, s.ID + 1);
			Shape shape = new Shape(sheet, id, "WordArt " + id, Text, Left, Top, Text.Length * FontSize * 0.6f, FontSize * 1.2f);
			shape.AutoShapeType = MsoAutoShapeType.msoShapeRectangle;
			Add(shape);
			return shape;
		}

		public IEnumerator GetEnumerator()
		{
			return shapes.GetEnumerator();
		}

		internal void Add(Shape shape)
		{
			shapes.Add(shape);
		}

		/// <summary>
		/// Joins each connector to the shapes its ends are glued to.
		/// </summary>
		internal void ConnectAll()
		{
			foreach (Shape shape in shapes)
				if (shape.Connector == MsoTriState.msoTrue)
				{
					shape.ConnectorFormat.BeginConnectedShape = shapes.Find(s => s.ID == shape.BeginId);
					shape.ConnectorFormat.EndConnectedShape = shapes.Find(s => s.ID == shape.EndId);
				}
		}

		/// <summary>
		/// The AutoShape type of a preset geometry ("flowChartProcess" is msoShapeFlowchartProcess); a shape without
		/// a known preset is no AutoShape.
		/// </summary>
		internal static MsoAutoShapeType AutoShapeTypeOf(string preset)
		{
			MsoAutoShapeType type;
			if (preset == null)
				return MsoAutoShapeType.msoShapeNotPrimitive;
			if (presets.TryGetValue(preset, out type))
				return type;
			string name = preset.StartsWith("flowChart", StringComparison.Ordinal) ? "msoShapeFlowchart" + preset.Substring("flowChart".Length)
				: "msoShape" + char.ToUpperInvariant(preset[0]) + preset.Substring(1);
			return Enum.TryParse(name, out type) ? type : MsoAutoShapeType.msoShapeNotPrimitive;
		}
	}

	/// <summary>
	/// A shape of the drawing: position and size in points from the sheet's top left corner, its id, name and
	/// alternative text (the drawing's description), its AutoShape type, and for a connector the glued shapes.
	/// </summary>
	public class Shape
	{
		internal Shape(Worksheet sheet, int id, string name, string alternativeText, float left, float top, float width, float height)
		{
			Parent = sheet;
			ID = id;
			Name = name ?? "";
			AlternativeText = alternativeText ?? "";
			Left = left;
			Top = top;
			Width = width;
			Height = height;
			ConnectorFormat = new ConnectorFormat();
			AutoShapeType = MsoAutoShapeType.msoShapeNotPrimitive;
			Connector = MsoTriState.msoFalse;
		}

		public object Parent { get; }
		public int ID { get; }
		public string Name { get; set; }
		public string AlternativeText { get; set; }
		public MsoAutoShapeType AutoShapeType { get; set; }
		public float Left { get; set; }
		public float Top { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		public MsoTriState Connector { get; internal set; }
		public ConnectorFormat ConnectorFormat { get; }
		public FillFormat Fill { get; } = new FillFormat();
		public LineFormat Line { get; } = new LineFormat();
		public bool Locked { get; set; } = true;

		internal int BeginId { get; set; } = -1;
		internal int EndId { get; set; } = -1;
	}

	/// <summary>
	/// The ends of a connector: connected when glued to a shape of the same sheet.
	/// </summary>
	public class ConnectorFormat
	{
		public Shape BeginConnectedShape { get; internal set; }
		public Shape EndConnectedShape { get; internal set; }
		public MsoTriState BeginConnected => BeginConnectedShape == null ? MsoTriState.msoFalse : MsoTriState.msoTrue;
		public MsoTriState EndConnected => EndConnectedShape == null ? MsoTriState.msoFalse : MsoTriState.msoTrue;
	}

	public class FillFormat
	{
		public float Transparency { get; set; }
		public ColorFormat ForeColor { get; } = new ColorFormat();
	}

	public class ColorFormat
	{
		public int SchemeColor { get; set; }
	}

	public class LineFormat
	{
		public float Transparency { get; set; }
	}
}
