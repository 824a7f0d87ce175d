using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.ProgressMonitors;
using LANRITEC.Util;

using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{	// BPTreeSerializer

	/// <summary>
	/// The serializer writes itself as the XML root; the objects to save travel in BPTreeObjects,
	/// so that list must be filled before each Serialize call.
	/// </summary>
	[XmlRoot("Model")]
	public class BPTreeSerializer : BPObject
	{	
		/// <summary>
		/// One XmlSerializer per concrete tree type, created lazily; building one is costly, so it
		/// is reused for every tree of the same type.
		/// </summary>
		private static Hashtable xmlSerializers;

		private ArrayList ar = null;
		public BPTreeSerializer()
		{
			ar = new ArrayList();
		}

		/// <summary>
		/// Rewinds the stream and reads it all as text, so the result is the whole stream whatever
		/// the position was on entry.
		/// </summary>
		public string ReadFromStream(Stream itsStream)
			{
			string sXml = "";
			StreamReader sr = new StreamReader(itsStream);
			// The StreamWriter has already advanced the position to the end; without the rewind
			// ReadToEnd would return an empty string.
			itsStream.Seek(0, SeekOrigin.Begin);
			sXml = sr.ReadToEnd();
			return sXml;
			}

		/// <summary>
		/// Serialize to a memory stream, return the serialized memory stream as a XML string
		/// </summary>
		/// <param name="xmlStream">The memorystream to which the BP Tree is serialized.</param>
		/// <param name="theTree">The BPTree instance that holds the objects to serialize</param>
		/// <param name="targetList">The target ArrayList that is used to hold all the BP objects to serialize</param>
		/// <returns>A string containing the serialized objects in XML format.  Empty if there are serialization errors</returns>
		public virtual string Serialize( MemoryStream xmlStream, BPTree theTree, ArrayList targetList)
		{
			string sMemory = "";
			try
			{
				// Throws through the assert when theTree is null; the catch below then logs with
				// an empty tree name.
				XmlSerializer sXml = GetTreeSerializer(theTree);
				StreamWriter fSerializer = new StreamWriter(xmlStream);
				
				// Replaces the list wholesale, so the caller's targetList becomes the one this
				// instance holds.
				BPTreeObjects = targetList;

				sXml.Serialize(fSerializer, this);
				// The writer is read back before it is closed, because closing the writer also
				// closes xmlStream.
				sMemory = ReadFromStream(xmlStream);
				fSerializer.Close();
				fSerializer = null;
				sXml = null;
			}
			catch (Exception ex)
			{
				string treeName = theTree == null ? string.Empty : theTree.Name;
				string sMsg = string.Format("Error while serializing {0} tree to memory", treeName);
				ProcessModelPlugin.Log(new Status(StatusSeverities.StatusError, "LANRITEC.Core.Resources.ProcessModel", 0, sMsg, ex));
			}
			return sMemory;
		}

		/// <summary>
		/// Serialize the whole BP Tree to disk, using provided path as the file path
		/// Note that this method is intended to serialize the whole tree, using the default list of serialization candidates
		/// to define the list of objects to serialize.
		/// </summary>
		/// <param name="xmlPath">Full path to the file to be serialized</param>
		/// <param name="theTree">The BPTree instance that holds the objects to serialize</param>
		/// <returns>True if the serialization succeeds, false if otherwise</returns>
		public virtual bool Serialize(string xmlPath, BPTree theTree)
		{
			try
			{
				XmlSerializer sXml = GetTreeSerializer(theTree);
				StreamWriter fSerializer = new StreamWriter(xmlPath);
				
				// Settings go first, so on load they are element 0, the object that DeSerialize
				// takes as SectionRoot.
				BPTreeObjects = new ArrayList();
				BPTreeObjects.Add(theTree.Settings);
				// Appends the candidates after the settings in the fresh list.
				theTree.OnGetSerializeCandidates(BPTreeObjects);

				sXml.Serialize(fSerializer, this);
				fSerializer.Close();
				fSerializer = null;
				sXml = null;
				
				return true;
			}
			catch (Exception ex)
			{
				string sXmlPath = string.IsNullOrEmpty(xmlPath) ? string.Empty : xmlPath;
				string sMsg = string.Format("Error while writing {0} model file", sXmlPath);
				ProcessModelPlugin.Log(new Status(StatusSeverities.StatusError, "LANRITEC.Core.Resources.ProcessModel", 0, sMsg, ex));
				return false;
			}
		}

		/// <summary>
		/// Deserialize the data from a loosly defined stream of unknown encoding, for instance in memory stream 
		/// The method is also used to load the whole tree structure from disk.  
		/// </summary>
		/// <param name="xmlStream">A strem that holds content to be deserialized</param>
		/// <param name="targetTree">The tree to be reloaded from the stream</param>
		/// <param name="monitor">A ProgressMonitor instance used to track progress</param>
		/// <returns>True if the deserialization succeeds, false if otherwise</returns>
		public virtual bool DeSerialize(Stream xmlStream, BPTree targetTree, IProgressMonitor monitor) 
		{
			bool bd = false;

			// MemoryStream's length must be > 0, otherwise exception will be thrown
			bool isFromMemory  = xmlStream is MemoryStream;
			// Stands in a usable monitor when the caller passes null, so the progress calls below
			// need no null checks.
			monitor = ProgressMonitor.MonitorFor(monitor);
			using (DisposableTask task = ProgressMonitor.Task(monitor, "Deserializing model", 100))
			{
				try
				{
					// is the deserialization from a MemoryStream?  Yes, give the model a smaller share of the work
					IProgressMonitor modelMonitor = ProgressMonitor.SubMonitorFor(monitor, isFromMemory ? 25 : 100 );
					using (DisposableTask newtask = ProgressMonitor.Task(modelMonitor, string.Empty, 100))
					{
						BPTreeSerializer newBpObject = null;

						// Read Stream
						IProgressMonitor subMonitor = ProgressMonitor.StreamSubMonitorFor(modelMonitor, 75, xmlStream);
						using (DisposableTask subtask = ProgressMonitor.Task(subMonitor, "Reading stream"))
						{
							XmlSerializer sXml = GetTreeSerializer(targetTree);
							using (System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(xmlStream))
							{
								// Without this the reader would normalize whitespace and alter
								// binary data stored as text.
								xmlReader.Normalization = false;			// XmlTextReader will not normalize whitespace per "the XML standard". This is needed for deserializing embedded encoding type of binary into string,
								// No resolver, so external entities and DTD references in the file
								// are never fetched.
								xmlReader.XmlResolver = null;

								newBpObject = (BPTreeSerializer)sXml.Deserialize(xmlReader);
							}
						}
						// end Read Stream

						if (newBpObject == null) return false;

						// The tree is cleared only after a successful parse, so a malformed file
						// throws before the current contents are lost.
						targetTree.Clear();
						
						// A shallow copy: the list is new but the objects in it are the freshly
						// deserialized ones.
						BPTreeObjects = (ArrayList)newBpObject.BPTreeObjects.Clone();
						int count = BPTreeObjects.Count;
						if (count > 0)
						{
							((BPMN.BPMNTree)targetTree).SectionRoot = BPTreeObjects[0] as BPObject;
							
							subMonitor	= ProgressMonitor.SubMonitorFor(modelMonitor, 25);
							
							using (DisposableTask innertask	= ProgressMonitor.Task(subMonitor, "Deserializing objects", count))
							{
								for (int index = 0; index < count; index++)
								{
									BPObject newObject = BPTreeObjects[index] as BPObject;
									if (newObject != null)
									{
										// Tree must be set before OnDeSerialize so the object can
										// reach the tree while it registers itself.
										newObject.Tree = targetTree;
										targetTree.OnDeSerialize(newObject);
									}
									// Counts entries that are not BPObjects too, so the task
									// always reaches its total.
									subMonitor.AddWorked(1);
								}
							}
						}
					}
					

					// Only in-memory loads rebuild the meta collection here; file loads leave that
					// to the caller.
					if (isFromMemory)
						targetTree.ParseMetaCollection(ProgressMonitor.SubMonitorFor(monitor, 75));

					bd = (true);
				}
				catch (Exception ex)
				{
					string sFilePath = xmlStream is FileStream ? (xmlStream as FileStream).Name : "memory";
					string sMsg = string.Format("Error while reading {0} model file", sFilePath);
					ProcessModelPlugin.Log(new Status(StatusSeverities.StatusError, "LANRITEC.Core.Resources.ProcessModel", 0, sMsg, ex));
					bd = (false);
				}		
				finally
				{
					try
					{
						// The stream is always closed, even when the caller owns it; a failure
						// while closing is ignored so it cannot replace the result.
						xmlStream.Close();
					}
					catch 
					{
					}
				}
			}
			return bd;
		}	// end virtual DeSerialize

		/// <summary>
		/// Deserialize the data from a loosly defined stream of unknown encoding, for example in memory stream 
		/// The method is also used to load the whole tree structure from disk. 
		/// </summary>
		/// <param name="xmlStream">A stream that holds content to be deserialized</param>
		/// <param name="targetTree">The tree to be reloaded from the stream</param>
		/// <returns>True if the deserialization succeeds, false if otherwise</returns>
		public virtual bool DeSerialize(Stream xmlStream, BPTree targetTree)
		{
			bool bd = false;

			// MemoryStream's length must be > 0, otherwise exception will be thrown
			bool isFromMemory  = xmlStream is MemoryStream;
			try
			{
				BPTreeSerializer newBpObject = null;

				XmlSerializer sXml = GetTreeSerializer(targetTree);
				using (System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(xmlStream))
				{
					xmlReader.Normalization = false;			// XmlTextReader will not normalize whitespace per "the XML standard". This is needed for deserializing embedded encoding type of binary into string,
					xmlReader.XmlResolver = null;
					newBpObject = (BPTreeSerializer)sXml.Deserialize(xmlReader);
				}

				if (newBpObject == null) return false;

				targetTree.Clear();
				
				BPTreeObjects = (ArrayList)newBpObject.BPTreeObjects.Clone();
				int count = BPTreeObjects.Count;
				if (count > 0)
				{
					((BPMN.BPMNTree)targetTree).SectionRoot = BPTreeObjects[0] as BPObject;
					for (int index = 0; index < count; index++)
					{
						BPObject newObject = BPTreeObjects[index] as BPObject;
						if (newObject != null)
						{
							newObject.Tree = targetTree;
							targetTree.OnDeSerialize(newObject);
						}
					}
				}
				
				if (isFromMemory)
					targetTree.ParseMetaCollection();

				bd = (true);
			}
			catch (Exception ex)
			{
				string sFilePath = xmlStream is FileStream ? (xmlStream as FileStream).Name : "memory";
				string sMsg = string.Format("Error while reading {0} model file", sFilePath);
				ProcessModelPlugin.Log(new Status(StatusSeverities.StatusError, "LANRITEC.Core.Resources.ProcessModel", 0, sMsg, ex));
				bd = (false);
			}
			finally
			{
				try
				{
					xmlStream.Close();
				}
				catch
				{
				}
			}
			return bd;
		}	// end virtual DeSerialize

		/// <summary>
		/// Opens the file read-only with shared reads; the inner call closes the stream, and the
		/// using then disposes it again, which does no harm.
		/// </summary>
		public virtual bool DeSerialize(string xmlPath, BPTree itsTree, IProgressMonitor monitor) 
		{
			using (FileStream fStream = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return DeSerialize(fStream, itsTree, monitor);
			}
		}
		
		public virtual bool DeSerialize(string xmlPath, BPTree itsTree)
		{
			using (FileStream fStream = new FileStream(xmlPath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return DeSerialize(fStream, itsTree);
			}
		}

		/// <summary>
		/// Gets instance of an appropriate XmlSerializer that can handle the passed in BPTree, 
		/// based on the composition of the tree's TypesToSerialize property.  Once the XmlSerializer
		/// is constructed, the instance will be cached in a Hashtable for future requests.  
		/// Note that if more than one BPTree exists and they happen to be of the same Type, 
		/// the cached serializer will be returned to the caller.
		/// </summary>
		/// <param name="theTree">A BPTree instance which you would like to obtain a XmlSerializer that knows how to serialize it</param>
		/// <returns>A new XmlSerializer or one from the cache (if available) that handles the BPTree instance passed in</returns>
		public static XmlSerializer GetTreeSerializer(BPTree theTree)
		{
			Assert.IsNotNull(theTree);
			
			if (xmlSerializers == null)
				xmlSerializers = new Hashtable();

			XmlSerializer sXmlSerializer = xmlSerializers[theTree.GetType()] as XmlSerializer;
			if (sXmlSerializer == null)
			{
				// Not in the cache, build a new XmlSerializer
				ArrayList aList = theTree.TypesToSerialize;
				// Every entry in TypesToSerialize must be a Type, otherwise ToArray throws an
				// InvalidCastException.
				Type[] fExtraTypes = (Type[])aList.ToArray(typeof(Type));
				sXmlSerializer = new XmlSerializer(typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject),
									fExtraTypes);
				// Cache it for later use
				xmlSerializers[theTree.GetType()] = sXmlSerializer;
			}
			return sXmlSerializer;
		}


		public ArrayList BPTreeObjects
		{
			set { ar = value; }
			get { return ar; }
		}
	}	// end BPTreeSerializer

}
