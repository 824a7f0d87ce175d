/*
 * Drives the generated XPDL 2.0 and 1.0 classes directly, without the platform. Each round-trip
 * test reads a data file into a Package, checks typed values, writes it to a temporary file, and
 * compares it with the source through AssertSameContent. It then reads the written file again and
 * requires both packages to give the same ToXml text. The remaining tests feed small XML strings,
 * one at a time, into FromXml with a strict default context and then a lenient
 * XmlSerializationContext that has exactly one Ignore flag turned on, showing which reader rule
 * each flag switches off.
 */
using System;
using System.IO;
using System.Xml;
using LiquidTechnologies.LtXmlLib5;
using Xunit;
using xpdl = LANRITEC.XPDL.WfMC.Liquid.xpdl;
using deprecated = LANRITEC.XPDL.WfMC.Liquid.deprecated;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace Obdevo.Tests
{
	/// <summary>
	/// The XPDL binding (028) on the LtXmlLib5 stand-in: XPDL 2.0 and 1.0 files read into the generated classes
	/// and written back, and the reader's rules.
	/// </summary>
	public class XpdlTests
	{
		static string Data(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Xpdl", name);
		}

		static string Temp()
		{
			return Path.Combine(Path.GetTempPath(), "xpdl-" + Guid.NewGuid().ToString("N") + ".xpdl");
		}

		/// <summary>
		/// Every element, attribute and text of <paramref name="original"/> stands at the same place in
		/// <paramref name="written"/> (which may add attributes holding schema defaults).
		/// </summary>
		static void AssertSameContent(XmlElement original, XmlElement written)
		{
			Assert.Equal(original.LocalName, written.LocalName);
			Assert.Equal(original.NamespaceURI, written.NamespaceURI);
			foreach (XmlAttribute a in original.Attributes)
				if (a.Prefix != "xmlns" && a.Name != "xmlns")
					Assert.Equal(a.Value, written.GetAttribute(a.LocalName, a.NamespaceURI));
			XmlElement[] o = ChildElements(original), w = ChildElements(written);
			Assert.Equal(o.Length, w.Length);
			for (int i = 0; i < o.Length; i++)
				AssertSameContent(o[i], w[i]);
			if (o.Length == 0)
				Assert.Equal(original.InnerText.Trim(), written.InnerText.Trim());
		}

		static XmlElement[] ChildElements(XmlElement e)
		{
			// Keeps only element nodes, so whitespace, text and comments do not shift the
			// positions compared.
			return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<XmlElement>(e.ChildNodes));
		}

		static XmlElement Root(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			// XmlDocument.Load throws on malformed XML, so a bad write already fails here.
			return doc.DocumentElement;
		}

		const string X2 = "http://www.wfmc.org/2004/XPDL2.0alpha";
		/// <summary>
		/// A smallest header that fills the 2.0 PackageHeader's required elements, so the fragments
		/// below fail only for the rule each test targets.
		/// </summary>
		const string Header = "<PackageHeader><XPDLVersion>2.0</XPDLVersion><Vendor>v</Vendor><Created>today</Created></PackageHeader>";

		[Fact]
		public void Xpdl20FileIsReadAndWrittenBackWithTheSameContent()
		{
			xpdl.Package package = new xpdl.Package();
			package.FromXmlFile(Data("Orders.xpdl"));

			// package.Id is the Package's Id attribute; the typed checks below reach into nested
			// groups, choices and enumerations to prove each kind of schema part was read.
			Assert.Equal("orders", package.Id);
			Assert.Equal(2, package.Participants.Participant.Count);
			Assert.Equal(Enumerations.ParticipantType_TypeA.ORGANIZATIONAL_UNIT, package.Participants.Participant[1].ParticipantType.Type);
			xpdl.Pool shop = package.Pools.Pool[0];
			Assert.Equal("proc1", shop.Process);
			Assert.True(shop.BoundaryVisible);
			Assert.False(package.Pools.Pool[1].BoundaryVisible);
			Assert.Equal("Back office", shop.Lanes.Lane[1].Name);
			Assert.Equal(400.0, shop.Lanes.Lane[1].Lane_Group.NodeGraphicsInfos.NodeGraphicsInfo[0].Width);
			Assert.Equal(2, package.MessageFlows.MessageFlows_Group.Count);
			Assert.Equal("b1", package.MessageFlows.MessageFlows_Group[0].MessageFlow.Target);
			// IsValid flags report whether an optional attribute was present; here the second
			// message flow has no Name and the first transition no Quantity.
			Assert.False(package.MessageFlows.MessageFlows_Group[1].MessageFlow.IsValidName);
			Assert.Equal(2, package.WorkflowProcesses.WorkflowProcess.Count);
			xpdl.WorkflowProcess take = package.WorkflowProcesses.WorkflowProcess[0];
			Assert.Equal(Enumerations.WorkflowProcess_AdHocOrdering.Sequential, take.AdHocOrdering);
			Assert.Equal("Takes an order and checks it", take.ProcessHeader.Description.Text);
			Assert.Equal(3, take.Activities.Activity.Count);
			Assert.NotNull(take.Activities.Activity[0].Activity_Choice.Implementation.No);
			Assert.NotNull(take.Activities.Activity[1].Activity_Choice.Route);
			xpdl.Transition checkedFlow = take.Transitions.Transition[1];
			Assert.Equal("a3", checkedFlow.To_);
			Assert.Equal(2, checkedFlow.Quantity);
			Assert.Equal("inStock == true", checkedFlow.Condition.Expression.Text);
			Assert.False(take.Transitions.Transition[0].IsValidQuantity);
			// The element from a foreign namespace is kept as an AnyElement instead of being
			// refused; after the round trip its text and namespace must survive.
			Assert.Single(package.AnyElement);

			string file = Temp();
			package.ToXmlFile(file);
			// The source file and the written file are compared after both are parsed again by
			// XmlDocument.
			AssertSameContent(Root(Data("Orders.xpdl")), Root(file));
			xpdl.Package again = new xpdl.Package();
			again.FromXmlFile(file);
			File.Delete(file);
			// Equal ToXml text for the first package and the reread one shows that writing and
			// reading back loses nothing.
			Assert.Equal(package.ToXml(), again.ToXml());
			Assert.Equal("kept as it is", again.AnyElement[0].Text);
			Assert.Equal("urn:example:ext", again.AnyElement[0].Namespace);
		}

		[Fact]
		public void Xpdl10FileIsReadAndWrittenBackWithTheSameContent()
		{
			deprecated.Package package = new deprecated.Package();
			package.FromXmlFile(Data("Leave.xpdl"));

			Assert.Equal("Example Vendor Co. Ltd.", package.PackageHeader.Vendor);
			Assert.Equal("Tester", package.RedefinableHeader.Author);
			Assert.Equal("text/javascript", package.Script.Type);
			Assert.Equal(2, package.Participants.Participant.Count);
			Assert.Equal(2, package.WorkflowProcesses.WorkflowProcess.Count);
			deprecated.WorkflowProcess request = package.WorkflowProcesses.WorkflowProcess[0];
			Assert.Equal("Request leave", request.Name);
			Assert.Equal("Dates and reason", request.Activities.Activity[0].Description);
			Assert.Equal("manager", request.Activities.Activity[1].Performer);
			Assert.Equal("r2", request.Transitions.Transition[0].To);
			// A process with no Transitions element leaves the property null rather than an empty
			// collection.
			Assert.Null(package.WorkflowProcesses.WorkflowProcess[1].Transitions);
			// An extended attribute whose content starts with white space is read with its element.
			deprecated.ExtendedAttributes extended = new deprecated.ExtendedAttributes();
			// The ExtendedAttribute's content begins with a newline and a tab before the foreign
			// element; the reader must still pick up the Note as an AnyElement.
			extended.FromXml("<ExtendedAttributes xmlns=\"http://www.wfmc.org/2002/XPDL1.0\"><ExtendedAttribute Name=\"Reviewer\">\n\t<Note xmlns=\"urn:example:ext\">kept</Note>\n</ExtendedAttribute></ExtendedAttributes>");
			Assert.Equal("kept", extended.ExtendedAttribute[0].AnyElement[0].Text);

			string file = Temp();
			package.ToXmlFile(file);
			AssertSameContent(Root(Data("Leave.xpdl")), Root(file));
			deprecated.Package again = new deprecated.Package();
			again.FromXmlFile(file);
			File.Delete(file);
			Assert.Equal(package.ToXml(), again.ToXml());
		}

		[Fact]
		public void PackageBuiltInCodeIsWrittenAndReadBack()
		{
			// As the XPDL export builds it: objects, collections' Add(), an any-element, no banner.
			xpdl.Package package = new xpdl.Package();
			package.Id = "built";
			package.Name = "Built in code";
			package.PackageHeader.XPDLVersion.Text = "2.0";
			package.PackageHeader.Vendor.Text = "Example Vendor Co. Ltd.";
			package.PackageHeader.Created.Text = "today";
			package.Script = new xpdl.Script();
			package.Script.Type = "text/javascript";
			package.WorkflowProcesses = new xpdl.WorkflowProcesses();
			// Add on a generated collection appends a new item and returns it for filling in.
			xpdl.WorkflowProcess proc = package.WorkflowProcesses.WorkflowProcess.Add();
			proc.Id = "p";
			proc.AdHoc = true;
			proc.Transitions = new xpdl.Transitions();
			xpdl.Transition t = proc.Transitions.Transition.Add();
			t.Id = "t";
			t.From = "a";
			t.To_ = "b";
			t.Quantity = 3;
			t.Condition = new xpdl.Condition();
			// The condition carries only its type with no expression; after the round trip the
			// type must still read as OTHERWISE.
			t.Condition.Type = Enumerations.Condition_Type.OTHERWISE;
			package.Pools = new xpdl.Pools();
			xpdl.Pool pool = package.Pools.Pool.Add();
			pool.Id = "pool";
			pool.Process = "p";
			pool.NodeGraphicsInfos = new xpdl.NodeGraphicsInfos();
			Element persistence = new Element("Persistence");
			persistence.Text = "state";
			persistence.Attributes.Add("kind").Value = "x";
			// An element built by hand, with text and one attribute, is put into the graphics
			// info's any-element list, as the export does for data the schema has no field for.
			pool.NodeGraphicsInfos.NodeGraphicsInfo.Add().AnyElement.Add(persistence);
			// NoBanner is a static switch, so it holds for every later write in the process; here
			// it keeps the writer from putting a comment banner at the top of the file.
			XmlObjectBase.NoBanner = true;

			string file = Temp();
			package.ToXmlFile(file);
			string text = File.ReadAllText(file);
			xpdl.Package again = new xpdl.Package();
			again.FromXmlFile(file);
			File.Delete(file);

			// The absence of "<!--" in the text shows that no banner comment was written.
			Assert.DoesNotContain("<!--", text);
			Assert.True(again.WorkflowProcesses.WorkflowProcess[0].AdHoc);
			Assert.Equal(3, again.WorkflowProcesses.WorkflowProcess[0].Transitions.Transition[0].Quantity);
			Assert.Equal(Enumerations.Condition_Type.OTHERWISE, again.WorkflowProcesses.WorkflowProcess[0].Transitions.Transition[0].Condition.Type);
			Element read = again.Pools.Pool[0].NodeGraphicsInfos.NodeGraphicsInfo[0].AnyElement[0];
			Assert.Equal("Persistence", read.Name);
			Assert.Equal("state", read.Text);
			Assert.Equal(package.ToXml(), again.ToXml());
		}

		[Fact]
		public void MalformedFileGivesTheBindingsError()
		{
			string file = Temp();
			// PackageHeader is never closed, so the XML parser fails before any binding rule is
			// checked.
			File.WriteAllText(file, "<Package xmlns=\"" + X2 + "\" Id=\"x\"><PackageHeader></Package>");
			LtException e = Assert.Throws<LtException>(() => new xpdl.Package().FromXmlFile(file));
			File.Delete(file);
			// The binding wraps the parser's XmlException as the inner exception of its own
			// LtException.
			Assert.IsType<XmlException>(e.InnerException);
		}

		[Fact]
		public void DocumentOfAnotherVersionIsRefused()
		{
			// The 1.0 file's root Package is in another namespace, which the 2.0 class rejects as
			// a wrong state, not as a parse error.
			Assert.Throws<LtInvalidStateException>(() => new xpdl.Package().FromXmlFile(Data("Leave.xpdl")));
		}

		[Fact]
		public void UnknownElementsAndAttributesAreErrorsUnlessIgnored()
		{
			string unknownElement = "<Package xmlns=\"" + X2 + "\" Id=\"x\">" + Header + "<Bogus/></Package>";
			string unknownAttribute = "<Package xmlns=\"" + X2 + "\" Id=\"x\" Bogus=\"1\">" + Header + "</Package>";
			XmlSerializationContext lenient = new XmlSerializationContext();
			lenient.IgnoreUnknownElements = true;
			lenient.IgnoreUnknownAttributes = true;

			// A new default context is strict: an element or attribute the schema does not know
			// makes the read throw.
			Assert.Throws<LtInvalidStateException>(() => new xpdl.Package().FromXml(unknownElement, new XmlSerializationContext()));
			Assert.Throws<LtInvalidStateException>(() => new xpdl.Package().FromXml(unknownAttribute, new XmlSerializationContext()));
			xpdl.Package package = new xpdl.Package();
			package.FromXml(unknownElement, lenient);
			package.FromXml(unknownAttribute, lenient);
			Assert.Equal("x", package.Id);
		}

		[Fact]
		public void MissingMandatoryElementIsAnErrorUnlessIgnored()
		{
			string noHeader = "<Package xmlns=\"http://www.wfmc.org/2002/XPDL1.0\" Id=\"x\"><Script Type=\"t\"/></Package>";
			XmlSerializationContext lenient = new XmlSerializationContext();
			lenient.IgnoreMissingMandatoryElements = true;

			// A 1.0 Package without its PackageHeader breaks a mandatory element rule; the lenient
			// read fills the rest, so Script's Type is still "t".
			Assert.Throws<LtInvalidStateException>(() => new deprecated.Package().FromXml(noHeader, new XmlSerializationContext()));
			deprecated.Package package = new deprecated.Package();
			package.FromXml(noHeader, lenient);
			Assert.Equal("t", package.Script.Type);
		}

		[Fact]
		public void EmptyChoiceIsAnErrorUnlessIgnored()
		{
			string empty = "<Implementation xmlns=\"" + X2 + "\"/>";
			XmlSerializationContext lenient = new XmlSerializationContext();
			lenient.IgnoreMissingChoice = true;

			// Implementation is a choice that needs one child; the empty element has none.
			Assert.Throws<LtInvalidStateException>(() => new xpdl.Implementation().FromXml(empty, new XmlSerializationContext()));
			xpdl.Implementation implementation = new xpdl.Implementation();
			implementation.FromXml(empty, lenient);
			// With the choice rule ignored the read succeeds, and ChoiceSelectedElement names no
			// child.
			Assert.Equal("", implementation.ChoiceSelectedElement);
		}

		[Fact]
		public void CollectionBelowItsMinimumIsAnErrorUnlessIgnored()
		{
			string noOutput = "<OutputSets xmlns=\"" + X2 + "\"/>";
			XmlSerializationContext lenient = new XmlSerializationContext();
			lenient.IgnoreInvalidCollectionCounts = true;

			// An OutputSets with no child falls below its collection's minimum count.
			Assert.Throws<LtInvalidStateException>(() => new xpdl.OutputSets().FromXml(noOutput, new XmlSerializationContext()));
			new xpdl.OutputSets().FromXml(noOutput, lenient);
		}

		[Fact]
		public void BadAttributeValuesAreRefused()
		{
			// Values outside the attribute's type are refused even by the FromXml call without a
			// context: "maybe" is not a boolean, and "DIAGONAL" is not an Orientation value.
			Assert.Throws<LtInvalidValueException>(() => new xpdl.Pool().FromXml("<Pool xmlns=\"" + X2 + "\" Id=\"p\" BoundaryVisible=\"maybe\"/>"));
			Assert.Throws<LtInvalidValueException>(() => new xpdl.Pool().FromXml("<Pool xmlns=\"" + X2 + "\" Id=\"p\" BoundaryVisible=\"true\" Orientation=\"DIAGONAL\"/>"));
		}

		[Fact]
		public void NamespacesMayBeIgnored()
		{
			string other = "<Package xmlns=\"http://www.wfmc.org/2008/XPDL2.1\" Id=\"x\">" + Header + "</Package>";
			XmlSerializationContext lenient = new XmlSerializationContext();
			lenient.IgnoreNamespaces = true;

			// The document is the same 2.0 shape but in the XPDL 2.1 namespace; only
			// IgnoreNamespaces lets the 2.0 class read it.
			Assert.Throws<LtInvalidStateException>(() => new xpdl.Package().FromXml(other, new XmlSerializationContext()));
			xpdl.Package package = new xpdl.Package();
			package.FromXml(other, lenient);
			Assert.NotNull(package.PackageHeader);
		}
	}
}
