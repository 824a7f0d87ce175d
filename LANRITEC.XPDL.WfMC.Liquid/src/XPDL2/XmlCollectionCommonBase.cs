/*
 * Abstract base for this library's generated XML collection classes; it adds nothing to
 * XmlCollectionBase.
 */
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.XPDL2
{
	public abstract class XmlCollectionCommonBase : XmlCollectionBase
	{
		protected XmlCollectionCommonBase() : base()
		{
		}
	}
}
