/*
 * Copies a subtree of process-model objects into another tree and stores or loads such a section
 * as XML. TreeCopyTo clears Mappings and calls TreeCopyEx, which clones the root and its
 * descendants depth-first and records each original/clone pair in Mappings. RetargetConnections
 * then uses those pairs to point cloned connections at cloned endpoints, and NormalizeConnections
 * enqueues connections that have both ends and detaches those missing one. Serialize flattens
 * RootObject's subtree into Members and writes it with BPTreeSerializer into XmlData; DeSerialize
 * reads a file into a fresh BPMNTree and takes its SectionRoot as RootObject.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{

	/// <summary>
	/// This class represents a "tree" section.
	/// </summary>
	public class BP_Section : System.MarshalByRefObject
	{
		public BP_Section()
		{
			XBP_Section();
		}

		/// <summary>
		/// The source tree is taken from the root, so rootObject must not be null.
		/// </summary>
		public BP_Section(BPObject rootObject)
		{
			XBP_Section();
			RootObject = rootObject;
			fSourceTree = RootObject.Tree;
		}

		/// <summary>
		/// Loads the section from the archive at once; on failure RootObject stays null.
		/// </summary>
		public BP_Section(string XmlArchivePath)
		{
			XBP_Section();
			DeSerialize(XmlArchivePath);
		}

		/// <summary>
		/// Shared initialisation for every constructor: Members and Mappings start as empty lists
		/// and XmlData as null.
		/// </summary>
		void XBP_Section()
		{
			fMembers = new ArrayList();
			XmlData = null;
			mappings = new ArrayList();
		}


		BPObject fRootObject = null;


		BPTree fSourceTree = null;
		[XmlIgnore]
		public BPTree SourceTree
		{
			get{ return fSourceTree; }
			set{ fSourceTree = value; }
		}

		BPTree fDestinationTree = null;
		[XmlIgnore]
		public BPTree DestinationTree
		{
			get{ return fDestinationTree; }
			set{ fDestinationTree = value; }
		}

		/// <summary>
		/// Pairs of original and cloned objects from the most recent TreeCopyTo, searched by both
		/// lookup methods.
		/// </summary>
		private ArrayList mappings = null;
		public System.Collections.ArrayList Mappings
		{
			get { return mappings; }
			set { mappings = value; }
		}

		public bool CheckPeerage(BPObject suggestedParent, BPObject source)
		{
			// An empty list, or exactly one entry of BPObject, means any parent is allowed;
			// otherwise the parent's exact runtime type must be listed, so a subclass of a listed
			// type is rejected.
			Type[] allowableParents =
				source.AllowableParentTypes();
			if (
				(allowableParents.Length == 0) ||
				((allowableParents.Length == 1) && (allowableParents[0] == typeof(BPObject))))
				// Basically, any parent
				return true;
			else
			{
				for (int w = 0; w < allowableParents.Length; w++)
				{
					if (allowableParents[w] == suggestedParent.GetType())
						return true;
				}
				return false;
			}
		}

		public bool IDClashes(BPTree dest, string id)
		{
			// A null result or an empty list both count as no clash; dest is cast with as, so a
			// tree that is not a BPMNTree yields null here.
			ArrayList list = (dest as BPMNTree).FindByID(id);
			return (list != null) && (list.Count > 0);
		}

		public virtual void TreeCopyTo(BPTree destinationTree, BPObject destinationTargetParent)
		{
			ArrayList foundConnections = new ArrayList();
			Mappings.Clear();
			// Connections are cloned along with everything else but not enqueued by TreeCopyEx;
			// the two passes below rewire them and decide which ones are added.
			BPObject clonedRoot = TreeCopyEx(destinationTree, destinationTargetParent, RootObject);
			if (clonedRoot != null)
			{
				RetargetConnections(destinationTree, clonedRoot);
				NormalizeConnections(destinationTree, clonedRoot);
			}
			destinationTree.PostChanges();
		}

		public virtual void DetachFromParent()
		{
			if (RootObject != null) RootObject.DeepDetachFromParent(true);
		}

		protected void RetargetConnections(BPTree destinationTree, BPObject ClonedSectionRoot)
		{
			foreach (stringBPObjectEntry e in ClonedSectionRoot.Children)
			{
				System.Collections.DictionaryEntry ObjectEntry =
					(System.Collections.DictionaryEntry) e;
				BPObject child = ObjectEntry.Value as BPObject;
				if (child is BPD_Connection)
				{
					// Cloned connections still point at the original endpoints; the endpoint whose
					// original has a clone in Mappings is swapped for that clone, and one without
					// a clone keeps its original reference.
					Mapping con = FindMappingByClone(child);
					if (con != null)
					{
						BPD_Connection oc = con.original as BPD_Connection;
						BPD_Base oldTarget = oc.Target;
						Mapping newTargetMapping = FindMappingByOriginal(oldTarget);
						BPD_Base oldSource = oc.Source;
						Mapping newSourceMapping = FindMappingByOriginal(oldSource);
						if (newSourceMapping != null)
							((BPD_Connection) child).Source = newSourceMapping.cloned as BPD_Base;
						if (newTargetMapping != null)
							((BPD_Connection) child).Target = newTargetMapping.cloned as BPD_Base;
					}
				}
				// Recursion covers every child, connections included, so connections nested at any
				// depth are rewired.
				RetargetConnections(destinationTree, child);
			}
		}

		protected void NormalizeConnections(BPTree destinationTree, BPObject ClonedSectionRoot)
		{
			ArrayList foundConnections = new ArrayList();
			foreach (stringBPObjectEntry e in ClonedSectionRoot.Children)
			{
				System.Collections.DictionaryEntry ObjectEntry =
					(System.Collections.DictionaryEntry) e;
				BPObject child = ObjectEntry.Value as BPObject;
				if (child is BPD_Connection)
				{
					// Only a connection with a null Source or Target is dropped; one still
					// pointing at an uncopied original is enqueued.
					if ((((BPD_Connection) child).Source == null) ||
						(((BPD_Connection) child).Target == null))
						foundConnections.Add(child);
					else
					{
						destinationTree.EnqueueAddition(child);
					}
				}
				else
				{
					NormalizeConnections(destinationTree, child);
				}
			}
			// Dangling connections are detached after the loop rather than while Children is being
			// enumerated.
			foreach (BPObject child in foundConnections)
				child.DeepDetachFromParent(true);
		}

		protected BPObject TreeCopyEx(BPTree destinationTree,
			BPObject destinationTargetParent,
			BPObject itssourceObject)
		{
			string messageText;
			// The peerage check runs before the try block, so at the top level it surfaces as
			// CannotCopy; for a child it is thrown inside the parent's try and rewrapped as
			// MergeError.
			if (!CheckPeerage(destinationTargetParent, itssourceObject))
			{
				messageText = ProcessModelPlugin.Plugin.GetResourceString("Messages.BPTreeSection.CannotCopy");
				throw new BPTreeException(new LANRITEC.Core.Runtime.Status(StatusSeverities.Error,
					"LANRITEC.Core.Resources.ProcessModel",
					0,
					messageText,null));
			}

			try
			{
				BPObjectCollection theirchildren =
					itssourceObject.Children;
				BPObject clone = null;
				clone = itssourceObject.DeeperClone();
				// The mapping is recorded before the children are copied, so every original in the
				// subtree has its clone in Mappings by the time RetargetConnections runs.
				AddMapping(itssourceObject, clone);
				clone.Tree = destinationTree;
				if (IDClashes(destinationTree, clone.ID))
				{
					// On an ID clash the clone gets a fresh ID and a label derived against the
					// destination parent.
					clone.ID = clone.UniqueID();
					clone.Name = clone.DuplicatedLabel(destinationTargetParent);
				}
				clone.SetParentEx(destinationTargetParent);
				clone.OnCollect();
				if (!(clone is BPD_Connection))
					destinationTree.EnqueueAddition(clone);
				foreach (stringBPObjectEntry e in theirchildren)
				{
					System.Collections.DictionaryEntry ObjectEntry =
						(System.Collections.DictionaryEntry) e;
					BPObject c = ObjectEntry.Value as BPObject;
					// Each child is copied under the new clone, not under the destination parent,
					// keeping the subtree's shape.
					if (c != null) TreeCopyEx(destinationTree, clone, c);
				}
				return clone;
			}
			catch (Exception ex)
			{
				messageText = ProcessModelPlugin.Plugin.GetResourceString("Messages.BPTreeSection.MergeError");
				throw new BPTreeException(new LANRITEC.Core.Runtime.Status(StatusSeverities.Error,
					"LANRITEC.Core.Resources.ProcessModel", 0,
					messageText,
					ex));
			}
		}
	
		[XmlIgnore]
		public BPObject RootObject
		{
			get
			{
				return fRootObject;
			}
			set
			{
				fRootObject = value;
			}
		}

		ArrayList fMembers;
		[XmlIgnore]
		public ArrayList Members
		{
			get
			{
				return fMembers;
			}
			set
			{
				fMembers = value;
			}
		}

		string fXmlData;
		public string XmlData
		{
			get
			{
				return fXmlData;
			}
			set
			{
				fXmlData = value;
			}
		}

		public void AddMapping(BPObject orig, BPObject clone)
		{
			Mapping M = new Mapping(orig, clone);
			Mappings.Add(M);
		}

		public Mapping FindMappingByOriginal(BPObject orig)
		{
			Mapping found = null;
			// Linear search; the first pair whose original matches wins, and null means the object
			// was not copied.
			foreach (Mapping M in Mappings)
			{
				if (orig == M.original)
				{
					found = M;
					break;
				}
			}
			return found;
		}

		public Mapping FindMappingByClone(BPObject clone)
		{
			Mapping found = null;
			foreach (Mapping M in Mappings)
			{
				if (clone == M.cloned)
				{
					found = M;
					break;
				}
			}
			return found;
		}

		public virtual bool Serialize()
		{
			// Members is rebuilt each time, in depth-first order with the root first.
			Members.Clear();
			Explode(RootObject);
			MemoryStream memStream = new MemoryStream();
			BPTreeSerializer serializer = new BPTreeSerializer();
			fXmlData = serializer.Serialize(memStream, SourceTree, Members);
			fXmlData +=  Environment.NewLine;
			return true;
		}

		public virtual bool Serialize(string xmlArchivePath)
		{
			Serialize();
			// The StreamWriter replaces any existing file at the path.
			TextWriter w = new StreamWriter(xmlArchivePath);
			w.Write(fXmlData);
			w.Flush();
			w.Close();
			return true;
		}

		protected void Explode(BPObject theObj)
		{
			// Null children are skipped, so Members holds only objects.
			Members.Add(theObj);
			foreach (stringBPObjectEntry e in theObj.Children)
			{
				System.Collections.DictionaryEntry ObjectEntry =
					(System.Collections.DictionaryEntry) e;
				BPObject T = (BPObject) ObjectEntry.Value;
				if (T != null) Explode(T);
			}
		}

		public virtual bool DeSerialize(string xmlArchivePath)
		{
			SourceTree = new BPMNTree();
			SourceTree.Clear();
			BPTreeSerializer serializer = new BPTreeSerializer();
			bool status = serializer.DeSerialize(xmlArchivePath, SourceTree, null);
			// RootObject changes only when the serializer reports success.
			if (status)
				RootObject = (SourceTree as BPMNTree).SectionRoot;
			return status;
		}

		public virtual bool DeSerialize()
		{
			// XmlData is written to a temporary file because the path-based DeSerialize reads from
			// disk; the file is deleted afterwards.
			string path = System.IO.Path.GetTempFileName();
			MemoryStream memStream = new MemoryStream();
			StreamWriter streamWriter = System.IO.File.CreateText(path);
			streamWriter.Write(XmlData);
			streamWriter.Close();
			bool status = DeSerialize(path);
			System.IO.File.Delete(path);
			// Meta parsing runs whatever the status returned above.
			SourceTree.ParseMetaCollection(null);
			return status;
		}
	}
}
