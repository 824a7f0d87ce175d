/*
 * Fill styles a brush can use, from a solid color to gradients.
 */
namespace LANRITEC.GUI.Editors.BPMN.ColorScheme
{
	public enum BrushType
	{
		BrushTypeSolidColor = 0,
		BrushTypeHatchFill = 1,
		BrushTypeTextureFill = 2,
		BrushTypePathGradient = 3,
		BrushTypeLinearGradient = 4
	}
}
