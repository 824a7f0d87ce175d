/*
 * Abstract base for this library's generated XML element classes; it adds nothing to
 * XmlGeneratedClass.
 */
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.XPDL2
{
	public abstract class XmlCommonBase : XmlGeneratedClass
	{
		protected XmlCommonBase() : base()
		{
		}
	}
}
