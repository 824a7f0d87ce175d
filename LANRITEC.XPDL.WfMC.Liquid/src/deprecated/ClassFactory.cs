/*
 * Declares a factory for this namespace that inherits all behaviour from ClassFactoryBase and adds
 * nothing.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  public class ClassFactory : LiquidTechnologies.LtXmlLib5.ClassFactoryBase
  {
    public ClassFactory()
    {
    }
  }
}
