/*
 * Turns XML from a string, a file, a stream or an existing DOM element into one object of a
 * generated class, chosen by the root element's name and namespace. The string, file and stream
 * entry points each load a fresh XmlDocument with no external resolver and with whitespace kept,
 * then pass its root element to FromXmlElement. Every overload without a context argument adds
 * XmlSerializationContext.Default, so all paths end in the two-argument FromXmlElement. That
 * method looks up the class for the name and namespace, creates an empty instance and has the
 * instance load itself from the same element. All members are static and keep no state between
 * calls.
 */
using System;
using System.Xml;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
namespace LANRITEC.XPDL.WfMC.Liquid.XPDL2
{
  /// <summary>
  /// All members are static, so no instance of this factory is needed and calls cannot affect one
  /// another; each call builds its own document and its own result object. The base class
  /// ClassFactoryBase supplies the GetElementType helpers used during dispatch. Every method
  /// returns XmlObjectBase, and the concrete class behind it depends on both the element name and
  /// which of the two namespaces the element uses, so callers have to cast to the class they
  /// expect.
  /// </summary>
  public class ClassFactory : LiquidTechnologies.LtXmlLib5.ClassFactoryBase
  {
    /// <summary>
    /// Overload for callers that hold the whole document as a string and have no context of their
    /// own. It only adds the default context and forwards, so its behavior on malformed or
    /// unrecognized input is exactly that of the two-argument FromXml.
    /// </summary>
    public static LiquidTechnologies.LtXmlLib5.XmlObjectBase FromXml(string
      xmlIn)
    {
      // All parsing and dispatch happen in the overload below; this call only supplies the
      // library's default serialization context.
      return ClassFactory.FromXml(xmlIn,
        LiquidTechnologies.LtXmlLib5.XmlSerializationContext.Default);
    }

	/// <summary>
	/// Parses the text into a new XmlDocument and dispatches its root element. The whole string is
	/// parsed before any class lookup happens, so malformed XML fails here with the XmlException
	/// from LoadXml, and no object is created. An empty string has no root element, so LoadXml
	/// rejects it in the same way before dispatch is reached.
	/// </summary>
	public static LiquidTechnologies.LtXmlLib5.XmlObjectBase 
      FromXml(string xmlIn, LiquidTechnologies.LtXmlLib5.XmlSerializationContext 
      context)
	{
	  // A new document on every call means nothing from an earlier load, such as nodes or
	  // settings, carries over into this one.
	  XmlDocument xmlDoc = new XmlDocument();
	  // A null resolver means that, while loading, the document does not fetch external resources
	  // such as an external DTD or external entities named by the input. The stream overload sets
	  // the same value, so string and file input are handled alike.
	  xmlDoc.XmlResolver = null;
	  // Whitespace-only text nodes stay in the tree, so the generated classes see element content
	  // as written. For example, <Description>   </Description> keeps its three spaces as text.
	  // With the default setting of false, that whitespace node would be dropped and the content
	  // would read as empty.
	  xmlDoc.PreserveWhitespace = true;
	  // Loading must come after the two settings above, because they apply only to loads that
	  // happen after they are set. Malformed markup throws XmlException from this call.
	  xmlDoc.LoadXml(xmlIn);
	  // DocumentElement is the root element of the parsed text. Only this element is passed to the
	  // dispatch, and the created object receives the element itself, not the document.
	  return ClassFactory.FromXmlElement(xmlDoc.DocumentElement, context);
	}

	/// <summary>
	/// Reads the document from a file path with the default context. It differs from the
	/// two-argument form only in the context it supplies.
	/// </summary>
	public static LiquidTechnologies.LtXmlLib5.XmlObjectBase 
      FromXmlFile(string FileName)
	{
	  // Adds XmlSerializationContext.Default and forwards. The file handling is all in the
	  // overload below.
	  return ClassFactory.FromXmlFile(FileName,
	    LiquidTechnologies.LtXmlLib5.XmlSerializationContext.Default);
	}

	/// <summary>
	/// Opens the named file and parses it through the stream overload, so file input gets the same
	/// resolver and whitespace settings as stream input. FileMode.Open requires the file to exist;
	/// a missing file raises FileNotFoundException before any XML is read. The name is passed
	/// straight to FileStream, so a relative path is resolved against the process's current
	/// directory.
	/// </summary>
	public static LiquidTechnologies.LtXmlLib5.XmlObjectBase 
      FromXmlFile(string FileName, LiquidTechnologies.LtXmlLib5.XmlSerializationContext 
      context)
	{
		// FileAccess.Read together with FileShare.Read lets other readers open the file at the
		// same time but refuses writers while it is open. The using block closes the stream once
		// FromXmlStream returns or throws. Closing at that point works because XmlDocument.Load
		// has already read the whole document into memory before dispatch starts.
		using (System.IO.Stream st = new System.IO.FileStream(FileName, 
		  System.IO.FileMode.Open, System.IO.FileAccess.Read, 
		  System.IO.FileShare.Read))
		{
		  // Returning from inside the using block still disposes the stream, after the result has
		  // been produced.
		  return ClassFactory.FromXmlStream(st, context);
		}
	}

	/// <summary>
	/// Reads the document from a caller-supplied stream with the default context. Like the
	/// two-argument form, it leaves the stream open.
	/// </summary>
	public static LiquidTechnologies.LtXmlLib5.XmlObjectBase 
      FromXmlStream(System.IO.Stream stream)
	{
	  // Adds XmlSerializationContext.Default and forwards to the stream overload below.
	  return ClassFactory.FromXmlStream(stream,
	    LiquidTechnologies.LtXmlLib5.XmlSerializationContext.Default);
	}

	/// <summary>
	/// Same pipeline as FromXml(string, context), but the input is a stream read from its current
	/// position. The stream is neither closed nor disposed here, so the caller keeps ownership;
	/// FromXmlFile relies on this and wraps the call in its own using block. Load works out the
	/// text encoding from the stream's bytes, using a byte order mark or the XML declaration,
	/// whereas the string overload receives text that is already decoded.
	/// </summary>
	public static LiquidTechnologies.LtXmlLib5.XmlObjectBase 
      FromXmlStream(System.IO.Stream stream, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context)
	{
	  // A fresh document per call, as in FromXml, so loads from different streams share nothing.
	  XmlDocument xmlDoc = new XmlDocument();
	  // Same null resolver as in FromXml, so a document read from a file or stream gets the same
	  // treatment of external references as one passed as a string.
	  xmlDoc.XmlResolver = null;
	  // Keeps whitespace-only text nodes, matching the string overload, so the same XML yields the
	  // same object whichever way it arrives.
	  xmlDoc.PreserveWhitespace = true;
	  // Reads the complete document before returning. Malformed input raises XmlException here,
	  // and the class lookup is never reached.
	  xmlDoc.Load(stream);
	  // Dispatches the root element exactly as the string overload does, with the caller's
	  // context.
	  return ClassFactory.FromXmlElement(xmlDoc.DocumentElement, context);
	}

    /// <summary>
    /// Entry point for callers that already hold a DOM element. The element need not be a document
    /// root, so one child of a larger document can be loaded alone. The resolver and whitespace
    /// settings are whatever the element's own document was loaded with, since this path creates no
    /// document. It uses the default context.
    /// </summary>
    public static LiquidTechnologies.LtXmlLib5.XmlObjectBase 
      FromXmlElement(XmlElement xmlParent)
	{
	  // Adds XmlSerializationContext.Default and forwards to the method that does the class
	  // lookup.
	  return ClassFactory.FromXmlElement(xmlParent,
	    LiquidTechnologies.LtXmlLib5.XmlSerializationContext.Default);
	}

	/// <summary>
	/// Picks a class for the element's name and namespace, creates an empty instance, has it load
	/// itself from the element, and returns it. The lookup is one if/else chain with two string
	/// tests per branch, and the first branch where both the name and the namespace match decides
	/// the class. When no branch matches, LtException is thrown, so the method never returns null.
	/// That message shows the element's qualified Name and NamespaceURI, not the name used for
	/// lookup. For example, &lt;x:Foo xmlns:x="urn:a"&gt; reports "x:Foo:urn:a".
	/// </summary>
	public static LiquidTechnologies.LtXmlLib5.XmlObjectBase FromXmlElement(XmlElement
	   xmlParent, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context)
    {
      // Starts as null, but every branch of the chain below either assigns it or throws, so it is
      // never null when its FromXmlElement runs.
      LiquidTechnologies.LtXmlLib5.XmlObjectBase c = null;
      // The name matched against the chain. It comes either from the element's local name or from
      // the type name the library helper reports for the element.
      string sElementName;
      // The namespace paired with sElementName. Both values are always taken from the same source,
      // so a name from one source is never tested against a namespace from the other.
      string sNamespaceUri;
      if(LiquidTechnologies.LtXmlLib5.ClassFactoryBase.GetElementType(xmlParent) 
        == "")
      {
        // LocalName is used here, not the qualified Name. A prefixed tag such as "x:Package"
        // therefore compares as "Package" below.
        sElementName = xmlParent.LocalName;
        // NamespaceURI is the namespace bound to the element, whether it comes from a prefix or
        // from a default xmlns declaration. An element in no namespace yields an empty string,
        // which matches no branch below and ends in LtException.
        sNamespaceUri = xmlParent.NamespaceURI;
      }
      else
      {
        // In this branch the lookup uses the name returned by GetElementType instead of the
        // element's tag, so the element is loaded into the class for that name even when its own
        // tag differs. GetElementType is called a second time here, with the same element as in
        // the test above.
        sElementName = LiquidTechnologies.LtXmlLib5.ClassFactoryBase.GetElementType(xmlParent);
        // The namespace comes from the companion helper, so the type name is looked up together
        // with its own namespace and not the element's NamespaceURI.
        sNamespaceUri = LiquidTechnologies.LtXmlLib5.ClassFactoryBase.GetElementTypeNamespaceUri(xmlParent);
      }
      // This check is reached with null when GetElementType returns null, and with an empty string
      // if either path yields one. It throws LtInvalidParamException before the chain runs, so the
      // chain's final LtException covers only names that exist but have no class.
      if (sElementName == null || sElementName == String.Empty)
        throw new LiquidTechnologies.LtXmlLib5.LtInvalidParamException("The element to load has no name");
      if(sElementName == "Activities" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Activities();
      else if(sElementName == "Activities" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Activities();
      else if(sElementName == "Activity" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity();
      else if(sElementName == "Activity" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Activity();
      else if(sElementName == "ActivitySet" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ActivitySet();
      else if(sElementName == "ActivitySet" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ActivitySet();
      else if(sElementName == "ActivitySets" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ActivitySets();
      else if(sElementName == "ActivitySets" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ActivitySets();
      else if(sElementName == "Activity_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice();
      else if(sElementName == "Activity_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Activity_Choice();
      else if(sElementName == "Activity_ChoiceA" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_ChoiceA();
      else if(sElementName == "Activity_ChoiceB" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_ChoiceB();
      else if(sElementName == "Activity_ChoiceB_Seq" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_ChoiceB_Seq();
      else if(sElementName == "Activity_Choice_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Activity_Choice_Choice();
      else if(sElementName == "ActualParameter" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ActualParameter();
      else if(sElementName == "ActualParameters" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ActualParameters();
      else if(sElementName == "ActualParameters" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ActualParameters();
      else if(sElementName == "Application" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Application();
      else if(sElementName == "Application" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Application();
      else if(sElementName == "ApplicationType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ApplicationType();
      else if(sElementName == "Application_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Application_Choice();
      else if(sElementName == "Application_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Application_Choice();
      else if(sElementName == "Applications" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Applications();
      else if(sElementName == "Applications" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Applications();
      else if(sElementName == "ArrayType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ArrayType();
      else if(sElementName == "ArrayType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ArrayType();
      else if(sElementName == "Artifact" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Artifact();
      else if(sElementName == "Artifact_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Artifact_Group();
      else if(sElementName == "Artifacts" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Artifacts();
      else if(sElementName == "Artifacts_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Artifacts_Group();
      else if(sElementName == "Assignment" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Assignment();
      else if(sElementName == "Assignments" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Assignments();
      else if(sElementName == "Association" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Association();
      else if(sElementName == "Association_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Association_Group();
      else if(sElementName == "Associations" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Associations();
      else if(sElementName == "Associations_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Associations_Group();
      else if(sElementName == "Author" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Author();
      else if(sElementName == "Author" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Author();
      else if(sElementName == "Automatic" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Automatic();
      else if(sElementName == "BasicType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.BasicType();
      else if(sElementName == "BasicType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.BasicType();
      else if(sElementName == "BlockActivity" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.BlockActivity();
      else if(sElementName == "BlockActivity" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.BlockActivity();
      else if(sElementName == "BusinessRule" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.BusinessRule();
      else if(sElementName == "Categories" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Categories();
      else if(sElementName == "Category" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Category();
      else if(sElementName == "Class" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.class_();
      else if(sElementName == "Codepage" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Codepage();
      else if(sElementName == "Codepage" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Codepage();
      else if(sElementName == "Condition" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Condition();
      else if(sElementName == "Condition" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Condition();
      else if(sElementName == "ConformanceClass" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ConformanceClass();
      else if(sElementName == "ConformanceClass" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ConformanceClass();
      else if(sElementName == "ConnectorGraphicsInfo" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo();
      else if(sElementName == "ConnectorGraphicsInfo_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo_Group();
      else if(sElementName == "ConnectorGraphicsInfos" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfos();
      else if(sElementName == "Coordinates" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Coordinates();
      else if(sElementName == "Cost" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Cost();
      else if(sElementName == "Cost" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Cost();
      else if(sElementName == "CostUnit" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.CostUnit();
      else if(sElementName == "CostUnit" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.CostUnit();
      else if(sElementName == "Countrykey" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Countrykey();
      else if(sElementName == "Countrykey" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Countrykey();
      else if(sElementName == "Created" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Created();
      else if(sElementName == "Created" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Created();
      else if(sElementName == "DataField" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.DataField();
      else if(sElementName == "DataField" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.DataField();
      else if(sElementName == "DataFields" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.DataFields();
      else if(sElementName == "DataFields" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.DataFields();
      else if(sElementName == "DataMapping" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.DataMapping();
      else if(sElementName == "DataMappings" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.DataMappings();
      else if(sElementName == "DataObject" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.DataObject();
      else if(sElementName == "DataType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.DataType();
      else if(sElementName == "DataType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.DataType();
      else if(sElementName == "Deadline" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Deadline();
      else if(sElementName == "Deadline" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Deadline();
      else if(sElementName == "DeclaredType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.DeclaredType();
      else if(sElementName == "DeclaredType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.DeclaredType();
      else if(sElementName == "Description" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Description();
      else if(sElementName == "Description" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Description();
      else if(sElementName == "Documentation" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Documentation();
      else if(sElementName == "Documentation" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Documentation();
      else if(sElementName == "Duration" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Duration();
      else if(sElementName == "Duration" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Duration();
      else if(sElementName == "Ejb" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Ejb();
      else if(sElementName == "EndEvent" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.EndEvent();
      else if(sElementName == "EndPoint" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.EndPoint();
      else if(sElementName == "EnumerationType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.EnumerationType();
      else if(sElementName == "EnumerationType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.EnumerationType();
      else if(sElementName == "EnumerationValue" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.EnumerationValue();
      else if(sElementName == "EnumerationValue" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.EnumerationValue();
      else if(sElementName == "Event" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.event_();
      else if(sElementName == "ExceptionName" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ExceptionName();
      else if(sElementName == "ExpressionType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ExpressionType();
      else if(sElementName == "ExpressionType_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ExpressionType_Group();
      else if(sElementName == "ExtendedAttribute" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ExtendedAttribute();
      else if(sElementName == "ExtendedAttribute" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ExtendedAttribute();
      else if(sElementName == "ExtendedAttributes" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ExtendedAttributes();
      else if(sElementName == "ExtendedAttributes" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ExtendedAttributes();
      else if(sElementName == "ExternalPackage" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ExternalPackage();
      else if(sElementName == "ExternalPackage" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ExternalPackage();
      else if(sElementName == "ExternalPackages" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ExternalPackages();
      else if(sElementName == "ExternalPackages" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ExternalPackages();
      else if(sElementName == "ExternalReference" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ExternalReference();
      else if(sElementName == "ExternalReference" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ExternalReference();
      else if(sElementName == "FinishMode" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.FinishMode();
      else if(sElementName == "Form" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Form();
      else if(sElementName == "FormLayout" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.FormLayout();
      else if(sElementName == "FormalParameter" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.FormalParameter();
      else if(sElementName == "FormalParameter" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.FormalParameter();
      else if(sElementName == "FormalParameters" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.FormalParameters();
      else if(sElementName == "FormalParameters" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.FormalParameters();
      else if(sElementName == "FormalParameters_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.FormalParameters_Choice();
      else if(sElementName == "FormalParameters_ChoiceA" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.FormalParameters_ChoiceA();
      else if(sElementName == "FormalParameters_ChoiceA_Seq" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.FormalParameters_ChoiceA_Seq();
      else if(sElementName == "HomeClass" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.HomeClass();
      else if(sElementName == "IORules" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.IORules();
      else if(sElementName == "Icon" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Icon();
      else if(sElementName == "Icon" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Icon();
      else if(sElementName == "Implementation" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Implementation();
      else if(sElementName == "Implementation" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Implementation();
      else if(sElementName == "InitialValue" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.InitialValue();
      else if(sElementName == "Input" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Input();
      else if(sElementName == "InputSet" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.InputSet();
      else if(sElementName == "InputSets" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.InputSets();
      else if(sElementName == "IntermediateEvent" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.IntermediateEvent();
      else if(sElementName == "JndiName" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.JndiName();
      else if(sElementName == "Join" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Join();
      else if(sElementName == "Join" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Join();
      else if(sElementName == "Lane" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Lane();
      else if(sElementName == "Lane_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Lane_Group();
      else if(sElementName == "Lanes" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Lanes();
      else if(sElementName == "Length" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Length();
      else if(sElementName == "Length" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Length();
      else if(sElementName == "Limit" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Limit();
      else if(sElementName == "Limit" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Limit();
      else if(sElementName == "ListType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ListType();
      else if(sElementName == "ListType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ListType();
      else if(sElementName == "Location" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Location();
      else if(sElementName == "Loop" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Loop();
      else if(sElementName == "LoopMultiInstance" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.LoopMultiInstance();
      else if(sElementName == "LoopStandard" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.LoopStandard();
      else if(sElementName == "Manual" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Manual();
      else if(sElementName == "Member" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Member();
      else if(sElementName == "Member" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Member();
      else if(sElementName == "MessageFlow" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.MessageFlow();
      else if(sElementName == "MessageFlow_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.MessageFlow_Group();
      else if(sElementName == "MessageFlows" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.MessageFlows();
      else if(sElementName == "MessageFlows_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.MessageFlows_Group();
      else if(sElementName == "MessageType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.MessageType();
      else if(sElementName == "MessageType_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.MessageType_Group();
      else if(sElementName == "MessageType_Group_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.MessageType_Group_Choice();
      else if(sElementName == "Method" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Method();
      else if(sElementName == "Method" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.MethodA();
      else if(sElementName == "MyRole" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.MyRole();
      else if(sElementName == "No" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.No();
      else if(sElementName == "No" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.No();
      else if(sElementName == "NodeGraphicsInfo" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.NodeGraphicsInfo();
      else if(sElementName == "NodeGraphicsInfos" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.NodeGraphicsInfos();
      else if(sElementName == "Object" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.object_();
      else if(sElementName == "Object_Group" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Object_Group();
      else if(sElementName == "Output" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Output();
      else if(sElementName == "OutputSet" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.OutputSet();
      else if(sElementName == "OutputSets" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.OutputSets();
      else if(sElementName == "Package" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Package();
      else if(sElementName == "Package" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Package();
      else if(sElementName == "PackageHeader" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.PackageHeader();
      else if(sElementName == "PackageHeader" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.PackageHeader();
      else if(sElementName == "Participant" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Participant();
      else if(sElementName == "Participant" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Participant();
      else if(sElementName == "ParticipantType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ParticipantType();
      else if(sElementName == "ParticipantType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ParticipantType();
      else if(sElementName == "Participants" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Participants();
      else if(sElementName == "Participants" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Participants();
      else if(sElementName == "Partner" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Partner();
      else if(sElementName == "PartnerLink" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.PartnerLink();
      else if(sElementName == "PartnerLinkType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.PartnerLinkType();
      else if(sElementName == "PartnerLinkTypes" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.PartnerLinkTypes();
      else if(sElementName == "PartnerLinks" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.PartnerLinks();
      else if(sElementName == "PartnerRole" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.PartnerRole();
      else if(sElementName == "Performer" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Performer();
      else if(sElementName == "Performer" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Performer();
      else if(sElementName == "Performers" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Performers();
      else if(sElementName == "Pojo" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Pojo();
      else if(sElementName == "Pool" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Pool();
      else if(sElementName == "Pools" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Pools();
      else if(sElementName == "Precision" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Precision();
      else if(sElementName == "Priority" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Priority();
      else if(sElementName == "Priority" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Priority();
      else if(sElementName == "PriorityUnit" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.PriorityUnit();
      else if(sElementName == "PriorityUnit" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.PriorityUnit();
      else if(sElementName == "ProcessHeader" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ProcessHeader();
      else if(sElementName == "ProcessHeader" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ProcessHeader();
      else if(sElementName == "RecordType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.RecordType();
      else if(sElementName == "RecordType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.RecordType();
      else if(sElementName == "RedefinableHeader" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.RedefinableHeader();
      else if(sElementName == "RedefinableHeader" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.RedefinableHeader();
      else if(sElementName == "Reference" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Reference();
      else if(sElementName == "Responsible" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Responsible();
      else if(sElementName == "Responsible" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Responsible();
      else if(sElementName == "Responsibles" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Responsibles();
      else if(sElementName == "Responsibles" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Responsibles();
      else if(sElementName == "ResultCompensation" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ResultCompensation();
      else if(sElementName == "ResultError" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ResultError();
      else if(sElementName == "ResultMultiple" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ResultMultiple();
      else if(sElementName == "Role" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Role();
      else if(sElementName == "Route" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Route();
      else if(sElementName == "Route" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Route();
      else if(sElementName == "Rule" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Rule();
      else if(sElementName == "RuleName" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.RuleName();
      else if(sElementName == "Scale" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Scale();
      else if(sElementName == "SchemaType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.SchemaType();
      else if(sElementName == "SchemaType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.SchemaType();
      else if(sElementName == "Script" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Script();
      else if(sElementName == "Script" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Script();
      else if(sElementName == "Script" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ScriptA();
      else if(sElementName == "Service" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Service();
      else if(sElementName == "SimulationInformation" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.SimulationInformation();
      else if(sElementName == "SimulationInformation" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.SimulationInformation();
      else if(sElementName == "Split" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Split();
      else if(sElementName == "Split" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Split();
      else if(sElementName == "StartEvent" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.StartEvent();
      else if(sElementName == "StartMode" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.StartMode();
      else if(sElementName == "SubFlow" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.SubFlow();
      else if(sElementName == "SubFlow" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.SubFlow();
      else if(sElementName == "SubFlow_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.SubFlow_Choice();
      else if(sElementName == "Task" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Task();
      else if(sElementName == "TaskApplication" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TaskApplication();
      else if(sElementName == "TaskApplication_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TaskApplication_Choice();
      else if(sElementName == "TaskManual" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TaskManual();
      else if(sElementName == "TaskReceive" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TaskReceive();
      else if(sElementName == "TaskReference" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TaskReference();
      else if(sElementName == "TaskScript" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TaskScript();
      else if(sElementName == "TaskSend" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TaskSend();
      else if(sElementName == "TaskService" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TaskService();
      else if(sElementName == "TaskUser" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TaskUser();
      else if(sElementName == "TimeEstimation" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TimeEstimation();
      else if(sElementName == "TimeEstimation" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.TimeEstimation();
      else if(sElementName == "Tool" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Tool();
      else if(sElementName == "Transaction" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Transaction();
      else if(sElementName == "Transition" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Transition();
      else if(sElementName == "Transition" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Transition();
      else if(sElementName == "TransitionRef" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TransitionRef();
      else if(sElementName == "TransitionRef" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.TransitionRef();
      else if(sElementName == "TransitionRefs" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TransitionRefs();
      else if(sElementName == "TransitionRefs" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.TransitionRefs();
      else if(sElementName == "TransitionRestriction" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TransitionRestriction();
      else if(sElementName == "TransitionRestriction" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.TransitionRestriction();
      else if(sElementName == "TransitionRestrictions" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TransitionRestrictions();
      else if(sElementName == "TransitionRestrictions" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.TransitionRestrictions();
      else if(sElementName == "Transitions" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Transitions();
      else if(sElementName == "Transitions" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Transitions();
      else if(sElementName == "TriggerIntermediateMultiple" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerIntermediateMultiple();
      else if(sElementName == "TriggerMultiple" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerMultiple();
      else if(sElementName == "TriggerResultLink" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultLink();
      else if(sElementName == "TriggerResultMessage" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultMessage();
      else if(sElementName == "TriggerRule" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerRule();
      else if(sElementName == "TriggerTimer" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerTimer();
      else if(sElementName == "TypeDeclaration" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.TypeDeclaration();
      else if(sElementName == "TypeDeclaration" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TypeDeclaration();
      else if(sElementName == "TypeDeclaration_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.TypeDeclaration_Choice();
      else if(sElementName == "TypeDeclaration_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TypeDeclaration_Choice();
      else if(sElementName == "TypeDeclarations" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.TypeDeclarations();
      else if(sElementName == "TypeDeclarations" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.TypeDeclarations();
      else if(sElementName == "UnionType" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.UnionType();
      else if(sElementName == "UnionType" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.UnionType();
      else if(sElementName == "ValidFrom" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ValidFrom();
      else if(sElementName == "ValidFrom" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ValidFrom();
      else if(sElementName == "ValidTo" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.ValidTo();
      else if(sElementName == "ValidTo" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.ValidTo();
      else if(sElementName == "Vendor" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Vendor();
      else if(sElementName == "Vendor" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Vendor();
      else if(sElementName == "VendorExtension" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.VendorExtension();
      else if(sElementName == "VendorExtensions" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.VendorExtensions();
      else if(sElementName == "Version" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Version();
      else if(sElementName == "Version" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Version();
      else if(sElementName == "WaitingTime" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.WaitingTime();
      else if(sElementName == "WaitingTime" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WaitingTime();
      else if(sElementName == "WebService" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WebService();
      else if(sElementName == "WebServiceFaultCatch" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WebServiceFaultCatch();
      else if(sElementName == "WebServiceFaultCatch_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WebServiceFaultCatch_Choice();
      else if(sElementName == "WebServiceOperation" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WebServiceOperation();
      else if(sElementName == "WebServiceOperation_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WebServiceOperation_Choice();
      else if(sElementName == "WorkflowProcess" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WorkflowProcess();
      else if(sElementName == "WorkflowProcess" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.WorkflowProcess();
      else if(sElementName == "WorkflowProcess_Choice" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WorkflowProcess_Choice();
      else if(sElementName == "WorkflowProcess_ChoiceA" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WorkflowProcess_ChoiceA();
      else if(sElementName == "WorkflowProcess_ChoiceA_Seq" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WorkflowProcess_ChoiceA_Seq();
      else if(sElementName == "WorkflowProcess_Choice_Seq" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WorkflowProcess_Choice_Seq();
      else if(sElementName == "WorkflowProcess_Choice_SeqA" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WorkflowProcess_Choice_SeqA();
      else if(sElementName == "WorkflowProcesses" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WorkflowProcesses();
      else if(sElementName == "WorkflowProcesses" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.WorkflowProcesses();
      else if(sElementName == "WorkingTime" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.WorkingTime();
      else if(sElementName == "WorkingTime" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.WorkingTime();
      else if(sElementName == "XPDLVersion" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.XPDLVersion();
      else if(sElementName == "XPDLVersion" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.XPDLVersion();
      else if(sElementName == "Xpression" && sNamespaceUri ==
        "http://www.wfmc.org/2002/XPDL1.0")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.deprecated.Xpression();
      else if(sElementName == "Xslt" && sNamespaceUri ==
        "http://www.wfmc.org/2004/XPDL2.0alpha")
        c = new
          LANRITEC.XPDL.WfMC.Liquid.xpdl.Xslt();
      else
        throw new LiquidTechnologies.LtXmlLib5.LtException(
          string.Format("Failed load the element {0}:{1}. No appropriate class exists to "
                        + "load the data into. Ensure that the XML document complies with the schema."
                        , xmlParent.Name, xmlParent.NamespaceURI));
      // The new object loads its content from the same element that was dispatched, using the
      // caller's context; the factory itself reads none of the element's attributes or children.
      // Any exception from this load propagates to the caller, and the partly loaded object is
      // discarded, because it is returned only after this call completes.
      c.FromXmlElement(xmlParent, context);
      // Returned as XmlObjectBase, and the concrete class depends on the namespace. A caller that
      // casts directly to xpdl.Package gets an InvalidCastException when the input used the 1.0
      // namespace and produced deprecated.Package.
      return c;
    }
  }
}
