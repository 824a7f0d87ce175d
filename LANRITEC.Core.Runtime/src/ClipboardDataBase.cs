using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Base class for ClipboardData.
	/// </summary>
	[Serializable()]
	public class ClipboardDataBase
	{
		protected ClipboardOperation clipboardOperation;

		public ClipboardDataBase()
		{
			this.clipboardOperation = ClipboardOperation.clipboardCopy;
		}

		public ClipboardOperation ClipboardOperation
		{
			get
			{
				return clipboardOperation;
			}
			set
			{
				clipboardOperation = value;
			}
		}

		//In .Net Framework there is no way to check if an object is serializable
		//other than trying to serialize....
		//in fact you should try with a MemoryStream....
		public static bool IsSerializable(object obj)
		{
			// The stream only receives the bytes; success is the outcome of Serialize, and any
			// exception, not just serialization ones, yields false.
			MemoryStream memoryStream = new MemoryStream();
			BinaryFormatter formatter = new BinaryFormatter();
			try
			{
				// Serializes the whole object graph, so a single non-serializable field anywhere
				// makes this return false.
				formatter.Serialize(memoryStream, obj);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
