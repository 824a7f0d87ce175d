/*
 * Same empty ClassFactoryBase subclass, giving this namespace its own factory type.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.tns
{
  public class ClassFactory : LiquidTechnologies.LtXmlLib5.ClassFactoryBase
  {
    public ClassFactory()
    {
    }
  }
}
