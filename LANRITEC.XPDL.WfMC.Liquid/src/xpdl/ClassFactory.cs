/*
 * Empty ClassFactoryBase subclass; its constructor only runs the base default constructor.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  public class ClassFactory : LiquidTechnologies.LtXmlLib5.ClassFactoryBase
  {
    public ClassFactory()
    {
    }
  }
}
