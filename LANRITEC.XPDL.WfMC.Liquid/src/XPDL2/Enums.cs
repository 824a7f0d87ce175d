/*
 * Converts between C# enums and the token text of enumerated XML values, with one #region for each
 * value set. Each region pairs an enum with three static members. A ToString method maps each
 * member to its exact token. A FromString method collapses whitespace in incoming text with
 * LtXmlLib5, then matches it case-sensitively back to a member. A Names method lists every token
 * in underlying-value order by passing each member through ToString. The ToString and FromString
 * methods throw LtInvalidValueException on input they do not recognise, and the only shared state
 * is a lookup table that IntermediateEvent_TriggerFromString builds on its first call.
 */
using System.Collections.Specialized;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.XPDL2
{
/// <summary>
/// Every enum here is a nested type, so callers write Enumerations.Join_Type, and every converter
/// is a static method on this class. Some A-suffixed sets repeat another set's tokens exactly, such
/// as BasicType_TypeA and Condition_TypeA. Join_TypeA and Split_TypeA have a different member count
/// from the unsuffixed set of the same base name. Each pair is two distinct enum types, so a value
/// of one needs an explicit cast, or a round trip through its token text, to become the other.
/// </summary>
public class Enumerations
		{
#region ActivitySet_AdHocOrdering
/// <summary>
/// NAME : ActivitySet_AdHocOrdering 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum ActivitySet_AdHocOrdering
	{
	/// <summary>
	/// No values are assigned, so Sequential is 0 and Parallel is 1; Names therefore lists
	/// "Sequential" before "Parallel".
	/// </summary>
	Sequential,
	Parallel
}


/// <summary>
/// Returns the XML token for a member, which here is spelled exactly like the member name.
/// </summary>
public static string ActivitySet_AdHocOrderingToString(ActivitySet_AdHocOrdering enumValue)
	{
// Only the two declared members have a case; every other value falls to the default branch.
switch(enumValue)
	{
case ActivitySet_AdHocOrdering.Sequential:
	return "Sequential";
case ActivitySet_AdHocOrdering.Parallel:
	return "Parallel";
default:
	// Reached only by an integer cast outside 0..1, such as (ActivitySet_AdHocOrdering)7, and the
	// message then shows "[7]" because Enum.ToString prints the number for an undefined value.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ActivitySet_AdHocOrdering [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of ActivitySet_AdHocOrderingToString: every token that method writes is read back to the
/// same member here.
/// </summary>
public static ActivitySet_AdHocOrdering ActivitySet_AdHocOrderingFromString(string enumValue)
	{
// Collapsing runs first so that whitespace variations of a valid token still match. The switch
// compares ordinally, so "parallel" in lower case matches no case and throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Sequential":
	return ActivitySet_AdHocOrdering.Sequential;
case "Parallel":
	return ActivitySet_AdHocOrdering.Parallel;
default:
	// The message quotes the argument as passed, not the collapsed text, so any surrounding
	// whitespace the caller sent is visible inside the brackets.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ActivitySet_AdHocOrdering [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection ActivitySet_AdHocOrderingNames()
	{
	// A fresh collection is built on every call, so a caller may add to or clear the result
	// without changing what later calls return.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(ActivitySet_AdHocOrdering);

	// Enum.GetValues yields members sorted by underlying value, which for these implicit values 0
	// and 1 equals declaration order.
	foreach (ActivitySet_AdHocOrdering e in System.Enum.GetValues(enumType))
		{
		// Adds the XML token rather than the C# member name; because GetValues yields only defined
		// members, the ToString default branch is never reached from here.
		names.Add(ActivitySet_AdHocOrderingToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Activity_FinishMode
/// <summary>
/// NAME : Activity_FinishMode 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Activity_FinishMode
	{
	/// <summary>
	/// Automatic is 0 and Manual is 1; Activity_StartMode uses the same two names in its own
	/// separate type.
	/// </summary>
	Automatic,
	Manual
}


/// <summary>
/// Writes "Automatic" or "Manual", spelled exactly like the member.
/// </summary>
public static string Activity_FinishModeToString(Activity_FinishMode enumValue)
	{
switch(enumValue)
	{
case Activity_FinishMode.Automatic:
	return "Automatic";
case Activity_FinishMode.Manual:
	return "Manual";
default:
	// Only an undefined value such as (Activity_FinishMode)2 lands here, and the message then
	// contains "[2]".
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_FinishMode [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts only the two tokens written by Activity_FinishModeToString, after collapsing whitespace.
/// </summary>
public static Activity_FinishMode Activity_FinishModeFromString(string enumValue)
	{
// The string switch is case-sensitive: "Manual" maps to Manual, while "MANUAL" or "manual" reaches
// the default branch and throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Automatic":
	return Activity_FinishMode.Automatic;
case "Manual":
	return Activity_FinishMode.Manual;
default:
	// Unknown text ends here; the raw argument is embedded in the message between square brackets.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_FinishMode [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Activity_FinishModeNames()
	{
	// New collection per call; nothing is cached between calls.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Activity_FinishMode);

	// Two members, so the loop adds exactly two names: "Automatic", then "Manual".
	foreach (Activity_FinishMode e in System.Enum.GetValues(enumType))
		{
		// The converter supplies the token, so a change to a token in Activity_FinishModeToString
		// changes this list too.
		names.Add(Activity_FinishModeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Activity_StartMode
/// <summary>
/// NAME : Activity_StartMode 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Activity_StartMode
	{
	/// <summary>
	/// Same member names and values as Activity_FinishMode (Automatic 0, Manual 1), but a distinct
	/// type; converting between the two needs a cast.
	/// </summary>
	Automatic,
	Manual
}


/// <summary>
/// Maps each member to its identically spelled token.
/// </summary>
public static string Activity_StartModeToString(Activity_StartMode enumValue)
	{
switch(enumValue)
	{
case Activity_StartMode.Automatic:
	return "Automatic";
case Activity_StartMode.Manual:
	return "Manual";
default:
	// Reached only for values other than 0 or 1, produced by casting an integer to the enum.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_StartMode [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Round-trips with Activity_StartModeToString: FromString(ToString(x)) returns x for both members.
/// </summary>
public static Activity_StartMode Activity_StartModeFromString(string enumValue)
	{
// Whitespace is collapsed before the case-sensitive match, so only "Automatic" and "Manual" after
// collapsing are accepted.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Automatic":
	return Activity_StartMode.Automatic;
case "Manual":
	return Activity_StartMode.Manual;
default:
	// Any other token, including an empty one, matches no case and throws here.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_StartMode [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Activity_StartModeNames()
	{
	// Built fresh on each call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Activity_StartMode);

	// Yields Automatic then Manual, the order of their underlying values.
	foreach (Activity_StartMode e in System.Enum.GetValues(enumType))
		{
		// Stores the XML token produced by the converter, not Enum.GetName output, although the
		// two spellings coincide for this set.
		names.Add(Activity_StartModeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Activity_Status
/// <summary>
/// NAME : Activity_Status 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Activity_Status
	{
	/// <summary>
	/// Eight states numbered 0 through 7 in the order listed, from None (0) to Completed (7);
	/// WorkflowProcess_Status declares the same eight tokens as a separate type.
	/// </summary>
	None,
	Ready,
	Active,
	Cancelled,
	Aborting,
	Aborted,
	Completing,
	Completed
}


/// <summary>
/// Each member maps to a token spelled exactly like its name.
/// </summary>
public static string Activity_StatusToString(Activity_Status enumValue)
	{
// Eight cases cover every declared member; any other integer value goes to the default branch.
switch(enumValue)
	{
case Activity_Status.None:
	return "None";
case Activity_Status.Ready:
	return "Ready";
case Activity_Status.Active:
	return "Active";
case Activity_Status.Cancelled:
	return "Cancelled";
case Activity_Status.Aborting:
	return "Aborting";
case Activity_Status.Aborted:
	return "Aborted";
case Activity_Status.Completing:
	return "Completing";
case Activity_Status.Completed:
	return "Completed";
default:
	// For example (Activity_Status)8 is one past Completed and produces a message ending in "[8]".
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Reverses Activity_StatusToString for all eight tokens.
/// </summary>
public static Activity_Status Activity_StatusFromString(string enumValue)
	{
// After collapsing, the text must match one of the eight tokens exactly, including case:
// "Cancelled" is accepted, "cancelled" and "Canceled" are not.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "None":
	return Activity_Status.None;
case "Ready":
	return Activity_Status.Ready;
case "Active":
	return Activity_Status.Active;
case "Cancelled":
	return Activity_Status.Cancelled;
case "Aborting":
	return Activity_Status.Aborting;
case "Aborted":
	return Activity_Status.Aborted;
case "Completing":
	return Activity_Status.Completing;
case "Completed":
	return Activity_Status.Completed;
default:
	// Text outside the eight tokens throws; nothing is mapped to a fallback member such as None.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Activity_Status [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Activity_StatusNames()
	{
	// Each call returns a new collection of eight strings.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Activity_Status);

	// Visits None, Ready, Active, Cancelled, Aborting, Aborted, Completing, Completed in that
	// order.
	foreach (Activity_Status e in System.Enum.GetValues(enumType))
		{
		// The token text comes from Activity_StatusToString, so this list and the accepted input
		// set stay the same.
		names.Add(Activity_StatusToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Artifact_ArtifactType
/// <summary>
/// NAME : Artifact_ArtifactType 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Artifact_ArtifactType
	{
	/// <summary>
	/// DataObject 0, Group 1, Annotation 2, with tokens spelled like the member names.
	/// </summary>
	DataObject,
	Group,
	Annotation
}


/// <summary>
/// Returns "DataObject", "Group" or "Annotation".
/// </summary>
public static string Artifact_ArtifactTypeToString(Artifact_ArtifactType enumValue)
	{
switch(enumValue)
	{
case Artifact_ArtifactType.DataObject:
	return "DataObject";
case Artifact_ArtifactType.Group:
	return "Group";
case Artifact_ArtifactType.Annotation:
	return "Annotation";
default:
	// Any value other than 0, 1 or 2 ends here.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Artifact_ArtifactType [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Artifact_ArtifactTypeToString over its three tokens.
/// </summary>
public static Artifact_ArtifactType Artifact_ArtifactTypeFromString(string enumValue)
	{
// The match is on the collapsed text and is case-sensitive, so "Dataobject" does not match
// "DataObject".
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "DataObject":
	return Artifact_ArtifactType.DataObject;
case "Group":
	return Artifact_ArtifactType.Group;
case "Annotation":
	return Artifact_ArtifactType.Annotation;
default:
	// Unrecognised text is reported with its original spelling in the exception message.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Artifact_ArtifactType [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Artifact_ArtifactTypeNames()
	{
	// New three-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Artifact_ArtifactType);

	// Underlying-value order: DataObject, Group, Annotation.
	foreach (Artifact_ArtifactType e in System.Enum.GetValues(enumType))
		{
		// Uses the ToString converter so the names listed are exactly the tokens FromString
		// accepts.
		names.Add(Artifact_ArtifactTypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Assignment_AssignTime
/// <summary>
/// NAME : Assignment_AssignTime 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Assignment_AssignTime
	{
	/// <summary>
	/// Start is 0 and End is 1.
	/// </summary>
	Start,
	End
}


/// <summary>
/// Tokens "Start" and "End" are spelled like the member names.
/// </summary>
public static string Assignment_AssignTimeToString(Assignment_AssignTime enumValue)
	{
switch(enumValue)
	{
case Assignment_AssignTime.Start:
	return "Start";
case Assignment_AssignTime.End:
	return "End";
default:
	// A cast such as (Assignment_AssignTime)-1 reaches this branch, and the message shows "[-1]".
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Assignment_AssignTime [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts exactly the two tokens Assignment_AssignTimeToString writes.
/// </summary>
public static Assignment_AssignTime Assignment_AssignTimeFromString(string enumValue)
	{
// Collapsed text is compared ordinally, so only "Start" and "End" with that casing succeed.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Start":
	return Assignment_AssignTime.Start;
case "End":
	return Assignment_AssignTime.End;
default:
	// The message carries the raw argument, including any whitespace it had.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Assignment_AssignTime [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Assignment_AssignTimeNames()
	{
	// A new collection is returned on every call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Assignment_AssignTime);

	// Start then End, following their underlying values.
	foreach (Assignment_AssignTime e in System.Enum.GetValues(enumType))
		{
		// Adds "Start" and "End" through the converter.
		names.Add(Assignment_AssignTimeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Association_AssociationDirection
/// <summary>
/// NAME : Association_AssociationDirection 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Association_AssociationDirection
	{
	/// <summary>
	/// None 0, To_ 1, From 2, Both 3. To_ is the only member in this set whose C# name differs from
	/// its token.
	/// </summary>
	None,
	To_,
	From,
	Both
}


/// <summary>
/// Maps members to tokens; note To_ is written without the trailing underscore.
/// </summary>
public static string Association_AssociationDirectionToString(Association_AssociationDirection enumValue)
	{
switch(enumValue)
	{
case Association_AssociationDirection.None:
	return "None";
// The member name carries an underscore but the XML token does not.
case Association_AssociationDirection.To_:
	// So Association_AssociationDirectionToString(To_) yields "To", and Names lists "To" as well.
	return "To";
case Association_AssociationDirection.From:
	return "From";
case Association_AssociationDirection.Both:
	return "Both";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Association_AssociationDirection [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Association_AssociationDirectionToString, including the "To" to To_ mapping.
/// </summary>
public static Association_AssociationDirection Association_AssociationDirectionFromString(string enumValue)
	{
// Case-sensitive after collapsing: "To" matches, while "TO", "to" and "To_" all throw.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "None":
	return Association_AssociationDirection.None;
// The underscore form is not an accepted input; only the bare token is.
case "To":
	// Maps the token back to the underscored member, so a round trip of To_ returns To_.
	return Association_AssociationDirection.To_;
case "From":
	return Association_AssociationDirection.From;
case "Both":
	return Association_AssociationDirection.Both;
default:
	// Reached for any text outside None, To, From and Both.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Association_AssociationDirection [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Association_AssociationDirectionNames()
	{
	// New collection on each call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Association_AssociationDirection);

	// Order is None, To_, From, Both by underlying value.
	foreach (Association_AssociationDirection e in System.Enum.GetValues(enumType))
		{
		// The converter supplies "To" for To_, so the list holds tokens, not member names.
		names.Add(Association_AssociationDirectionToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region BasicType_Type
/// <summary>
/// NAME : BasicType_Type 
/// TYPE : Restriction
/// BASE : NMTOKEN
///</summary>
public enum BasicType_Type
	{
	/// <summary>
	/// Seven members numbered 0..6 in the order string_, float_, INTEGER, REFERENCE, DATETIME,
	/// boolean_, PERFORMER.
	/// </summary>
	string_,
	float_,
	INTEGER,
	REFERENCE,
	DATETIME,
	/// <summary>
	/// Three members (string_, float_, boolean_) have lower-case names with an underscore; their
	/// tokens are fully upper case.
	/// </summary>
	boolean_,
	PERFORMER
}


/// <summary>
/// Maps every member to an upper-case token; for string_, float_ and boolean_ the token differs
/// from the member name.
/// </summary>
public static string BasicType_TypeToString(BasicType_Type enumValue)
	{
switch(enumValue)
	{
// The lower-case member name with an underscore becomes "STRING" in XML.
case BasicType_Type.string_:
	// Example: BasicType_TypeToString(BasicType_Type.string_) returns "STRING", and
	// BasicType_TypeFromString("STRING") returns string_.
	return "STRING";
case BasicType_Type.float_:
	return "FLOAT";
case BasicType_Type.INTEGER:
	return "INTEGER";
case BasicType_Type.REFERENCE:
	return "REFERENCE";
case BasicType_Type.DATETIME:
	return "DATETIME";
// boolean_ becomes "BOOLEAN"; the other unchanged members (INTEGER, REFERENCE, DATETIME,
// PERFORMER) already match their tokens.
case BasicType_Type.boolean_:
	// Upper-case tokens for all seven members let a single case-sensitive switch in FromString
	// cover the set.
	return "BOOLEAN";
case BasicType_Type.PERFORMER:
	return "PERFORMER";
default:
	// Values outside 0..6 land here, for instance (BasicType_Type)7.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_Type [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of BasicType_TypeToString over its seven upper-case tokens.
/// </summary>
public static BasicType_Type BasicType_TypeFromString(string enumValue)
	{
// Only upper-case input is recognised: "STRING" maps to string_, while "string" or "String"
// throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
// The literal is the upper-case token; the member's own spelling string_ would not match.
case "STRING":
	return BasicType_Type.string_;
case "FLOAT":
	return BasicType_Type.float_;
case "INTEGER":
	return BasicType_Type.INTEGER;
case "REFERENCE":
	return BasicType_Type.REFERENCE;
case "DATETIME":
	return BasicType_Type.DATETIME;
case "BOOLEAN":
	return BasicType_Type.boolean_;
case "PERFORMER":
	return BasicType_Type.PERFORMER;
default:
	// Any token not in the seven upper-case forms ends here, with the caller's text shown in the
	// message.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_Type [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection BasicType_TypeNames()
	{
	// Builds a new seven-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(BasicType_Type);

	// Enumerates string_ through PERFORMER by underlying value.
	foreach (BasicType_Type e in System.Enum.GetValues(enumType))
		{
		// Produces "STRING", "FLOAT", "INTEGER", "REFERENCE", "DATETIME", "BOOLEAN", "PERFORMER",
		// in that order.
		names.Add(BasicType_TypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region BasicType_TypeA
/// <summary>
/// NAME : BasicType_TypeA 
/// TYPE : Restriction
/// BASE : NMTOKEN
///</summary>
public enum BasicType_TypeA
	{
	/// <summary>
	/// Same seven members and values as BasicType_Type, but a separate type;
	/// (BasicType_TypeA)BasicType_Type.float_ gives float_ because both use 1.
	/// </summary>
	string_,
	float_,
	INTEGER,
	REFERENCE,
	DATETIME,
	boolean_,
	PERFORMER
}


/// <summary>
/// Identical token mapping to BasicType_TypeToString: lower-case underscored members become
/// upper-case tokens.
/// </summary>
public static string BasicType_TypeAToString(BasicType_TypeA enumValue)
	{
switch(enumValue)
	{
case BasicType_TypeA.string_:
	return "STRING";
case BasicType_TypeA.float_:
	return "FLOAT";
case BasicType_TypeA.INTEGER:
	return "INTEGER";
case BasicType_TypeA.REFERENCE:
	return "REFERENCE";
case BasicType_TypeA.DATETIME:
	return "DATETIME";
case BasicType_TypeA.boolean_:
	return "BOOLEAN";
case BasicType_TypeA.PERFORMER:
	return "PERFORMER";
default:
	// Reached only for an undefined value such as (BasicType_TypeA)9.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Reads the same seven upper-case tokens as BasicType_TypeFromString but returns this type.
/// </summary>
public static BasicType_TypeA BasicType_TypeAFromString(string enumValue)
	{
// Case-sensitive match after collapsing: "FLOAT" maps to float_, while "float" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "STRING":
	return BasicType_TypeA.string_;
case "FLOAT":
	return BasicType_TypeA.float_;
case "INTEGER":
	return BasicType_TypeA.INTEGER;
case "REFERENCE":
	return BasicType_TypeA.REFERENCE;
case "DATETIME":
	return BasicType_TypeA.DATETIME;
case "BOOLEAN":
	return BasicType_TypeA.boolean_;
case "PERFORMER":
	return BasicType_TypeA.PERFORMER;
default:
	// Unrecognised text throws with the raw argument quoted.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection BasicType_TypeANames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(BasicType_TypeA);

	// Members visited in underlying-value order 0..6.
	foreach (BasicType_TypeA e in System.Enum.GetValues(enumType))
		{
		// Names are the upper-case tokens from the converter, not the underscored member names.
		names.Add(BasicType_TypeAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Condition_Type
/// <summary>
/// NAME : Condition_Type 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Condition_Type
	{
	/// <summary>
	/// CONDITION 0, OTHERWISE 1, EXCEPTION 2, DEFAULTEXCEPTION 3, each named exactly like its
	/// token.
	/// </summary>
	CONDITION,
	OTHERWISE,
	EXCEPTION,
	DEFAULTEXCEPTION
}


/// <summary>
/// Maps the four members to their identical upper-case tokens.
/// </summary>
public static string Condition_TypeToString(Condition_Type enumValue)
	{
switch(enumValue)
	{
case Condition_Type.CONDITION:
	return "CONDITION";
case Condition_Type.OTHERWISE:
	return "OTHERWISE";
case Condition_Type.EXCEPTION:
	return "EXCEPTION";
case Condition_Type.DEFAULTEXCEPTION:
	return "DEFAULTEXCEPTION";
default:
	// Only an undefined value, such as (Condition_Type)4, reaches this branch.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_Type [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Condition_TypeToString for the four upper-case tokens.
/// </summary>
public static Condition_Type Condition_TypeFromString(string enumValue)
	{
// After collapsing, "OTHERWISE" matches but "Otherwise" does not, because the switch is
// case-sensitive.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "CONDITION":
	return Condition_Type.CONDITION;
case "OTHERWISE":
	return Condition_Type.OTHERWISE;
case "EXCEPTION":
	return Condition_Type.EXCEPTION;
case "DEFAULTEXCEPTION":
	return Condition_Type.DEFAULTEXCEPTION;
default:
	// Text outside the four tokens ends here.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_Type [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Condition_TypeNames()
	{
	// New four-entry collection each call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Condition_Type);

	// CONDITION, OTHERWISE, EXCEPTION, DEFAULTEXCEPTION in value order.
	foreach (Condition_Type e in System.Enum.GetValues(enumType))
		{
		// Token text comes from the converter.
		names.Add(Condition_TypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Condition_TypeA
/// <summary>
/// NAME : Condition_TypeA 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Condition_TypeA
	{
	/// <summary>
	/// Same tokens and values as Condition_Type in a separate type, so a cast by value maps each
	/// member to its namesake.
	/// </summary>
	CONDITION,
	OTHERWISE,
	EXCEPTION,
	DEFAULTEXCEPTION
}


/// <summary>
/// Same mapping as Condition_TypeToString, returned for this type.
/// </summary>
public static string Condition_TypeAToString(Condition_TypeA enumValue)
	{
switch(enumValue)
	{
case Condition_TypeA.CONDITION:
	return "CONDITION";
case Condition_TypeA.OTHERWISE:
	return "OTHERWISE";
case Condition_TypeA.EXCEPTION:
	return "EXCEPTION";
case Condition_TypeA.DEFAULTEXCEPTION:
	return "DEFAULTEXCEPTION";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_TypeA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Reads the same four tokens as Condition_TypeFromString.
/// </summary>
public static Condition_TypeA Condition_TypeAFromString(string enumValue)
	{
// Collapsed, case-sensitive match; "DEFAULTEXCEPTION" must be one unbroken token, so "DEFAULT
// EXCEPTION" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "CONDITION":
	return Condition_TypeA.CONDITION;
case "OTHERWISE":
	return Condition_TypeA.OTHERWISE;
case "EXCEPTION":
	return Condition_TypeA.EXCEPTION;
case "DEFAULTEXCEPTION":
	return Condition_TypeA.DEFAULTEXCEPTION;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_TypeA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Condition_TypeANames()
	{
	// A new collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Condition_TypeA);

	// Four members in underlying-value order.
	foreach (Condition_TypeA e in System.Enum.GetValues(enumType))
		{
		// Adds each member's token via Condition_TypeAToString.
		names.Add(Condition_TypeAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region ConformanceClass_GraphConformance
/// <summary>
/// NAME : ConformanceClass_GraphConformance 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum ConformanceClass_GraphConformance
	{
	/// <summary>
	/// FULL_BLOCKED 0, LOOP_BLOCKED 1, NON_BLOCKED 2; the underscore is part of each token, not a
	/// naming device.
	/// </summary>
	FULL_BLOCKED,
	LOOP_BLOCKED,
	NON_BLOCKED
}


/// <summary>
/// Returns tokens that keep their underscores, matching the member names exactly.
/// </summary>
public static string ConformanceClass_GraphConformanceToString(ConformanceClass_GraphConformance enumValue)
	{
switch(enumValue)
	{
case ConformanceClass_GraphConformance.FULL_BLOCKED:
	return "FULL_BLOCKED";
case ConformanceClass_GraphConformance.LOOP_BLOCKED:
	return "LOOP_BLOCKED";
case ConformanceClass_GraphConformance.NON_BLOCKED:
	return "NON_BLOCKED";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformance [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of ConformanceClass_GraphConformanceToString for its three tokens.
/// </summary>
public static ConformanceClass_GraphConformance ConformanceClass_GraphConformanceFromString(string enumValue)
	{
// Collapsed, case-sensitive match; "FULL_BLOCKED" is accepted, "FULL-BLOCKED" or "full_blocked" is
// not.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "FULL_BLOCKED":
	return ConformanceClass_GraphConformance.FULL_BLOCKED;
case "LOOP_BLOCKED":
	return ConformanceClass_GraphConformance.LOOP_BLOCKED;
case "NON_BLOCKED":
	return ConformanceClass_GraphConformance.NON_BLOCKED;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformance [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection ConformanceClass_GraphConformanceNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(ConformanceClass_GraphConformance);

	// Value order: FULL_BLOCKED, LOOP_BLOCKED, NON_BLOCKED.
	foreach (ConformanceClass_GraphConformance e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter, underscores included.
		names.Add(ConformanceClass_GraphConformanceToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region ConformanceClass_GraphConformanceA
/// <summary>
/// NAME : ConformanceClass_GraphConformanceA 
/// TYPE : Restriction
/// BASE : NMTOKEN
///</summary>
public enum ConformanceClass_GraphConformanceA
	{
	/// <summary>
	/// Same three members and values as ConformanceClass_GraphConformance in a separate type.
	/// </summary>
	FULL_BLOCKED,
	LOOP_BLOCKED,
	NON_BLOCKED
}


/// <summary>
/// Same token mapping as the unsuffixed converter.
/// </summary>
public static string ConformanceClass_GraphConformanceAToString(ConformanceClass_GraphConformanceA enumValue)
	{
switch(enumValue)
	{
case ConformanceClass_GraphConformanceA.FULL_BLOCKED:
	return "FULL_BLOCKED";
case ConformanceClass_GraphConformanceA.LOOP_BLOCKED:
	return "LOOP_BLOCKED";
case ConformanceClass_GraphConformanceA.NON_BLOCKED:
	return "NON_BLOCKED";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformanceA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Reads the same three tokens into this type.
/// </summary>
public static ConformanceClass_GraphConformanceA ConformanceClass_GraphConformanceAFromString(string enumValue)
	{
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "FULL_BLOCKED":
	return ConformanceClass_GraphConformanceA.FULL_BLOCKED;
case "LOOP_BLOCKED":
	return ConformanceClass_GraphConformanceA.LOOP_BLOCKED;
case "NON_BLOCKED":
	return ConformanceClass_GraphConformanceA.NON_BLOCKED;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ConformanceClass_GraphConformanceA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection ConformanceClass_GraphConformanceANames()
	{
	// Fresh collection each call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(ConformanceClass_GraphConformanceA);

	// Enumerates the three members by value.
	foreach (ConformanceClass_GraphConformanceA e in System.Enum.GetValues(enumType))
		{
		// Each token is added via ConformanceClass_GraphConformanceAToString.
		names.Add(ConformanceClass_GraphConformanceAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region DataField_IsArray
/// <summary>
/// NAME : DataField_IsArray 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum DataField_IsArray
	{
	/// <summary>
	/// true_ is 0 and false_ is 1, so the default value of this enum is true_, not false_.
	/// </summary>
	true_,
	/// <summary>
	/// The member names carry a trailing underscore; the tokens are "TRUE" and "FALSE".
	/// </summary>
	false_
}


/// <summary>
/// Writes upper-case "TRUE" or "FALSE", never the underscored member names.
/// </summary>
public static string DataField_IsArrayToString(DataField_IsArray enumValue)
	{
switch(enumValue)
	{
// true_ maps to "TRUE".
case DataField_IsArray.true_:
	// So DataField_IsArrayToString(true_) returns "TRUE"; FromString of that text returns true_.
	return "TRUE";
case DataField_IsArray.false_:
	return "FALSE";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArray [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts only the upper-case tokens written by DataField_IsArrayToString.
/// </summary>
public static DataField_IsArray DataField_IsArrayFromString(string enumValue)
	{
// Matching is case-sensitive after collapsing, so lower-case "true", "false", "1" and "0" all
// reach the default branch and throw.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
// Only the upper-case form is recognised.
case "TRUE":
	return DataField_IsArray.true_;
case "FALSE":
	return DataField_IsArray.false_;
default:
	// Any other text, including lower-case boolean spellings, throws with the raw argument in the
	// message.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArray [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection DataField_IsArrayNames()
	{
	// New two-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(DataField_IsArray);

	// true_ then false_, the order of their underlying values 0 and 1.
	foreach (DataField_IsArray e in System.Enum.GetValues(enumType))
		{
		// Adds "TRUE" and "FALSE" rather than the underscored member names.
		names.Add(DataField_IsArrayToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region DataField_IsArrayA
/// <summary>
/// NAME : DataField_IsArrayA 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum DataField_IsArrayA
	{
	/// <summary>
	/// Same members and values as DataField_IsArray (true_ 0, false_ 1) in a separate type.
	/// </summary>
	true_,
	false_
}


/// <summary>
/// Same mapping: true_ to "TRUE", false_ to "FALSE".
/// </summary>
public static string DataField_IsArrayAToString(DataField_IsArrayA enumValue)
	{
switch(enumValue)
	{
case DataField_IsArrayA.true_:
	return "TRUE";
case DataField_IsArrayA.false_:
	return "FALSE";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArrayA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts only "TRUE" or "FALSE" after collapsing; lower-case forms throw.
/// </summary>
public static DataField_IsArrayA DataField_IsArrayAFromString(string enumValue)
	{
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "TRUE":
	return DataField_IsArrayA.true_;
case "FALSE":
	return DataField_IsArrayA.false_;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataField_IsArrayA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection DataField_IsArrayANames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(DataField_IsArrayA);

	// Two members in value order.
	foreach (DataField_IsArrayA e in System.Enum.GetValues(enumType))
		{
		// Lists "TRUE" then "FALSE".
		names.Add(DataField_IsArrayAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region DataMapping_Direction
/// <summary>
/// NAME : DataMapping_Direction 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum DataMapping_Direction
	{
	/// <summary>
	/// in_ 0, out_ 1, INOUT 2. The first two carry an underscore; INOUT does not.
	/// </summary>
	in_,
	out_,
	INOUT
}


/// <summary>
/// Upper-cases the underscored members: in_ becomes "IN", out_ becomes "OUT", INOUT stays "INOUT".
/// </summary>
public static string DataMapping_DirectionToString(DataMapping_Direction enumValue)
	{
switch(enumValue)
	{
// Member in_ has a trailing underscore; its token is "IN".
case DataMapping_Direction.in_:
	// Example: DataMapping_DirectionToString(in_) returns "IN".
	return "IN";
case DataMapping_Direction.out_:
	return "OUT";
case DataMapping_Direction.INOUT:
	return "INOUT";
default:
	// Undefined values such as (DataMapping_Direction)3 land here.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataMapping_Direction [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of DataMapping_DirectionToString over "IN", "OUT" and "INOUT".
/// </summary>
public static DataMapping_Direction DataMapping_DirectionFromString(string enumValue)
	{
// Case-sensitive after collapsing: "IN" maps to in_, "in" throws. "INOUT" is one token; "IN OUT"
// after collapsing still contains a space and throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
// Upper-case "IN" is the only accepted spelling for in_.
case "IN":
	return DataMapping_Direction.in_;
case "OUT":
	return DataMapping_Direction.out_;
case "INOUT":
	return DataMapping_Direction.INOUT;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.DataMapping_Direction [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection DataMapping_DirectionNames()
	{
	// New collection each call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(DataMapping_Direction);

	// in_, out_, INOUT by underlying value.
	foreach (DataMapping_Direction e in System.Enum.GetValues(enumType))
		{
		// Yields "IN", "OUT", "INOUT".
		names.Add(DataMapping_DirectionToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Deadline_Execution
/// <summary>
/// NAME : Deadline_Execution 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Deadline_Execution
	{
	/// <summary>
	/// ASYNCHR 0 and SYNCHR 1, with tokens spelled exactly like the member names.
	/// </summary>
	ASYNCHR,
	SYNCHR
}


/// <summary>
/// Identity mapping from member name to token.
/// </summary>
public static string Deadline_ExecutionToString(Deadline_Execution enumValue)
	{
switch(enumValue)
	{
case Deadline_Execution.ASYNCHR:
	return "ASYNCHR";
case Deadline_Execution.SYNCHR:
	return "SYNCHR";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Deadline_Execution [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Deadline_ExecutionToString.
/// </summary>
public static Deadline_Execution Deadline_ExecutionFromString(string enumValue)
	{
// Collapsed, case-sensitive match on the two upper-case tokens.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "ASYNCHR":
	return Deadline_Execution.ASYNCHR;
case "SYNCHR":
	return Deadline_Execution.SYNCHR;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Deadline_Execution [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Deadline_ExecutionNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Deadline_Execution);

	// ASYNCHR then SYNCHR.
	foreach (Deadline_Execution e in System.Enum.GetValues(enumType))
		{
		// Tokens come from the converter.
		names.Add(Deadline_ExecutionToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Deadline_ExecutionA
/// <summary>
/// NAME : Deadline_ExecutionA 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Deadline_ExecutionA
	{
	/// <summary>
	/// Same two members and values as Deadline_Execution in its own type.
	/// </summary>
	ASYNCHR,
	SYNCHR
}


/// <summary>
/// Same mapping as Deadline_ExecutionToString.
/// </summary>
public static string Deadline_ExecutionAToString(Deadline_ExecutionA enumValue)
	{
switch(enumValue)
	{
case Deadline_ExecutionA.ASYNCHR:
	return "ASYNCHR";
case Deadline_ExecutionA.SYNCHR:
	return "SYNCHR";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Deadline_ExecutionA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts "ASYNCHR" or "SYNCHR" after collapsing; anything else throws.
/// </summary>
public static Deadline_ExecutionA Deadline_ExecutionAFromString(string enumValue)
	{
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "ASYNCHR":
	return Deadline_ExecutionA.ASYNCHR;
case "SYNCHR":
	return Deadline_ExecutionA.SYNCHR;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Deadline_ExecutionA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Deadline_ExecutionANames()
	{
	// New collection each call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Deadline_ExecutionA);

	// Two members by value.
	foreach (Deadline_ExecutionA e in System.Enum.GetValues(enumType))
		{
		// Each member's token is added through Deadline_ExecutionAToString.
		names.Add(Deadline_ExecutionAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region EndEvent_Result
/// <summary>
/// NAME : EndEvent_Result 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum EndEvent_Result
	{
	/// <summary>
	/// Eight members, None 0 through Multiple 7, with tokens spelled like the names.
	/// </summary>
	None,
	Message,
	Error,
	Cancel,
	Compensation,
	Link,
	Terminate,
	Multiple
}


/// <summary>
/// Maps each of the eight members to its identically spelled token.
/// </summary>
public static string EndEvent_ResultToString(EndEvent_Result enumValue)
	{
switch(enumValue)
	{
case EndEvent_Result.None:
	return "None";
case EndEvent_Result.Message:
	return "Message";
case EndEvent_Result.Error:
	return "Error";
case EndEvent_Result.Cancel:
	return "Cancel";
case EndEvent_Result.Compensation:
	return "Compensation";
case EndEvent_Result.Link:
	return "Link";
case EndEvent_Result.Terminate:
	return "Terminate";
case EndEvent_Result.Multiple:
	return "Multiple";
default:
	// Reached only for values outside 0..7.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndEvent_Result [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of EndEvent_ResultToString over its eight tokens.
/// </summary>
public static EndEvent_Result EndEvent_ResultFromString(string enumValue)
	{
// Case-sensitive after collapsing: "Terminate" matches, "TERMINATE" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "None":
	return EndEvent_Result.None;
case "Message":
	return EndEvent_Result.Message;
case "Error":
	return EndEvent_Result.Error;
case "Cancel":
	return EndEvent_Result.Cancel;
case "Compensation":
	return EndEvent_Result.Compensation;
case "Link":
	return EndEvent_Result.Link;
case "Terminate":
	return EndEvent_Result.Terminate;
case "Multiple":
	return EndEvent_Result.Multiple;
default:
	// Unknown text reaches here with the original argument quoted.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndEvent_Result [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection EndEvent_ResultNames()
	{
	// New eight-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(EndEvent_Result);

	// None, Message, Error, Cancel, Compensation, Link, Terminate, Multiple in value order.
	foreach (EndEvent_Result e in System.Enum.GetValues(enumType))
		{
		// Tokens supplied by EndEvent_ResultToString.
		names.Add(EndEvent_ResultToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region EndEvent_Implementation
/// <summary>
/// NAME : EndEvent_Implementation 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum EndEvent_Implementation
	{
	/// <summary>
	/// WebService 0, Other 1, Unspecified 2. IntermediateEvent, StartEvent and four Task sets
	/// repeat these three names as separate types.
	/// </summary>
	WebService,
	Other,
	Unspecified
}


/// <summary>
/// Tokens are spelled like the member names, so "WebService" keeps its internal capital S.
/// </summary>
public static string EndEvent_ImplementationToString(EndEvent_Implementation enumValue)
	{
switch(enumValue)
	{
case EndEvent_Implementation.WebService:
	return "WebService";
case EndEvent_Implementation.Other:
	return "Other";
case EndEvent_Implementation.Unspecified:
	return "Unspecified";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndEvent_Implementation [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of EndEvent_ImplementationToString.
/// </summary>
public static EndEvent_Implementation EndEvent_ImplementationFromString(string enumValue)
	{
// Collapsed, case-sensitive: "WebService" matches, "Webservice" or "Web Service" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "WebService":
	return EndEvent_Implementation.WebService;
case "Other":
	return EndEvent_Implementation.Other;
case "Unspecified":
	return EndEvent_Implementation.Unspecified;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndEvent_Implementation [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection EndEvent_ImplementationNames()
	{
	// New collection each call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(EndEvent_Implementation);

	// WebService, Other, Unspecified in value order.
	foreach (EndEvent_Implementation e in System.Enum.GetValues(enumType))
		{
		// Adds each token via the converter.
		names.Add(EndEvent_ImplementationToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region EndPoint_EndPointType
/// <summary>
/// NAME : EndPoint_EndPointType 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum EndPoint_EndPointType
	{
	/// <summary>
	/// WSDL 0 and Service 1; one name is all upper case and the other mixed case, and FromString
	/// requires each exactly.
	/// </summary>
	WSDL,
	Service
}


/// <summary>
/// Returns "WSDL" or "Service".
/// </summary>
public static string EndPoint_EndPointTypeToString(EndPoint_EndPointType enumValue)
	{
switch(enumValue)
	{
case EndPoint_EndPointType.WSDL:
	return "WSDL";
case EndPoint_EndPointType.Service:
	return "Service";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndPoint_EndPointType [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of EndPoint_EndPointTypeToString.
/// </summary>
public static EndPoint_EndPointType EndPoint_EndPointTypeFromString(string enumValue)
	{
// Case-sensitive after collapsing: "wsdl" and "SERVICE" both throw.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "WSDL":
	return EndPoint_EndPointType.WSDL;
case "Service":
	return EndPoint_EndPointType.Service;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.EndPoint_EndPointType [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection EndPoint_EndPointTypeNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(EndPoint_EndPointType);

	// WSDL then Service.
	foreach (EndPoint_EndPointType e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter.
		names.Add(EndPoint_EndPointTypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region FormalParameter_Mode
/// <summary>
/// NAME : FormalParameter_Mode 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum FormalParameter_Mode
	{
	/// <summary>
	/// in_ 0, out_ 1, INOUT 2, mirroring DataMapping_Direction in a separate type.
	/// </summary>
	in_,
	out_,
	INOUT
}


/// <summary>
/// in_ becomes "IN" and out_ becomes "OUT"; INOUT is unchanged.
/// </summary>
public static string FormalParameter_ModeToString(FormalParameter_Mode enumValue)
	{
switch(enumValue)
	{
case FormalParameter_Mode.in_:
	return "IN";
case FormalParameter_Mode.out_:
	return "OUT";
case FormalParameter_Mode.INOUT:
	return "INOUT";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.FormalParameter_Mode [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Reads "IN", "OUT" or "INOUT" back into this type.
/// </summary>
public static FormalParameter_Mode FormalParameter_ModeFromString(string enumValue)
	{
// Only upper-case tokens after collapsing are matched; "in_" or "In" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "IN":
	return FormalParameter_Mode.in_;
case "OUT":
	return FormalParameter_Mode.out_;
case "INOUT":
	return FormalParameter_Mode.INOUT;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.FormalParameter_Mode [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection FormalParameter_ModeNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(FormalParameter_Mode);

	// in_, out_, INOUT by underlying value.
	foreach (FormalParameter_Mode e in System.Enum.GetValues(enumType))
		{
		// Lists "IN", "OUT", "INOUT".
		names.Add(FormalParameter_ModeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region FormalParameter_ModeA
/// <summary>
/// NAME : FormalParameter_ModeA 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum FormalParameter_ModeA
	{
	/// <summary>
	/// Same members and values as FormalParameter_Mode; a cast between the two maps each member to
	/// its namesake.
	/// </summary>
	in_,
	out_,
	INOUT
}


/// <summary>
/// Same underscore-stripping, upper-case mapping as FormalParameter_ModeToString.
/// </summary>
public static string FormalParameter_ModeAToString(FormalParameter_ModeA enumValue)
	{
switch(enumValue)
	{
case FormalParameter_ModeA.in_:
	return "IN";
case FormalParameter_ModeA.out_:
	return "OUT";
case FormalParameter_ModeA.INOUT:
	return "INOUT";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.FormalParameter_ModeA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts the same three upper-case tokens.
/// </summary>
public static FormalParameter_ModeA FormalParameter_ModeAFromString(string enumValue)
	{
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "IN":
	return FormalParameter_ModeA.in_;
case "OUT":
	return FormalParameter_ModeA.out_;
case "INOUT":
	return FormalParameter_ModeA.INOUT;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.FormalParameter_ModeA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection FormalParameter_ModeANames()
	{
	// New collection each call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(FormalParameter_ModeA);

	// Three members in value order.
	foreach (FormalParameter_ModeA e in System.Enum.GetValues(enumType))
		{
		// Adds "IN", "OUT", "INOUT" through the converter.
		names.Add(FormalParameter_ModeAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Icon_SHAPE
/// <summary>
/// NAME : Icon_SHAPE 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Icon_SHAPE
	{
	/// <summary>
	/// Six shapes numbered 0..5 from RoundRectangle to DownTriangle, each token spelled like its
	/// name.
	/// </summary>
	RoundRectangle,
	Rectangle,
	Ellipse,
	Diamond,
	UpTriangle,
	DownTriangle
}


/// <summary>
/// Maps each of the six members to its identical token.
/// </summary>
public static string Icon_SHAPEToString(Icon_SHAPE enumValue)
	{
switch(enumValue)
	{
case Icon_SHAPE.RoundRectangle:
	return "RoundRectangle";
case Icon_SHAPE.Rectangle:
	return "Rectangle";
case Icon_SHAPE.Ellipse:
	return "Ellipse";
case Icon_SHAPE.Diamond:
	return "Diamond";
case Icon_SHAPE.UpTriangle:
	return "UpTriangle";
case Icon_SHAPE.DownTriangle:
	return "DownTriangle";
default:
	// For example (Icon_SHAPE)6 reaches here and the message ends in "[6]".
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Icon_SHAPE [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Icon_SHAPEToString.
/// </summary>
public static Icon_SHAPE Icon_SHAPEFromString(string enumValue)
	{
// Collapsed, case-sensitive match: "UpTriangle" matches, "upTriangle" and "Up Triangle" do not.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "RoundRectangle":
	return Icon_SHAPE.RoundRectangle;
case "Rectangle":
	return Icon_SHAPE.Rectangle;
case "Ellipse":
	return Icon_SHAPE.Ellipse;
case "Diamond":
	return Icon_SHAPE.Diamond;
case "UpTriangle":
	return Icon_SHAPE.UpTriangle;
case "DownTriangle":
	return Icon_SHAPE.DownTriangle;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Icon_SHAPE [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Icon_SHAPENames()
	{
	// New six-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Icon_SHAPE);

	// RoundRectangle, Rectangle, Ellipse, Diamond, UpTriangle, DownTriangle in value order.
	foreach (Icon_SHAPE e in System.Enum.GetValues(enumType))
		{
		// Token text comes from Icon_SHAPEToString.
		names.Add(Icon_SHAPEToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region IntermediateEvent_Trigger
/// <summary>
/// NAME : IntermediateEvent_Trigger 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum IntermediateEvent_Trigger
	{
	/// <summary>
	/// Nine members numbered 0..8 in the order listed; these numbers also appear as the lookup
	/// indices in IntermediateEvent_TriggerFromString.
	/// </summary>
	None,
	Message,
	Timer,
	Error,
	Cancel,
	Rule,
	Link,
	Compensation,
	Multiple
}


/// <summary>
/// Maps each of the nine members to its identically spelled token.
/// </summary>
public static string IntermediateEvent_TriggerToString(IntermediateEvent_Trigger enumValue)
	{
switch(enumValue)
	{
case IntermediateEvent_Trigger.None:
	return "None";
case IntermediateEvent_Trigger.Message:
	return "Message";
case IntermediateEvent_Trigger.Timer:
	return "Timer";
case IntermediateEvent_Trigger.Error:
	return "Error";
case IntermediateEvent_Trigger.Cancel:
	return "Cancel";
case IntermediateEvent_Trigger.Rule:
	return "Rule";
case IntermediateEvent_Trigger.Link:
	return "Link";
case IntermediateEvent_Trigger.Compensation:
	return "Compensation";
case IntermediateEvent_Trigger.Multiple:
	return "Multiple";
default:
	// Only values outside 0..8 reach here.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.IntermediateEvent_Trigger [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Lookup from collapsed token to a boxed int position, used only by
/// IntermediateEvent_TriggerFromString. It is null until that method's first call builds it and
/// keeps the same table for later calls.
/// </summary>
private static System.Collections.Hashtable _intermediateEventTriggerHash;

/// <summary>
/// The only converter in this class that uses a lookup table instead of a string switch. It
/// collapses the text, looks up an index, and maps that index to a member through an explicit
/// switch. Accepted input is the same nine case-sensitive tokens that
/// IntermediateEvent_TriggerToString writes.
/// </summary>
public static IntermediateEvent_Trigger IntermediateEvent_TriggerFromString(string enumValue)
	{
	// Match the incoming name to the appropriate Enum value. We use a hashtable
	// to make processing faster than a brute force match
	if (_intermediateEventTriggerHash == null)
		{
		// Capacity 20 with load factor 0.5 holds the nine keys without any resize.
		System.Collections.Hashtable hash = new System.Collections.Hashtable(20, 0.5f);
		// Values are boxed ints matched by the switch below, not by the enum's own numbering. A
		// token added here also needs a matching case, or lookups of it fall through to the throw.
		hash.Add("None" , 0);
		hash.Add("Message" , 1);
		hash.Add("Timer" , 2);
		hash.Add("Error" , 3);
		hash.Add("Cancel" , 4);
		hash.Add("Rule" , 5);
		hash.Add("Link" , 6);
		hash.Add("Compensation" , 7);
		hash.Add("Multiple" , 8);
		// The table is filled in a local and only then stored, so the field goes from null
		// straight to a table holding all nine keys. Hashtable.Add throws on a repeated key, so a
		// duplicated token here would fail the first call.
		_intermediateEventTriggerHash = hash;
		}

	// Collapsing happens before lookup so that whitespace variants of a token find the same key;
	// Hashtable keys compare as case-sensitive strings by default.
	string collapsed = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue);
	// Hashtable's indexer throws on a null key but returns null for a missing one. The null check
	// routes a null collapse result to the same throw as unknown text. Example: "Timer" finds
	// boxed 2, while "timer" finds nothing and yields null.
	object index = (collapsed == null) ? null : _intermediateEventTriggerHash[collapsed];
	// A non-null index means the token was in the table.
	if (index != null)
		{
		// The unbox must be to int because the table was filled with int literals; any other
		// numeric type here would fail the cast.
		switch((int)index)
			{
			// Index 0 corresponds to the key "None" added first above.
			case 0:
				return IntermediateEvent_Trigger.None;
			case 1:
				return IntermediateEvent_Trigger.Message;
			case 2:
				return IntermediateEvent_Trigger.Timer;
			case 3:
				return IntermediateEvent_Trigger.Error;
			case 4:
				return IntermediateEvent_Trigger.Cancel;
			case 5:
				return IntermediateEvent_Trigger.Rule;
			case 6:
				return IntermediateEvent_Trigger.Link;
			case 7:
				return IntermediateEvent_Trigger.Compensation;
			// Index 8, from "Multiple", is the highest entry; an index without a case would drop
			// out of the switch to the throw below.
			case 8:
				return IntermediateEvent_Trigger.Multiple;
			}
		}
	// Reached for a null collapse result, a token not in the table, or an index the switch does
	// not handle; the message quotes the raw argument.
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.IntermediateEvent_Trigger [" + enumValue + "]");
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection IntermediateEvent_TriggerNames()
	{
	// New nine-entry collection per call; it does not read the cached lookup table.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(IntermediateEvent_Trigger);

	// Enumerates None through Multiple by underlying value 0..8.
	foreach (IntermediateEvent_Trigger e in System.Enum.GetValues(enumType))
		{
		// Tokens come from IntermediateEvent_TriggerToString, so they equal the table keys.
		names.Add(IntermediateEvent_TriggerToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region IntermediateEvent_Implementation
/// <summary>
/// NAME : IntermediateEvent_Implementation 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum IntermediateEvent_Implementation
	{
	/// <summary>
	/// WebService 0, Other 1, Unspecified 2, same names as EndEvent_Implementation in a separate
	/// type.
	/// </summary>
	WebService,
	Other,
	Unspecified
}


/// <summary>
/// Identity mapping to "WebService", "Other", "Unspecified".
/// </summary>
public static string IntermediateEvent_ImplementationToString(IntermediateEvent_Implementation enumValue)
	{
switch(enumValue)
	{
case IntermediateEvent_Implementation.WebService:
	return "WebService";
case IntermediateEvent_Implementation.Other:
	return "Other";
case IntermediateEvent_Implementation.Unspecified:
	return "Unspecified";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.IntermediateEvent_Implementation [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Uses a string switch, unlike the table lookup in IntermediateEvent_TriggerFromString, though
/// both collapse the text and throw the same exception type.
/// </summary>
public static IntermediateEvent_Implementation IntermediateEvent_ImplementationFromString(string enumValue)
	{
// Case-sensitive match on the collapsed text.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "WebService":
	return IntermediateEvent_Implementation.WebService;
case "Other":
	return IntermediateEvent_Implementation.Other;
case "Unspecified":
	return IntermediateEvent_Implementation.Unspecified;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.IntermediateEvent_Implementation [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection IntermediateEvent_ImplementationNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(IntermediateEvent_Implementation);

	// Three members in value order.
	foreach (IntermediateEvent_Implementation e in System.Enum.GetValues(enumType))
		{
		// Adds each token from the converter.
		names.Add(IntermediateEvent_ImplementationToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Join_Type
/// <summary>
/// NAME : Join_Type 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Join_Type
	{
	/// <summary>
	/// AND 0 and XOR 1. Split_TypeA has the same two members and values, while Join_TypeA adds
	/// three more.
	/// </summary>
	AND,
	XOR
}


/// <summary>
/// Returns "AND" or "XOR".
/// </summary>
public static string Join_TypeToString(Join_Type enumValue)
	{
switch(enumValue)
	{
case Join_Type.AND:
	return "AND";
case Join_Type.XOR:
	return "XOR";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Join_Type [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts only "AND" and "XOR"; tokens such as "OR" or "COMPLEX" are valid only for Join_TypeA and
/// throw here.
/// </summary>
public static Join_Type Join_TypeFromString(string enumValue)
	{
// Collapsed, case-sensitive: "And" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "AND":
	return Join_Type.AND;
case "XOR":
	return Join_Type.XOR;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Join_Type [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Join_TypeNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Join_Type);

	// AND then XOR.
	foreach (Join_Type e in System.Enum.GetValues(enumType))
		{
		// Names come from Join_TypeToString.
		names.Add(Join_TypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Join_TypeA
/// <summary>
/// NAME : Join_TypeA 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Join_TypeA
	{
	/// <summary>
	/// Five members 0..4. AND and XOR keep values 0 and 1 as in Join_Type, so a cast from Join_Type
	/// to this type keeps the meaning; the reverse cast of XOREVENT (2) gives an undefined
	/// Join_Type value.
	/// </summary>
	AND,
	XOR,
	XOREVENT,
	OR,
	COMPLEX
}


/// <summary>
/// Maps all five members to identically spelled upper-case tokens.
/// </summary>
public static string Join_TypeAToString(Join_TypeA enumValue)
	{
switch(enumValue)
	{
case Join_TypeA.AND:
	return "AND";
case Join_TypeA.XOR:
	return "XOR";
case Join_TypeA.XOREVENT:
	return "XOREVENT";
case Join_TypeA.OR:
	return "OR";
case Join_TypeA.COMPLEX:
	return "COMPLEX";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Join_TypeA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Join_TypeAToString over its five tokens.
/// </summary>
public static Join_TypeA Join_TypeAFromString(string enumValue)
	{
// Case-sensitive after collapsing: "XOREVENT" is one token; "XOR EVENT" and "XorEvent" throw.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "AND":
	return Join_TypeA.AND;
case "XOR":
	return Join_TypeA.XOR;
case "XOREVENT":
	return Join_TypeA.XOREVENT;
case "OR":
	return Join_TypeA.OR;
case "COMPLEX":
	return Join_TypeA.COMPLEX;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Join_TypeA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Join_TypeANames()
	{
	// New five-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Join_TypeA);

	// AND, XOR, XOREVENT, OR, COMPLEX in value order.
	foreach (Join_TypeA e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(Join_TypeAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Loop_LoopType
/// <summary>
/// NAME : Loop_LoopType 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Loop_LoopType
	{
	/// <summary>
	/// Standard 0 and MultiInstance 1, tokens spelled like the names.
	/// </summary>
	Standard,
	MultiInstance
}


/// <summary>
/// Returns "Standard" or "MultiInstance".
/// </summary>
public static string Loop_LoopTypeToString(Loop_LoopType enumValue)
	{
switch(enumValue)
	{
case Loop_LoopType.Standard:
	return "Standard";
case Loop_LoopType.MultiInstance:
	return "MultiInstance";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Loop_LoopType [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Loop_LoopTypeToString.
/// </summary>
public static Loop_LoopType Loop_LoopTypeFromString(string enumValue)
	{
// Case-sensitive after collapsing: "MultiInstance" matches, "Multiinstance" does not.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Standard":
	return Loop_LoopType.Standard;
case "MultiInstance":
	return Loop_LoopType.MultiInstance;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Loop_LoopType [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Loop_LoopTypeNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Loop_LoopType);

	// Standard then MultiInstance.
	foreach (Loop_LoopType e in System.Enum.GetValues(enumType))
		{
		// Adds tokens through the converter.
		names.Add(Loop_LoopTypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region LoopMultiInstance_MI_Ordering
/// <summary>
/// NAME : LoopMultiInstance_MI_Ordering 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum LoopMultiInstance_MI_Ordering
	{
	/// <summary>
	/// Sequential 0 and Parallel 1, the same tokens as ActivitySet_AdHocOrdering in a separate
	/// type.
	/// </summary>
	Sequential,
	Parallel
}


/// <summary>
/// Returns "Sequential" or "Parallel".
/// </summary>
public static string LoopMultiInstance_MI_OrderingToString(LoopMultiInstance_MI_Ordering enumValue)
	{
switch(enumValue)
	{
case LoopMultiInstance_MI_Ordering.Sequential:
	return "Sequential";
case LoopMultiInstance_MI_Ordering.Parallel:
	return "Parallel";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopMultiInstance_MI_Ordering [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of LoopMultiInstance_MI_OrderingToString.
/// </summary>
public static LoopMultiInstance_MI_Ordering LoopMultiInstance_MI_OrderingFromString(string enumValue)
	{
// Collapsed, case-sensitive match of the two tokens.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Sequential":
	return LoopMultiInstance_MI_Ordering.Sequential;
case "Parallel":
	return LoopMultiInstance_MI_Ordering.Parallel;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopMultiInstance_MI_Ordering [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection LoopMultiInstance_MI_OrderingNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(LoopMultiInstance_MI_Ordering);

	// Sequential then Parallel.
	foreach (LoopMultiInstance_MI_Ordering e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter.
		names.Add(LoopMultiInstance_MI_OrderingToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region LoopMultiInstance_MI_FlowCondition
/// <summary>
/// NAME : LoopMultiInstance_MI_FlowCondition 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum LoopMultiInstance_MI_FlowCondition
	{
	/// <summary>
	/// None 0, One 1, All 2, Complex 3, each token spelled like the member.
	/// </summary>
	None,
	One,
	All,
	Complex
}


/// <summary>
/// Identity mapping to the four tokens.
/// </summary>
public static string LoopMultiInstance_MI_FlowConditionToString(LoopMultiInstance_MI_FlowCondition enumValue)
	{
switch(enumValue)
	{
case LoopMultiInstance_MI_FlowCondition.None:
	return "None";
case LoopMultiInstance_MI_FlowCondition.One:
	return "One";
case LoopMultiInstance_MI_FlowCondition.All:
	return "All";
case LoopMultiInstance_MI_FlowCondition.Complex:
	return "Complex";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopMultiInstance_MI_FlowCondition [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of LoopMultiInstance_MI_FlowConditionToString.
/// </summary>
public static LoopMultiInstance_MI_FlowCondition LoopMultiInstance_MI_FlowConditionFromString(string enumValue)
	{
// Case-sensitive: "Complex" matches here, but the COMPLEX token used by Join_TypeA and Split_Type
// would throw.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "None":
	return LoopMultiInstance_MI_FlowCondition.None;
case "One":
	return LoopMultiInstance_MI_FlowCondition.One;
case "All":
	return LoopMultiInstance_MI_FlowCondition.All;
case "Complex":
	return LoopMultiInstance_MI_FlowCondition.Complex;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopMultiInstance_MI_FlowCondition [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection LoopMultiInstance_MI_FlowConditionNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(LoopMultiInstance_MI_FlowCondition);

	// None, One, All, Complex in value order.
	foreach (LoopMultiInstance_MI_FlowCondition e in System.Enum.GetValues(enumType))
		{
		// Adds each token from the converter.
		names.Add(LoopMultiInstance_MI_FlowConditionToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region LoopStandard_TestTime
/// <summary>
/// NAME : LoopStandard_TestTime 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum LoopStandard_TestTime
	{
	/// <summary>
	/// Before 0 and After 1.
	/// </summary>
	Before,
	After
}


/// <summary>
/// Returns "Before" or "After".
/// </summary>
public static string LoopStandard_TestTimeToString(LoopStandard_TestTime enumValue)
	{
switch(enumValue)
	{
case LoopStandard_TestTime.Before:
	return "Before";
case LoopStandard_TestTime.After:
	return "After";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopStandard_TestTime [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of LoopStandard_TestTimeToString.
/// </summary>
public static LoopStandard_TestTime LoopStandard_TestTimeFromString(string enumValue)
	{
// Collapsed, case-sensitive match; "before" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Before":
	return LoopStandard_TestTime.Before;
case "After":
	return LoopStandard_TestTime.After;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopStandard_TestTime [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection LoopStandard_TestTimeNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(LoopStandard_TestTime);

	// Before then After.
	foreach (LoopStandard_TestTime e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(LoopStandard_TestTimeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region ParticipantType_Type
/// <summary>
/// NAME : ParticipantType_Type 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum ParticipantType_Type
	{
	/// <summary>
	/// Six members 0..5; underscores in RESOURCE_SET and ORGANIZATIONAL_UNIT are part of the
	/// tokens.
	/// </summary>
	RESOURCE_SET,
	RESOURCE,
	ROLE,
	ORGANIZATIONAL_UNIT,
	HUMAN,
	SYSTEM
}


/// <summary>
/// Identity mapping; each upper-case member name is its token.
/// </summary>
public static string ParticipantType_TypeToString(ParticipantType_Type enumValue)
	{
switch(enumValue)
	{
case ParticipantType_Type.RESOURCE_SET:
	return "RESOURCE_SET";
case ParticipantType_Type.RESOURCE:
	return "RESOURCE";
case ParticipantType_Type.ROLE:
	return "ROLE";
case ParticipantType_Type.ORGANIZATIONAL_UNIT:
	return "ORGANIZATIONAL_UNIT";
case ParticipantType_Type.HUMAN:
	return "HUMAN";
case ParticipantType_Type.SYSTEM:
	return "SYSTEM";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_Type [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of ParticipantType_TypeToString.
/// </summary>
public static ParticipantType_Type ParticipantType_TypeFromString(string enumValue)
	{
// Case-sensitive after collapsing. "RESOURCE" and "RESOURCE_SET" are separate cases, and since
// matching is exact neither is mistaken for the other.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "RESOURCE_SET":
	return ParticipantType_Type.RESOURCE_SET;
case "RESOURCE":
	return ParticipantType_Type.RESOURCE;
case "ROLE":
	return ParticipantType_Type.ROLE;
case "ORGANIZATIONAL_UNIT":
	return ParticipantType_Type.ORGANIZATIONAL_UNIT;
case "HUMAN":
	return ParticipantType_Type.HUMAN;
case "SYSTEM":
	return ParticipantType_Type.SYSTEM;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_Type [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection ParticipantType_TypeNames()
	{
	// New six-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(ParticipantType_Type);

	// RESOURCE_SET, RESOURCE, ROLE, ORGANIZATIONAL_UNIT, HUMAN, SYSTEM by value.
	foreach (ParticipantType_Type e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter.
		names.Add(ParticipantType_TypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region ParticipantType_TypeA
/// <summary>
/// NAME : ParticipantType_TypeA 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum ParticipantType_TypeA
	{
	/// <summary>
	/// Same six members and values as ParticipantType_Type in a separate type.
	/// </summary>
	RESOURCE_SET,
	RESOURCE,
	ROLE,
	ORGANIZATIONAL_UNIT,
	HUMAN,
	SYSTEM
}


/// <summary>
/// Same identity mapping as ParticipantType_TypeToString.
/// </summary>
public static string ParticipantType_TypeAToString(ParticipantType_TypeA enumValue)
	{
switch(enumValue)
	{
case ParticipantType_TypeA.RESOURCE_SET:
	return "RESOURCE_SET";
case ParticipantType_TypeA.RESOURCE:
	return "RESOURCE";
case ParticipantType_TypeA.ROLE:
	return "ROLE";
case ParticipantType_TypeA.ORGANIZATIONAL_UNIT:
	return "ORGANIZATIONAL_UNIT";
case ParticipantType_TypeA.HUMAN:
	return "HUMAN";
case ParticipantType_TypeA.SYSTEM:
	return "SYSTEM";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_TypeA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts the same six upper-case tokens.
/// </summary>
public static ParticipantType_TypeA ParticipantType_TypeAFromString(string enumValue)
	{
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "RESOURCE_SET":
	return ParticipantType_TypeA.RESOURCE_SET;
case "RESOURCE":
	return ParticipantType_TypeA.RESOURCE;
case "ROLE":
	return ParticipantType_TypeA.ROLE;
case "ORGANIZATIONAL_UNIT":
	return ParticipantType_TypeA.ORGANIZATIONAL_UNIT;
case "HUMAN":
	return ParticipantType_TypeA.HUMAN;
case "SYSTEM":
	return ParticipantType_TypeA.SYSTEM;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_TypeA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection ParticipantType_TypeANames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(ParticipantType_TypeA);

	// Six members in value order.
	foreach (ParticipantType_TypeA e in System.Enum.GetValues(enumType))
		{
		// Adds tokens via ParticipantType_TypeAToString.
		names.Add(ParticipantType_TypeAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Partner_RoleType
/// <summary>
/// NAME : Partner_RoleType 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Partner_RoleType
	{
	/// <summary>
	/// MyRole 0 and PartnerRole 1.
	/// </summary>
	MyRole,
	PartnerRole
}


/// <summary>
/// Returns "MyRole" or "PartnerRole".
/// </summary>
public static string Partner_RoleTypeToString(Partner_RoleType enumValue)
	{
switch(enumValue)
	{
case Partner_RoleType.MyRole:
	return "MyRole";
case Partner_RoleType.PartnerRole:
	return "PartnerRole";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Partner_RoleType [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Partner_RoleTypeToString.
/// </summary>
public static Partner_RoleType Partner_RoleTypeFromString(string enumValue)
	{
// Case-sensitive after collapsing; "myRole" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "MyRole":
	return Partner_RoleType.MyRole;
case "PartnerRole":
	return Partner_RoleType.PartnerRole;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Partner_RoleType [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Partner_RoleTypeNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Partner_RoleType);

	// MyRole then PartnerRole.
	foreach (Partner_RoleType e in System.Enum.GetValues(enumType))
		{
		// Names from the converter.
		names.Add(Partner_RoleTypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Pool_Orientation
/// <summary>
/// NAME : Pool_Orientation 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Pool_Orientation
	{
	/// <summary>
	/// HORIZONTAL 0 and VERTICAL 1.
	/// </summary>
	HORIZONTAL,
	VERTICAL
}


/// <summary>
/// Returns the upper-case token matching the member name.
/// </summary>
public static string Pool_OrientationToString(Pool_Orientation enumValue)
	{
switch(enumValue)
	{
case Pool_Orientation.HORIZONTAL:
	return "HORIZONTAL";
case Pool_Orientation.VERTICAL:
	return "VERTICAL";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Pool_Orientation [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Pool_OrientationToString.
/// </summary>
public static Pool_Orientation Pool_OrientationFromString(string enumValue)
	{
// Only "HORIZONTAL" and "VERTICAL" in upper case match after collapsing.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "HORIZONTAL":
	return Pool_Orientation.HORIZONTAL;
case "VERTICAL":
	return Pool_Orientation.VERTICAL;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Pool_Orientation [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Pool_OrientationNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Pool_Orientation);

	// HORIZONTAL then VERTICAL.
	foreach (Pool_Orientation e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(Pool_OrientationToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region ProcessHeader_DurationUnit
/// <summary>
/// NAME : ProcessHeader_DurationUnit 
/// TYPE : Restriction
/// BASE : NMTOKEN
///</summary>
public enum ProcessHeader_DurationUnit
	{
	/// <summary>
	/// Six members 0..5 whose names are all upper case, while three of their tokens are lower case,
	/// so member name and token differ for H, MA and S.
	/// </summary>
	Y,
	M,
	D,
	H,
	/// <summary>
	/// MA exists because the token "m" cannot reuse the member name M, which already stands for the
	/// upper-case token "M".
	/// </summary>
	MA,
	S
}


/// <summary>
/// Maps Y, M and D to upper-case tokens and H, MA and S to lower-case "h", "m" and "s".
/// </summary>
public static string ProcessHeader_DurationUnitToString(ProcessHeader_DurationUnit enumValue)
	{
switch(enumValue)
	{
case ProcessHeader_DurationUnit.Y:
	return "Y";
case ProcessHeader_DurationUnit.M:
	return "M";
case ProcessHeader_DurationUnit.D:
	return "D";
// The member is upper-case H, but the token it writes is lower-case.
case ProcessHeader_DurationUnit.H:
	// So ProcessHeader_DurationUnitToString(H) returns "h", not "H".
	return "h";
// MA is the member for the lower-case token.
case ProcessHeader_DurationUnit.MA:
	// ProcessHeader_DurationUnitToString(MA) returns "m", while M returns "M"; the two differ only
	// in case.
	return "m";
case ProcessHeader_DurationUnit.S:
	return "s";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ProcessHeader_DurationUnit [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of ProcessHeader_DurationUnitToString; case is the only thing that separates "M" from
/// "m".
/// </summary>
public static ProcessHeader_DurationUnit ProcessHeader_DurationUnitFromString(string enumValue)
	{
// The ordinal match makes case decide the result: "M" gives M, "m" gives MA. "H" and "S" in upper
// case match no case and throw, because only "h" and "s" are listed.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Y":
	return ProcessHeader_DurationUnit.Y;
// Upper-case "M" maps to member M.
case "M":
	return ProcessHeader_DurationUnit.M;
case "D":
	return ProcessHeader_DurationUnit.D;
// Only lower-case "h" is accepted for H.
case "h":
	return ProcessHeader_DurationUnit.H;
// Lower-case "m" maps to MA, not M.
case "m":
	return ProcessHeader_DurationUnit.MA;
case "s":
	return ProcessHeader_DurationUnit.S;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ProcessHeader_DurationUnit [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection ProcessHeader_DurationUnitNames()
	{
	// New six-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(ProcessHeader_DurationUnit);

	// Y, M, D, H, MA, S in value order.
	foreach (ProcessHeader_DurationUnit e in System.Enum.GetValues(enumType))
		{
		// Lists the tokens "Y", "M", "D", "h", "m", "s", not the member names.
		names.Add(ProcessHeader_DurationUnitToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region ProcessHeader_DurationUnitA
/// <summary>
/// NAME : ProcessHeader_DurationUnitA 
/// TYPE : Restriction
/// BASE : NMTOKEN
///</summary>
public enum ProcessHeader_DurationUnitA
	{
	/// <summary>
	/// Same six members and values as ProcessHeader_DurationUnit, including the MA member for token
	/// "m".
	/// </summary>
	Y,
	M,
	D,
	H,
	MA,
	S
}


/// <summary>
/// Same mixed-case mapping: H, MA and S become "h", "m" and "s".
/// </summary>
public static string ProcessHeader_DurationUnitAToString(ProcessHeader_DurationUnitA enumValue)
	{
switch(enumValue)
	{
case ProcessHeader_DurationUnitA.Y:
	return "Y";
case ProcessHeader_DurationUnitA.M:
	return "M";
case ProcessHeader_DurationUnitA.D:
	return "D";
case ProcessHeader_DurationUnitA.H:
	return "h";
case ProcessHeader_DurationUnitA.MA:
	return "m";
case ProcessHeader_DurationUnitA.S:
	return "s";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ProcessHeader_DurationUnitA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Reads the same six case-sensitive tokens into this type.
/// </summary>
public static ProcessHeader_DurationUnitA ProcessHeader_DurationUnitAFromString(string enumValue)
	{
// "m" maps to MA and "M" to M; upper-case "H" or "S" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Y":
	return ProcessHeader_DurationUnitA.Y;
case "M":
	return ProcessHeader_DurationUnitA.M;
case "D":
	return ProcessHeader_DurationUnitA.D;
case "h":
	return ProcessHeader_DurationUnitA.H;
case "m":
	return ProcessHeader_DurationUnitA.MA;
case "s":
	return ProcessHeader_DurationUnitA.S;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ProcessHeader_DurationUnitA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection ProcessHeader_DurationUnitANames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(ProcessHeader_DurationUnitA);

	// Six members by value.
	foreach (ProcessHeader_DurationUnitA e in System.Enum.GetValues(enumType))
		{
		// Yields "Y", "M", "D", "h", "m", "s".
		names.Add(ProcessHeader_DurationUnitAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region RedefinableHeader_PublicationStatus
/// <summary>
/// NAME : RedefinableHeader_PublicationStatus 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum RedefinableHeader_PublicationStatus
	{
	/// <summary>
	/// UNDER_REVISION 0, RELEASED 1, UNDER_TEST 2; underscores are part of the tokens.
	/// </summary>
	UNDER_REVISION,
	RELEASED,
	UNDER_TEST
}


/// <summary>
/// Identity mapping to the three upper-case tokens.
/// </summary>
public static string RedefinableHeader_PublicationStatusToString(RedefinableHeader_PublicationStatus enumValue)
	{
switch(enumValue)
	{
case RedefinableHeader_PublicationStatus.UNDER_REVISION:
	return "UNDER_REVISION";
case RedefinableHeader_PublicationStatus.RELEASED:
	return "RELEASED";
case RedefinableHeader_PublicationStatus.UNDER_TEST:
	return "UNDER_TEST";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.RedefinableHeader_PublicationStatus [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of RedefinableHeader_PublicationStatusToString.
/// </summary>
public static RedefinableHeader_PublicationStatus RedefinableHeader_PublicationStatusFromString(string enumValue)
	{
// Case-sensitive after collapsing; "UNDER REVISION" with a space throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "UNDER_REVISION":
	return RedefinableHeader_PublicationStatus.UNDER_REVISION;
case "RELEASED":
	return RedefinableHeader_PublicationStatus.RELEASED;
case "UNDER_TEST":
	return RedefinableHeader_PublicationStatus.UNDER_TEST;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.RedefinableHeader_PublicationStatus [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection RedefinableHeader_PublicationStatusNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(RedefinableHeader_PublicationStatus);

	// UNDER_REVISION, RELEASED, UNDER_TEST in value order.
	foreach (RedefinableHeader_PublicationStatus e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(RedefinableHeader_PublicationStatusToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region RedefinableHeader_PublicationStatusA
/// <summary>
/// NAME : RedefinableHeader_PublicationStatusA 
/// TYPE : Restriction
/// BASE : NMTOKEN
///</summary>
public enum RedefinableHeader_PublicationStatusA
	{
	/// <summary>
	/// Same three members and values as RedefinableHeader_PublicationStatus in a separate type.
	/// </summary>
	UNDER_REVISION,
	RELEASED,
	UNDER_TEST
}


/// <summary>
/// Same identity mapping as the unsuffixed converter.
/// </summary>
public static string RedefinableHeader_PublicationStatusAToString(RedefinableHeader_PublicationStatusA enumValue)
	{
switch(enumValue)
	{
case RedefinableHeader_PublicationStatusA.UNDER_REVISION:
	return "UNDER_REVISION";
case RedefinableHeader_PublicationStatusA.RELEASED:
	return "RELEASED";
case RedefinableHeader_PublicationStatusA.UNDER_TEST:
	return "UNDER_TEST";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.RedefinableHeader_PublicationStatusA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts the same three upper-case tokens into this type.
/// </summary>
public static RedefinableHeader_PublicationStatusA RedefinableHeader_PublicationStatusAFromString(string enumValue)
	{
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "UNDER_REVISION":
	return RedefinableHeader_PublicationStatusA.UNDER_REVISION;
case "RELEASED":
	return RedefinableHeader_PublicationStatusA.RELEASED;
case "UNDER_TEST":
	return RedefinableHeader_PublicationStatusA.UNDER_TEST;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.RedefinableHeader_PublicationStatusA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection RedefinableHeader_PublicationStatusANames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(RedefinableHeader_PublicationStatusA);

	// Three members by value.
	foreach (RedefinableHeader_PublicationStatusA e in System.Enum.GetValues(enumType))
		{
		// Adds tokens via RedefinableHeader_PublicationStatusAToString.
		names.Add(RedefinableHeader_PublicationStatusAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Route_GatewayType
/// <summary>
/// NAME : Route_GatewayType 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Route_GatewayType
	{
	/// <summary>
	/// XOR 0, OR 1, Complex 2, AND 3. The order differs from Join_Type and Split_Type, where AND is
	/// 0, so a numeric cast between them changes meaning: (Join_Type)Route_GatewayType.AND is 3,
	/// undefined in Join_Type.
	/// </summary>
	XOR,
	OR,
	Complex,
	AND
}


/// <summary>
/// Returns tokens spelled like the members; Complex is mixed case here.
/// </summary>
public static string Route_GatewayTypeToString(Route_GatewayType enumValue)
	{
switch(enumValue)
	{
case Route_GatewayType.XOR:
	return "XOR";
case Route_GatewayType.OR:
	return "OR";
case Route_GatewayType.Complex:
	return "Complex";
case Route_GatewayType.AND:
	return "AND";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Route_GatewayTypeToString.
/// </summary>
public static Route_GatewayType Route_GatewayTypeFromString(string enumValue)
	{
// Case-sensitive after collapsing: "Complex" matches, but "COMPLEX", the spelling Join_TypeA and
// Split_Type use, throws here.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "XOR":
	return Route_GatewayType.XOR;
case "OR":
	return Route_GatewayType.OR;
// Mixed-case token, unlike the all-caps gateway tokens around it.
case "Complex":
	return Route_GatewayType.Complex;
case "AND":
	return Route_GatewayType.AND;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Route_GatewayType [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Route_GatewayTypeNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Route_GatewayType);

	// XOR, OR, Complex, AND in value order, not alphabetical.
	foreach (Route_GatewayType e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter.
		names.Add(Route_GatewayTypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region SimulationInformation_Instantiation
/// <summary>
/// NAME : SimulationInformation_Instantiation 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum SimulationInformation_Instantiation
	{
	/// <summary>
	/// ONCE 0 and MULTIPLE 1.
	/// </summary>
	ONCE,
	MULTIPLE
}


/// <summary>
/// Returns "ONCE" or "MULTIPLE".
/// </summary>
public static string SimulationInformation_InstantiationToString(SimulationInformation_Instantiation enumValue)
	{
switch(enumValue)
	{
case SimulationInformation_Instantiation.ONCE:
	return "ONCE";
case SimulationInformation_Instantiation.MULTIPLE:
	return "MULTIPLE";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SimulationInformation_Instantiation [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of SimulationInformation_InstantiationToString.
/// </summary>
public static SimulationInformation_Instantiation SimulationInformation_InstantiationFromString(string enumValue)
	{
// Only the upper-case tokens match after collapsing.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "ONCE":
	return SimulationInformation_Instantiation.ONCE;
case "MULTIPLE":
	return SimulationInformation_Instantiation.MULTIPLE;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SimulationInformation_Instantiation [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection SimulationInformation_InstantiationNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(SimulationInformation_Instantiation);

	// ONCE then MULTIPLE.
	foreach (SimulationInformation_Instantiation e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(SimulationInformation_InstantiationToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region SimulationInformation_InstantiationA
/// <summary>
/// NAME : SimulationInformation_InstantiationA 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum SimulationInformation_InstantiationA
	{
	/// <summary>
	/// Same two members and values as SimulationInformation_Instantiation in a separate type.
	/// </summary>
	ONCE,
	MULTIPLE
}


/// <summary>
/// Same mapping as the unsuffixed converter.
/// </summary>
public static string SimulationInformation_InstantiationAToString(SimulationInformation_InstantiationA enumValue)
	{
switch(enumValue)
	{
case SimulationInformation_InstantiationA.ONCE:
	return "ONCE";
case SimulationInformation_InstantiationA.MULTIPLE:
	return "MULTIPLE";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SimulationInformation_InstantiationA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Reads "ONCE" or "MULTIPLE" into this type; other text throws.
/// </summary>
public static SimulationInformation_InstantiationA SimulationInformation_InstantiationAFromString(string enumValue)
	{
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "ONCE":
	return SimulationInformation_InstantiationA.ONCE;
case "MULTIPLE":
	return SimulationInformation_InstantiationA.MULTIPLE;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SimulationInformation_InstantiationA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection SimulationInformation_InstantiationANames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(SimulationInformation_InstantiationA);

	// Two members by value.
	foreach (SimulationInformation_InstantiationA e in System.Enum.GetValues(enumType))
		{
		// Adds tokens via SimulationInformation_InstantiationAToString.
		names.Add(SimulationInformation_InstantiationAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Split_Type
/// <summary>
/// NAME : Split_Type 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Split_Type
	{
	/// <summary>
	/// Five members 0..4, the same tokens and order as Join_TypeA, so a numeric cast between the
	/// two maps each member to its namesake.
	/// </summary>
	AND,
	XOR,
	XOREVENT,
	OR,
	COMPLEX
}


/// <summary>
/// Identity mapping to the five upper-case tokens.
/// </summary>
public static string Split_TypeToString(Split_Type enumValue)
	{
switch(enumValue)
	{
case Split_Type.AND:
	return "AND";
case Split_Type.XOR:
	return "XOR";
case Split_Type.XOREVENT:
	return "XOREVENT";
case Split_Type.OR:
	return "OR";
case Split_Type.COMPLEX:
	return "COMPLEX";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Split_Type [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Split_TypeToString.
/// </summary>
public static Split_Type Split_TypeFromString(string enumValue)
	{
// Case-sensitive after collapsing; "Complex", the spelling Route_GatewayType uses, throws here.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "AND":
	return Split_Type.AND;
case "XOR":
	return Split_Type.XOR;
case "XOREVENT":
	return Split_Type.XOREVENT;
case "OR":
	return Split_Type.OR;
case "COMPLEX":
	return Split_Type.COMPLEX;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Split_Type [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Split_TypeNames()
	{
	// Fresh five-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Split_Type);

	// AND, XOR, XOREVENT, OR, COMPLEX in value order.
	foreach (Split_Type e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter.
		names.Add(Split_TypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Split_TypeA
/// <summary>
/// NAME : Split_TypeA 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Split_TypeA
	{
	/// <summary>
	/// Only AND 0 and XOR 1, matching Join_Type rather than Split_Type.
	/// </summary>
	AND,
	XOR
}


/// <summary>
/// Returns "AND" or "XOR".
/// </summary>
public static string Split_TypeAToString(Split_TypeA enumValue)
	{
switch(enumValue)
	{
case Split_TypeA.AND:
	return "AND";
case Split_TypeA.XOR:
	return "XOR";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Split_TypeA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts only "AND" and "XOR"; "OR", "XOREVENT" and "COMPLEX" are valid for Split_Type but throw
/// here.
/// </summary>
public static Split_TypeA Split_TypeAFromString(string enumValue)
	{
// Collapsed, case-sensitive match.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "AND":
	return Split_TypeA.AND;
case "XOR":
	return Split_TypeA.XOR;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Split_TypeA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Split_TypeANames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Split_TypeA);

	// AND then XOR.
	foreach (Split_TypeA e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(Split_TypeAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region StartEvent_Trigger
/// <summary>
/// NAME : StartEvent_Trigger 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum StartEvent_Trigger
	{
	/// <summary>
	/// Six members 0..5; compared with IntermediateEvent_Trigger this set has no Error, Cancel or
	/// Compensation, and Rule is 3 here but 5 there.
	/// </summary>
	None,
	Message,
	Timer,
	Rule,
	Link,
	Multiple
}


/// <summary>
/// Identity mapping to the six tokens.
/// </summary>
public static string StartEvent_TriggerToString(StartEvent_Trigger enumValue)
	{
switch(enumValue)
	{
case StartEvent_Trigger.None:
	return "None";
case StartEvent_Trigger.Message:
	return "Message";
case StartEvent_Trigger.Timer:
	return "Timer";
case StartEvent_Trigger.Rule:
	return "Rule";
case StartEvent_Trigger.Link:
	return "Link";
case StartEvent_Trigger.Multiple:
	return "Multiple";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Trigger [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Uses a string switch, unlike the table lookup in IntermediateEvent_TriggerFromString.
/// </summary>
public static StartEvent_Trigger StartEvent_TriggerFromString(string enumValue)
	{
// Case-sensitive after collapsing; "Error" is not a member here and throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "None":
	return StartEvent_Trigger.None;
case "Message":
	return StartEvent_Trigger.Message;
case "Timer":
	return StartEvent_Trigger.Timer;
case "Rule":
	return StartEvent_Trigger.Rule;
case "Link":
	return StartEvent_Trigger.Link;
case "Multiple":
	return StartEvent_Trigger.Multiple;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Trigger [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection StartEvent_TriggerNames()
	{
	// New six-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(StartEvent_Trigger);

	// None, Message, Timer, Rule, Link, Multiple in value order.
	foreach (StartEvent_Trigger e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter.
		names.Add(StartEvent_TriggerToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region StartEvent_Implementation
/// <summary>
/// NAME : StartEvent_Implementation 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum StartEvent_Implementation
	{
	/// <summary>
	/// WebService 0, Other 1, Unspecified 2, a separate type with the same names as
	/// EndEvent_Implementation.
	/// </summary>
	WebService,
	Other,
	Unspecified
}


/// <summary>
/// Identity mapping to the three tokens.
/// </summary>
public static string StartEvent_ImplementationToString(StartEvent_Implementation enumValue)
	{
switch(enumValue)
	{
case StartEvent_Implementation.WebService:
	return "WebService";
case StartEvent_Implementation.Other:
	return "Other";
case StartEvent_Implementation.Unspecified:
	return "Unspecified";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Implementation [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of StartEvent_ImplementationToString.
/// </summary>
public static StartEvent_Implementation StartEvent_ImplementationFromString(string enumValue)
	{
// Collapsed, case-sensitive match.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "WebService":
	return StartEvent_Implementation.WebService;
case "Other":
	return StartEvent_Implementation.Other;
case "Unspecified":
	return StartEvent_Implementation.Unspecified;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.StartEvent_Implementation [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection StartEvent_ImplementationNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(StartEvent_Implementation);

	// Three members in value order.
	foreach (StartEvent_Implementation e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(StartEvent_ImplementationToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region SubFlow_Execution
/// <summary>
/// NAME : SubFlow_Execution 
/// TYPE : List
/// BASE : NMTOKENS
///</summary>
public enum SubFlow_Execution
	{
	/// <summary>
	/// ASYNCHR 0 and SYNCHR 1. The summary names a list type, but these converters handle one token
	/// at a time.
	/// </summary>
	ASYNCHR,
	SYNCHR
}


/// <summary>
/// Returns a single token for a single member.
/// </summary>
public static string SubFlow_ExecutionToString(SubFlow_Execution enumValue)
	{
switch(enumValue)
	{
case SubFlow_Execution.ASYNCHR:
	return "ASYNCHR";
case SubFlow_Execution.SYNCHR:
	return "SYNCHR";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SubFlow_Execution [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Matches one whole token: a two-token string such as "ASYNCHR SYNCHR" keeps its space after
/// collapsing, matches no case and throws.
/// </summary>
public static SubFlow_Execution SubFlow_ExecutionFromString(string enumValue)
	{
// Case-sensitive match on the collapsed text.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "ASYNCHR":
	return SubFlow_Execution.ASYNCHR;
case "SYNCHR":
	return SubFlow_Execution.SYNCHR;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SubFlow_Execution [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection SubFlow_ExecutionNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(SubFlow_Execution);

	// ASYNCHR then SYNCHR.
	foreach (SubFlow_Execution e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(SubFlow_ExecutionToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region SubFlow_ExecutionA
/// <summary>
/// NAME : SubFlow_ExecutionA 
/// TYPE : List
/// BASE : NMTOKENS
///</summary>
public enum SubFlow_ExecutionA
	{
	/// <summary>
	/// Same two members and values as SubFlow_Execution in a separate type.
	/// </summary>
	ASYNCHR,
	SYNCHR
}


/// <summary>
/// Same single-token mapping as SubFlow_ExecutionToString.
/// </summary>
public static string SubFlow_ExecutionAToString(SubFlow_ExecutionA enumValue)
	{
switch(enumValue)
	{
case SubFlow_ExecutionA.ASYNCHR:
	return "ASYNCHR";
case SubFlow_ExecutionA.SYNCHR:
	return "SYNCHR";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SubFlow_ExecutionA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts one token only; whitespace-separated token lists reach the default branch.
/// </summary>
public static SubFlow_ExecutionA SubFlow_ExecutionAFromString(string enumValue)
	{
// Case-sensitive after collapsing.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "ASYNCHR":
	return SubFlow_ExecutionA.ASYNCHR;
case "SYNCHR":
	return SubFlow_ExecutionA.SYNCHR;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.SubFlow_ExecutionA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection SubFlow_ExecutionANames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(SubFlow_ExecutionA);

	// Two members by value.
	foreach (SubFlow_ExecutionA e in System.Enum.GetValues(enumType))
		{
		// Adds tokens via SubFlow_ExecutionAToString.
		names.Add(SubFlow_ExecutionAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region TaskReceive_Implementation
/// <summary>
/// NAME : TaskReceive_Implementation 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum TaskReceive_Implementation
	{
	/// <summary>
	/// WebService 0, Other 1, Unspecified 2; TaskSend, TaskService and TaskUser declare the same
	/// members as separate types.
	/// </summary>
	WebService,
	Other,
	Unspecified
}


/// <summary>
/// Identity mapping to the three tokens.
/// </summary>
public static string TaskReceive_ImplementationToString(TaskReceive_Implementation enumValue)
	{
switch(enumValue)
	{
case TaskReceive_Implementation.WebService:
	return "WebService";
case TaskReceive_Implementation.Other:
	return "Other";
case TaskReceive_Implementation.Unspecified:
	return "Unspecified";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskReceive_Implementation [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of TaskReceive_ImplementationToString.
/// </summary>
public static TaskReceive_Implementation TaskReceive_ImplementationFromString(string enumValue)
	{
// Collapsed, case-sensitive match.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "WebService":
	return TaskReceive_Implementation.WebService;
case "Other":
	return TaskReceive_Implementation.Other;
case "Unspecified":
	return TaskReceive_Implementation.Unspecified;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskReceive_Implementation [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection TaskReceive_ImplementationNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(TaskReceive_Implementation);

	// Three members in value order.
	foreach (TaskReceive_Implementation e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter.
		names.Add(TaskReceive_ImplementationToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region TaskSend_Implementation
/// <summary>
/// NAME : TaskSend_Implementation 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum TaskSend_Implementation
	{
	/// <summary>
	/// Same three members and values as TaskReceive_Implementation in its own type.
	/// </summary>
	WebService,
	Other,
	Unspecified
}


/// <summary>
/// Identity mapping to "WebService", "Other", "Unspecified".
/// </summary>
public static string TaskSend_ImplementationToString(TaskSend_Implementation enumValue)
	{
switch(enumValue)
	{
case TaskSend_Implementation.WebService:
	return "WebService";
case TaskSend_Implementation.Other:
	return "Other";
case TaskSend_Implementation.Unspecified:
	return "Unspecified";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskSend_Implementation [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of TaskSend_ImplementationToString.
/// </summary>
public static TaskSend_Implementation TaskSend_ImplementationFromString(string enumValue)
	{
// Case-sensitive after collapsing; "webservice" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "WebService":
	return TaskSend_Implementation.WebService;
case "Other":
	return TaskSend_Implementation.Other;
case "Unspecified":
	return TaskSend_Implementation.Unspecified;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskSend_Implementation [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection TaskSend_ImplementationNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(TaskSend_Implementation);

	// Three members by value.
	foreach (TaskSend_Implementation e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(TaskSend_ImplementationToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region TaskService_Implementation
/// <summary>
/// NAME : TaskService_Implementation 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum TaskService_Implementation
	{
	/// <summary>
	/// Same three members and values as the other Implementation sets.
	/// </summary>
	WebService,
	Other,
	Unspecified
}


/// <summary>
/// Identity mapping to the three tokens.
/// </summary>
public static string TaskService_ImplementationToString(TaskService_Implementation enumValue)
	{
switch(enumValue)
	{
case TaskService_Implementation.WebService:
	return "WebService";
case TaskService_Implementation.Other:
	return "Other";
case TaskService_Implementation.Unspecified:
	return "Unspecified";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskService_Implementation [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of TaskService_ImplementationToString.
/// </summary>
public static TaskService_Implementation TaskService_ImplementationFromString(string enumValue)
	{
// Collapsed, case-sensitive match.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "WebService":
	return TaskService_Implementation.WebService;
case "Other":
	return TaskService_Implementation.Other;
case "Unspecified":
	return TaskService_Implementation.Unspecified;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskService_Implementation [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection TaskService_ImplementationNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(TaskService_Implementation);

	// WebService, Other, Unspecified.
	foreach (TaskService_Implementation e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter.
		names.Add(TaskService_ImplementationToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region TaskUser_Implementation
/// <summary>
/// NAME : TaskUser_Implementation 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum TaskUser_Implementation
	{
	/// <summary>
	/// Same three members and values as the other Implementation sets.
	/// </summary>
	WebService,
	Other,
	Unspecified
}


/// <summary>
/// Identity mapping to the three tokens.
/// </summary>
public static string TaskUser_ImplementationToString(TaskUser_Implementation enumValue)
	{
switch(enumValue)
	{
case TaskUser_Implementation.WebService:
	return "WebService";
case TaskUser_Implementation.Other:
	return "Other";
case TaskUser_Implementation.Unspecified:
	return "Unspecified";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskUser_Implementation [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of TaskUser_ImplementationToString.
/// </summary>
public static TaskUser_Implementation TaskUser_ImplementationFromString(string enumValue)
	{
// Case-sensitive after collapsing.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "WebService":
	return TaskUser_Implementation.WebService;
case "Other":
	return TaskUser_Implementation.Other;
case "Unspecified":
	return TaskUser_Implementation.Unspecified;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskUser_Implementation [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection TaskUser_ImplementationNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(TaskUser_Implementation);

	// Three members by value.
	foreach (TaskUser_Implementation e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(TaskUser_ImplementationToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Tool_Type
/// <summary>
/// NAME : Tool_Type 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Tool_Type
	{
	/// <summary>
	/// APPLICATION 0 and PROCEDURE 1.
	/// </summary>
	APPLICATION,
	PROCEDURE
}


/// <summary>
/// Returns the upper-case token matching the member name.
/// </summary>
public static string Tool_TypeToString(Tool_Type enumValue)
	{
switch(enumValue)
	{
case Tool_Type.APPLICATION:
	return "APPLICATION";
case Tool_Type.PROCEDURE:
	return "PROCEDURE";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Tool_Type [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Tool_TypeToString.
/// </summary>
public static Tool_Type Tool_TypeFromString(string enumValue)
	{
// Only upper-case "APPLICATION" or "PROCEDURE" matches after collapsing.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "APPLICATION":
	return Tool_Type.APPLICATION;
case "PROCEDURE":
	return Tool_Type.PROCEDURE;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Tool_Type [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Tool_TypeNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Tool_Type);

	// APPLICATION then PROCEDURE.
	foreach (Tool_Type e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter.
		names.Add(Tool_TypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region Transaction_TransactionMethod
/// <summary>
/// NAME : Transaction_TransactionMethod 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum Transaction_TransactionMethod
	{
	/// <summary>
	/// Compensate 0, Store 1, Image 2.
	/// </summary>
	Compensate,
	Store,
	Image
}


/// <summary>
/// Identity mapping to the three tokens.
/// </summary>
public static string Transaction_TransactionMethodToString(Transaction_TransactionMethod enumValue)
	{
switch(enumValue)
	{
case Transaction_TransactionMethod.Compensate:
	return "Compensate";
case Transaction_TransactionMethod.Store:
	return "Store";
case Transaction_TransactionMethod.Image:
	return "Image";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Transaction_TransactionMethod [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of Transaction_TransactionMethodToString.
/// </summary>
public static Transaction_TransactionMethod Transaction_TransactionMethodFromString(string enumValue)
	{
// Case-sensitive after collapsing; "store" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Compensate":
	return Transaction_TransactionMethod.Compensate;
case "Store":
	return Transaction_TransactionMethod.Store;
case "Image":
	return Transaction_TransactionMethod.Image;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Transaction_TransactionMethod [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection Transaction_TransactionMethodNames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(Transaction_TransactionMethod);

	// Compensate, Store, Image in value order.
	foreach (Transaction_TransactionMethod e in System.Enum.GetValues(enumType))
		{
		// Tokens from the converter.
		names.Add(Transaction_TransactionMethodToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region WorkflowProcess_AccessLevel
/// <summary>
/// NAME : WorkflowProcess_AccessLevel 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum WorkflowProcess_AccessLevel
	{
	/// <summary>
	/// public_ 0 and private_ 1; both member names carry an underscore and map to upper-case
	/// tokens.
	/// </summary>
	public_,
	private_
}


/// <summary>
/// public_ becomes "PUBLIC" and private_ becomes "PRIVATE".
/// </summary>
public static string WorkflowProcess_AccessLevelToString(WorkflowProcess_AccessLevel enumValue)
	{
switch(enumValue)
	{
// Member public_ has its underscore dropped in the token.
case WorkflowProcess_AccessLevel.public_:
	// So WorkflowProcess_AccessLevelToString(public_) returns "PUBLIC".
	return "PUBLIC";
case WorkflowProcess_AccessLevel.private_:
	return "PRIVATE";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_AccessLevel [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of WorkflowProcess_AccessLevelToString.
/// </summary>
public static WorkflowProcess_AccessLevel WorkflowProcess_AccessLevelFromString(string enumValue)
	{
// Case-sensitive: "PRIVATE" matches here, while "Private", the spelling
// WorkflowProcess_ProcessType uses, throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
// Only the upper-case form is accepted.
case "PUBLIC":
	return WorkflowProcess_AccessLevel.public_;
case "PRIVATE":
	return WorkflowProcess_AccessLevel.private_;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_AccessLevel [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection WorkflowProcess_AccessLevelNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(WorkflowProcess_AccessLevel);

	// public_ then private_.
	foreach (WorkflowProcess_AccessLevel e in System.Enum.GetValues(enumType))
		{
		// Lists "PUBLIC" and "PRIVATE", not the underscored names.
		names.Add(WorkflowProcess_AccessLevelToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region WorkflowProcess_AccessLevelA
/// <summary>
/// NAME : WorkflowProcess_AccessLevelA 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum WorkflowProcess_AccessLevelA
	{
	/// <summary>
	/// Same members and values as WorkflowProcess_AccessLevel in a separate type.
	/// </summary>
	public_,
	private_
}


/// <summary>
/// Same mapping to "PUBLIC" and "PRIVATE".
/// </summary>
public static string WorkflowProcess_AccessLevelAToString(WorkflowProcess_AccessLevelA enumValue)
	{
switch(enumValue)
	{
case WorkflowProcess_AccessLevelA.public_:
	return "PUBLIC";
case WorkflowProcess_AccessLevelA.private_:
	return "PRIVATE";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_AccessLevelA [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Accepts only the two upper-case tokens after collapsing.
/// </summary>
public static WorkflowProcess_AccessLevelA WorkflowProcess_AccessLevelAFromString(string enumValue)
	{
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "PUBLIC":
	return WorkflowProcess_AccessLevelA.public_;
case "PRIVATE":
	return WorkflowProcess_AccessLevelA.private_;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_AccessLevelA [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection WorkflowProcess_AccessLevelANames()
	{
	// Fresh collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(WorkflowProcess_AccessLevelA);

	// Two members by value.
	foreach (WorkflowProcess_AccessLevelA e in System.Enum.GetValues(enumType))
		{
		// Adds "PUBLIC" and "PRIVATE" via the converter.
		names.Add(WorkflowProcess_AccessLevelAToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region WorkflowProcess_ProcessType
/// <summary>
/// NAME : WorkflowProcess_ProcessType 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum WorkflowProcess_ProcessType
	{
	/// <summary>
	/// None 0, private_ 1, abstract_ 2, Collaboration 3.
	/// </summary>
	None,
	/// <summary>
	/// Shares the name private_ with WorkflowProcess_AccessLevel, but its token is mixed-case
	/// "Private", not "PRIVATE".
	/// </summary>
	private_,
	abstract_,
	Collaboration
}


/// <summary>
/// Capitalises the underscored members: private_ becomes "Private" and abstract_ becomes
/// "Abstract".
/// </summary>
public static string WorkflowProcess_ProcessTypeToString(WorkflowProcess_ProcessType enumValue)
	{
switch(enumValue)
	{
case WorkflowProcess_ProcessType.None:
	return "None";
// The same member name as in the access-level enums writes different text here.
case WorkflowProcess_ProcessType.private_:
	// Example: WorkflowProcess_ProcessTypeToString(private_) returns "Private", while
	// WorkflowProcess_AccessLevelToString(private_) returns "PRIVATE".
	return "Private";
case WorkflowProcess_ProcessType.abstract_:
	return "Abstract";
case WorkflowProcess_ProcessType.Collaboration:
	return "Collaboration";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_ProcessType [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of WorkflowProcess_ProcessTypeToString.
/// </summary>
public static WorkflowProcess_ProcessType WorkflowProcess_ProcessTypeFromString(string enumValue)
	{
// Case-sensitive after collapsing: "Private" matches, "PRIVATE" and "private" throw.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "None":
	return WorkflowProcess_ProcessType.None;
// Mixed-case token for the underscored member.
case "Private":
	return WorkflowProcess_ProcessType.private_;
case "Abstract":
	return WorkflowProcess_ProcessType.abstract_;
case "Collaboration":
	return WorkflowProcess_ProcessType.Collaboration;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_ProcessType [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection WorkflowProcess_ProcessTypeNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(WorkflowProcess_ProcessType);

	// None, private_, abstract_, Collaboration in value order.
	foreach (WorkflowProcess_ProcessType e in System.Enum.GetValues(enumType))
		{
		// Yields "None", "Private", "Abstract", "Collaboration".
		names.Add(WorkflowProcess_ProcessTypeToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region WorkflowProcess_Status
/// <summary>
/// NAME : WorkflowProcess_Status 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum WorkflowProcess_Status
	{
	/// <summary>
	/// Same eight states and values (None 0 to Completed 7) as Activity_Status, in a separate type.
	/// </summary>
	None,
	Ready,
	Active,
	Cancelled,
	Aborting,
	Aborted,
	Completing,
	Completed
}


/// <summary>
/// Identity mapping to the eight tokens.
/// </summary>
public static string WorkflowProcess_StatusToString(WorkflowProcess_Status enumValue)
	{
switch(enumValue)
	{
case WorkflowProcess_Status.None:
	return "None";
case WorkflowProcess_Status.Ready:
	return "Ready";
case WorkflowProcess_Status.Active:
	return "Active";
case WorkflowProcess_Status.Cancelled:
	return "Cancelled";
case WorkflowProcess_Status.Aborting:
	return "Aborting";
case WorkflowProcess_Status.Aborted:
	return "Aborted";
case WorkflowProcess_Status.Completing:
	return "Completing";
case WorkflowProcess_Status.Completed:
	return "Completed";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_Status [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of WorkflowProcess_StatusToString.
/// </summary>
public static WorkflowProcess_Status WorkflowProcess_StatusFromString(string enumValue)
	{
// Collapsed, case-sensitive match on the eight tokens.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "None":
	return WorkflowProcess_Status.None;
case "Ready":
	return WorkflowProcess_Status.Ready;
case "Active":
	return WorkflowProcess_Status.Active;
case "Cancelled":
	return WorkflowProcess_Status.Cancelled;
case "Aborting":
	return WorkflowProcess_Status.Aborting;
case "Aborted":
	return WorkflowProcess_Status.Aborted;
case "Completing":
	return WorkflowProcess_Status.Completing;
case "Completed":
	return WorkflowProcess_Status.Completed;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_Status [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection WorkflowProcess_StatusNames()
	{
	// Fresh eight-entry collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(WorkflowProcess_Status);

	// Eight members in value order.
	foreach (WorkflowProcess_Status e in System.Enum.GetValues(enumType))
		{
		// Tokens come from the converter.
		names.Add(WorkflowProcess_StatusToString(e));
		}

	// Return our results
	return names;
}

#endregion

#region WorkflowProcess_AdHocOrdering
/// <summary>
/// NAME : WorkflowProcess_AdHocOrdering 
/// TYPE : Union
/// BASE : NMTOKEN
///</summary>
public enum WorkflowProcess_AdHocOrdering
	{
	/// <summary>
	/// Sequential 0 and Parallel 1, the same tokens as ActivitySet_AdHocOrdering and
	/// LoopMultiInstance_MI_Ordering in a separate type.
	/// </summary>
	Sequential,
	Parallel
}


/// <summary>
/// Returns "Sequential" or "Parallel".
/// </summary>
public static string WorkflowProcess_AdHocOrderingToString(WorkflowProcess_AdHocOrdering enumValue)
	{
switch(enumValue)
	{
case WorkflowProcess_AdHocOrdering.Sequential:
	return "Sequential";
case WorkflowProcess_AdHocOrdering.Parallel:
	return "Parallel";
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_AdHocOrdering [" + enumValue.ToString () + "]");
	}
	}

/// <summary>
/// Inverse of WorkflowProcess_AdHocOrderingToString.
/// </summary>
public static WorkflowProcess_AdHocOrdering WorkflowProcess_AdHocOrderingFromString(string enumValue)
	{
// Case-sensitive after collapsing; "SEQUENTIAL" throws.
switch(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(enumValue))
	{
case "Sequential":
	return WorkflowProcess_AdHocOrdering.Sequential;
case "Parallel":
	return WorkflowProcess_AdHocOrdering.Parallel;
default:
	throw new LtInvalidValueException("Unknown enumeration value for LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.WorkflowProcess_AdHocOrdering [" + enumValue + "]");
	}
	}

/// <summary>
/// Return all the valid enum names
/// </summary>
/// <returns>StringCollection containing all the names</returns>
public static StringCollection WorkflowProcess_AdHocOrderingNames()
	{
	// New collection per call.
	StringCollection names = new StringCollection();

	// Cache our reflection
	System.Type enumType = typeof(WorkflowProcess_AdHocOrdering);

	// Sequential then Parallel.
	foreach (WorkflowProcess_AdHocOrdering e in System.Enum.GetValues(enumType))
		{
		// Names come from the converter, the same tokens FromString accepts.
		names.Add(WorkflowProcess_AdHocOrderingToString(e));
		}

	// Return our results
	return names;
}

#endregion
}
}
