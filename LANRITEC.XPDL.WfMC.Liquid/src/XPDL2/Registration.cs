/*
 * Registers the XML library licence and configures the shared default serialization context, with
 * XSD schema type and namespace prefixes, once when the static field's initializer runs.
 */
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.XPDL2
{
    class Registration
    {
        static int RegisterLicense()
        {
            XmlObjectBase.Register("Example-Licensee", "TC-1025_bpmnxpdl_24.xsd", "LICENSE-KEY-PLACEHOLDER");
            XmlSerializationContext ctx = XmlSerializationContext.Default;
            ctx.SchemaType = SchemaType.Xsd;

            // Each call adds a prefix-to-namespace alias.
            ctx.NamespaceAliases.Add("xs", "http://www.w3.org/2001/XMLSchema-instance");
            ctx.NamespaceAliases.Add("xpdl", "http://www.wfmc.org/2004/XPDL2.0alpha");
            ctx.NamespaceAliases.Add("deprecated", "http://www.wfmc.org/2002/XPDL1.0");
    return 1; }
    /// <summary>
    /// The field exists to trigger RegisterLicense during static initialization.
    /// </summary>
    public static int iRegistrationIndicator = RegisterLicense();
    } //End of class
}     //End of Namespace
