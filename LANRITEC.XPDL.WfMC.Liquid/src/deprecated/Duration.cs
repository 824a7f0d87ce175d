using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
}
