/*
 * Typed static getters and setters over the Hashtable that the drawing rules receive, each tied to
 * one fixed string key. A getter returns its default when the key is missing or holds null, and a
 * setter overwrites the entry. The same table reaches every rule, so a value written by one rule,
 * such as ValidLinking, can be read by the rules that run after it.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	/// <summary>
	/// Typed access to the context table that LayoutManager hands to the drawing rules: the
	/// stage and kind of the operation, the control's event arguments and the values rules
	/// write back. A value never set reads as its default.
	/// </summary>
	public sealed class DrawingRuleContext
	{
		/// <summary>
		/// Private, so the class is used only through its static members.
		/// </summary>
		private DrawingRuleContext()
		{
		}

		/// <summary>
		/// Missing and null values give the default; otherwise the cast unboxes, so the stored type
		/// must be exactly T: an int stored under "ScaleX" throws InvalidCastException instead of
		/// converting to double.
		/// </summary>
		private static T Get<T>(Hashtable context, string key, T defaultValue)
		{
			object value = context[key];
			return value == null ? defaultValue : (T)value;
		}

		/// <summary>
		/// The editor the operation runs in (stored by LayoutManager under "Editor").
		/// </summary>
		public static DiagramEditor GetEditor(Hashtable context)
		{
			// Uses "as", so a missing or differently typed entry gives null instead of throwing as
			// Get would.
			return context["Editor"] as DiagramEditor;
		}

		/// <summary>
		/// The editor's diagram control (stored by LayoutManager under "Control").
		/// </summary>
		public static DiagramControlBPMN GetControl(Hashtable context)
		{
			return context["Control"] as DiagramControlBPMN;
		}

		public static Moment GetMoment(Hashtable context)
		{
			// Moment.None when no stage has been set.
			return Get(context, "Moment", Moment.None);
		}

		public static void SetMoment(Hashtable context, Moment value)
		{
			context["Moment"] = value;
		}

		public static Operation GetOperation(Hashtable context)
		{
			return Get(context, "Operation", Operation.None);
		}

		public static void SetOperation(Hashtable context, Operation value)
		{
			context["Operation"] = value;
		}

		public static Keys GetKeys(Hashtable context)
		{
			// Keys.None when no modifier keys have been recorded.
			return Get(context, "Keys", Keys.None);
		}

		public static void SetKeys(Hashtable context, Keys value)
		{
			context["Keys"] = value;
		}

		public static Keys GetPreviousKeys(Hashtable context)
		{
			return Get(context, "PreviousKeys", Keys.None);
		}

		public static void SetPreviousKeys(Hashtable context, Keys value)
		{
			context["PreviousKeys"] = value;
		}

		public static Size GetOffset(Hashtable context)
		{
			// Size.Empty, a zero offset, when unset; BoundaryEventPositionRule treats that as no
			// move.
			return Get(context, "Offset", Size.Empty);
		}

		public static void SetOffset(Hashtable context, Size value)
		{
			context["Offset"] = value;
		}

		public static bool GetIsValidMove(Hashtable context)
		{
			// Defaults to true, so a move counts as valid until some rule stores false.
			return Get(context, "IsValidMove", true);
		}

		public static void SetIsValidMove(Hashtable context, bool value)
		{
			context["IsValidMove"] = value;
		}

		public static int[] GetTrackingSelection(Hashtable context)
		{
			// Returns a new empty array when unset, so callers never get null and need no null
			// check.
			return Get(context, "TrackingSelection", new int[0]);
		}

		public static void SetTrackingSelection(Hashtable context, int[] value)
		{
			context["TrackingSelection"] = value;
		}

		public static IDeDa[] GetEditorSelection(Hashtable context)
		{
			// Same as the tracking selection: never null, empty when unset.
			return Get(context, "EditorSelection", new IDeDa[0]);
		}

		public static void SetEditorSelection(Hashtable context, IDeDa[] value)
		{
			context["EditorSelection"] = value;
		}

		public static int GetCommandId(Hashtable context)
		{
			// -1 when no command ID has been set.
			return Get(context, "CommandId", -1);
		}

		public static void SetCommandId(Hashtable context, int value)
		{
			context["CommandId"] = value;
		}

		public static double GetScaleX(Hashtable context)
		{
			// 1.0, meaning unscaled, when unset; the stored value must be a double.
			return Get(context, "ScaleX", 1.0);
		}

		public static void SetScaleX(Hashtable context, double value)
		{
			context["ScaleX"] = value;
		}

		public static double GetScaleY(Hashtable context)
		{
			return Get(context, "ScaleY", 1.0);
		}

		public static void SetScaleY(Hashtable context, double value)
		{
			context["ScaleY"] = value;
		}

		public static ScaleControlPointEnum GetScaleControlPoint(Hashtable context)
		{
			// ScaleControlPointEnum.Undefined when no scale handle has been set.
			return Get(context, "ScaleControlPoint", ScaleControlPointEnum.Undefined);
		}

		public static void SetScaleControlPoint(Hashtable context, ScaleControlPointEnum value)
		{
			context["ScaleControlPoint"] = value;
		}

		public static Point GetInsertPoint(Hashtable context)
		{
			// Point.Empty, the origin, when no insert point is set.
			return Get(context, "InsertPoint", Point.Empty);
		}

		public static void SetInsertPoint(Hashtable context, Point value)
		{
			context["InsertPoint"] = value;
		}

		public static Size GetInsertSize(Hashtable context)
		{
			return Get(context, "InsertSize", Size.Empty);
		}

		public static void SetInsertSize(Hashtable context, Size value)
		{
			context["InsertSize"] = value;
		}

		public static BPMNAdapterKind GetInsertShapeType(Hashtable context)
		{
			// BPMNAdapterKind.None when no shape is being inserted.
			return Get(context, "InsertShapeType", BPMNAdapterKind.None);
		}

		public static void SetInsertShapeType(Hashtable context, BPMNAdapterKind value)
		{
			context["InsertShapeType"] = value;
		}

		public static int GetSourceId(Hashtable context)
		{
			// Adapter IDs default to -1 when unset; the link ID and the moving handle use the same
			// value.
			return Get(context, "SourceId", -1);
		}

		public static void SetSourceId(Hashtable context, int value)
		{
			context["SourceId"] = value;
		}

		public static int GetTargetId(Hashtable context)
		{
			return Get(context, "TargetId", -1);
		}

		public static void SetTargetId(Hashtable context, int value)
		{
			context["TargetId"] = value;
		}

		public static int GetSourceSide(Hashtable context)
		{
			// Sides and port indexes also default to -1; DefaultReLinkingRule passes a side of -1
			// as true to MoveLinkPortTransaction.
			return Get(context, "SourceSide", -1);
		}

		public static void SetSourceSide(Hashtable context, int value)
		{
			context["SourceSide"] = value;
		}

		public static int GetTargetSide(Hashtable context)
		{
			return Get(context, "TargetSide", -1);
		}

		public static void SetTargetSide(Hashtable context, int value)
		{
			context["TargetSide"] = value;
		}

		public static int GetSourcePortIndex(Hashtable context)
		{
			return Get(context, "SourcePortIndex", -1);
		}

		public static void SetSourcePortIndex(Hashtable context, int value)
		{
			context["SourcePortIndex"] = value;
		}

		public static int GetTargetPortIndex(Hashtable context)
		{
			return Get(context, "TargetPortIndex", -1);
		}

		public static void SetTargetPortIndex(Hashtable context, int value)
		{
			context["TargetPortIndex"] = value;
		}

		public static int GetLinkId(Hashtable context)
		{
			return Get(context, "LinkId", -1);
		}

		public static void SetLinkId(Hashtable context, int value)
		{
			context["LinkId"] = value;
		}

		public static int GetLinkMovingHandle(Hashtable context)
		{
			// -1 when no link handle is being dragged.
			return Get(context, "LinkMovingHandle", -1);
		}

		public static void SetLinkMovingHandle(Hashtable context, int value)
		{
			context["LinkMovingHandle"] = value;
		}

		public static bool GetValidLinking(Hashtable context)
		{
			// Defaults to true; the relinking rule overwrites it on every call.
			return Get(context, "ValidLinking", true);
		}

		public static void SetValidLinking(Hashtable context, bool value)
		{
			context["ValidLinking"] = value;
		}

		public static bool GetTrackControl(Hashtable context)
		{
			// False unless some rule turns tracking on.
			return Get(context, "TrackControl", false);
		}

		public static void SetTrackControl(Hashtable context, bool value)
		{
			context["TrackControl"] = value;
		}
	}
}
