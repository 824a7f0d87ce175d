// Stand-in for the Excel object model: the enums of Microsoft.Office.Interop.Excel and Microsoft.Office.Core that the
// AutoShapes import names (see Application.cs).
namespace Microsoft.Office.Core
{
	public enum MsoTriState
	{
		msoTrue = -1,
		msoFalse = 0,
		msoCTrue = 1,
		msoTriStateMixed = -2,
		msoTriStateToggle = -3
	}

	/// <summary>
	/// Only msoTextEffect1 is declared; the Office enum also has the other preset text effects and
	/// a mixed value.
	/// </summary>
	public enum MsoPresetTextEffect
	{
		msoTextEffect1 = 0
	}

	/// <summary>
	/// The AutoShape types a workbook's preset geometries map to. Connectors and lines are msoShapeMixed, shapes that
	/// are no AutoShape (pictures, groups, free forms) msoShapeNotPrimitive.
	/// </summary>
	public enum MsoAutoShapeType
	{
		/// <summary>
		/// A subset of the Office enum, which has many more shape types; a value that Office
		/// defines but this stub lacks shows as a bare number here.
		/// </summary>
		msoShapeMixed = -2,
		msoShapeRectangle = 1,
		msoShapeParallelogram = 2,
		msoShapeTrapezoid = 3,
		msoShapeDiamond = 4,
		msoShapeRoundedRectangle = 5,
		msoShapeOctagon = 6,
		msoShapeIsoscelesTriangle = 7,
		msoShapeRightTriangle = 8,
		msoShapeOval = 9,
		msoShapeHexagon = 10,
		msoShapeCross = 11,
		msoShapeCan = 13,
		msoShapeCube = 14,
		msoShapeFlowchartProcess = 61,
		msoShapeFlowchartAlternateProcess = 62,
		msoShapeFlowchartDecision = 63,
		msoShapeFlowchartData = 64,
		msoShapeFlowchartPredefinedProcess = 65,
		msoShapeFlowchartInternalStorage = 66,
		msoShapeFlowchartDocument = 67,
		msoShapeFlowchartMultidocument = 68,
		msoShapeFlowchartTerminator = 69,
		msoShapeFlowchartPreparation = 70,
		msoShapeFlowchartManualInput = 71,
		msoShapeFlowchartManualOperation = 72,
		msoShapeFlowchartConnector = 73,
		msoShapeFlowchartOffpageConnector = 74,
		msoShapeFlowchartCard = 75,
		msoShapeFlowchartPunchedTape = 76,
		msoShapeFlowchartSummingJunction = 77,
		msoShapeFlowchartOr = 78,
		msoShapeFlowchartCollate = 79,
		msoShapeFlowchartSort = 80,
		msoShapeFlowchartExtract = 81,
		msoShapeFlowchartMerge = 82,
		msoShapeFlowchartStoredData = 83,
		msoShapeFlowchartDelay = 84,
		msoShapeFlowchartSequentialAccessStorage = 85,
		msoShapeFlowchartMagneticDisk = 86,
		msoShapeFlowchartDirectAccessStorage = 87,
		msoShapeFlowchartDisplay = 88,
		msoShapeRectangularCallout = 105,
		msoShapeRoundedRectangularCallout = 106,
		msoShapeOvalCallout = 107,
		msoShapeCloudCallout = 108,
		msoShapeNotPrimitive = 138
	}
}

namespace Microsoft.Office.Interop.Excel
{
	public enum XlHAlign
	{
		xlHAlignCenter = -4108,
		xlHAlignGeneral = 1,
		xlHAlignLeft = -4131,
		xlHAlignRight = -4152
	}

	public enum XlVAlign
	{
		xlVAlignBottom = -4107,
		xlVAlignCenter = -4108,
		xlVAlignTop = -4160
	}

	public enum XlOrientation
	{
		xlDownward = -4170,
		xlHorizontal = -4128,
		xlUpward = -4171,
		xlVertical = -4166
	}

	public enum XlLineStyle
	{
		xlContinuous = 1,
		xlDash = -4115,
		xlDashDot = 4,
		xlDashDotDot = 5,
		xlDot = -4118,
		xlDouble = -4119,
		xlSlantDashDot = 13,
		xlLineStyleNone = -4142
	}

	public enum XlBorderWeight
	{
		xlHairline = 1,
		xlThin = 2,
		xlMedium = -4138,
		xlThick = 4
	}

	public enum XlColorIndex
	{
		xlColorIndexAutomatic = -4105,
		xlColorIndexNone = -4142
	}

	public enum XlBordersIndex
	{
		xlDiagonalDown = 5,
		xlDiagonalUp = 6,
		xlEdgeLeft = 7,
		xlEdgeTop = 8,
		xlEdgeBottom = 9,
		xlEdgeRight = 10,
		xlInsideVertical = 11,
		xlInsideHorizontal = 12
	}
}
