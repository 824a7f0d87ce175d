/*
 * Turns the properties of a process object that are marked as XPDL data fields into XPDL DataField
 * entries, placed either on an activity or on an artifact's data object. Both XPDLDataFields
 * overloads walk the object's Property dictionary. They create the DataFields container on the
 * first match and pass each new field to InitField. InitField copies the name, id, description,
 * correlation and initial value, and sets a basic type chosen from the property's TypeCode.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2 ;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations ;
using LANRITEC.XPDL.WfMC.Liquid.xpdl ;

using System.Collections;


namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Summary description for DataFieldsHelper.
	/// </summary>
	public class DataFieldsHelper
	{
		public DataFieldsHelper()
		{
		}


		/// <summary>
		/// The description element is always created, so it stays empty when the property has no
		/// description. The initial value is the text form of p.Value.
		/// </summary>
		private static void InitField(XPDL.WfMC.Liquid.xpdl.DataField field, BPD_Property p)
		{
			field.Correlation = p.Correlation;
			field.Description = new XPDL.WfMC.Liquid.xpdl.Description();
			if (p.Description != null) field.Description.Text = p.Description;
			field.Id = IDHelper.Id(p);
			field.Name = p.Name;
			field.InitialValue = new XPDL.WfMC.Liquid.xpdl.ExpressionType();
			field.InitialValue.Text = p.Value.ToString();
			field.DataType.BasicType = new XPDL.WfMC.Liquid.xpdl.BasicType();
			// Int16, Int32 and Int64 become INTEGER with the bit width as precision; for example,
			// Int16 gives "16". Single and Double become float with precision "single" or
			// "double". String, DateTime and Boolean get a type but no precision. Unsigned
			// integers, Decimal, Object and other codes leave the BasicType without a type.
			switch (p.Type)
			{
				case System.TypeCode.String:
					field.DataType.BasicType.Type = BasicType_TypeA.string_;
					break;
				case System.TypeCode.Int32:
					field.DataType.BasicType.Type = BasicType_TypeA.INTEGER;
					field.DataType.BasicType.Precision = new XPDL.WfMC.Liquid.xpdl.Precision();
					field.DataType.BasicType.Precision.Text ="32";
					break;
				case System.TypeCode.Int16:
					field.DataType.BasicType.Type = BasicType_TypeA.INTEGER;
					field.DataType.BasicType.Precision = new XPDL.WfMC.Liquid.xpdl.Precision();
					field.DataType.BasicType.Precision.Text ="16";
					break;
				case System.TypeCode.Int64:
					field.DataType.BasicType.Type = BasicType_TypeA.INTEGER;
					field.DataType.BasicType.Precision = new XPDL.WfMC.Liquid.xpdl.Precision();
					field.DataType.BasicType.Precision.Text ="64";
					break;
				case System.TypeCode.DateTime:
					field.DataType.BasicType.Type = BasicType_TypeA.DATETIME;
					break;
				case System.TypeCode.Boolean:
					field.DataType.BasicType.Type = BasicType_TypeA.boolean_;
					break;
				case System.TypeCode.Single:
					field.DataType.BasicType.Type = BasicType_TypeA.float_;
					field.DataType.BasicType.Precision = new XPDL.WfMC.Liquid.xpdl.Precision();
					field.DataType.BasicType.Precision.Text ="single";
					break;
				case System.TypeCode.Double:
					field.DataType.BasicType.Type = BasicType_TypeA.float_;
					field.DataType.BasicType.Precision = new XPDL.WfMC.Liquid.xpdl.Precision();
					field.DataType.BasicType.Precision.Text ="double";
					break;
				case System.TypeCode.UInt16:
					break;
				case System.TypeCode.UInt32:
					break;
				case System.TypeCode.UInt64:
					break;
				case System.TypeCode.Decimal:
					break;
				case System.TypeCode.Object:
					break;
				default:
					break;
			}

		}
		/// <summary>
		/// Only properties whose IsXPDLDataField is true produce a field. The container is created
		/// lazily, so an activity with no such property gets no DataFields element.
		/// </summary>
		public static void XPDLDataFields(XPDL.WfMC.Liquid.xpdl.Activity act, BPD_Activity obj)
		{
			foreach (DictionaryEntry  d in obj.Property )
			{
				if ((d.Value as BPD_Property).IsXPDLDataField)
				{
					BPD_Property p = d.Value as BPD_Property;
					if (act.DataFields == null) act.DataFields = new XPDL.WfMC.Liquid.xpdl.DataFields();
					XPDL.WfMC.Liquid.xpdl.DataField field = act.DataFields.DataField.Add();
					InitField(field,p);
				}
			}
		}

		/// <summary>
		/// Same walk as the activity overload, but fields go into the data object of the group's
		/// artifact. That path must already exist, because it is dereferenced before DataFields is
		/// set.
		/// </summary>
		public static void XPDLDataFields(XPDL.WfMC.Liquid.xpdl.Artifacts_Group grp, BPD_Base obj)
		{
			foreach (DictionaryEntry  d in obj.Property )
			{
				if ((d.Value as BPD_Property).IsXPDLDataField)
				{
					BPD_Property p = d.Value as BPD_Property;
					if (grp.Artifact.Artifact_Group.DataObject.DataFields == null) grp.Artifact.Artifact_Group.DataObject.DataFields = new XPDL.WfMC.Liquid.xpdl.DataFields();
					XPDL.WfMC.Liquid.xpdl.DataField field = grp.Artifact.Artifact_Group.DataObject.DataFields.DataField.Add();
					InitField(field,p);
				}
			}
		}
	}
}
