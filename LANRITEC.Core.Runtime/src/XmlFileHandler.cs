using System;
using System.IO;
using System.Text;
using System.Xml;
using LANRITEC.Core.Runtime.Properties;

namespace LANRITEC.Core.Runtime
{
	/// <devdoc>
	///	  Base class for reading xml content from a given file.  Streamlines handling errors
	///	  and providing a consistent API.
	/// </devdoc>
	///
	public abstract class XmlFileReader
	{

		/// <summary>
		/// Subclasses parse here; monitor is null when reading from strings or bytes.
		/// </summary>
		public abstract void Read(XmlReader reader, IProgressMonitor monitor);

		/// <summary>
		/// Does nothing for a missing holder, empty name or empty stored content.
		/// </summary>
		public virtual void Read(LANRITEC.Core.Runtime.Properties.IPersistentPropertiesHolder properties, string propertyName)
		{
			if (properties == null || string.IsNullOrEmpty(propertyName))
				return;

			string content = properties.GetPersistentProperty(propertyName, string.Empty);
			if (!string.IsNullOrEmpty(content))
				ReadFromString(content);

		}

		/// <summary>
		/// Errors are logged, not thrown; cancellation is dropped silently. Callers cannot tell a
		/// failed read from an empty one.
		/// </summary>
		public virtual void ReadFromString(string contents)
		{
			try
			{
				using (XmlReader r = XmlReader.Create(new StringReader(contents)))
				{
					Read(r, null);
				}
			}
			catch (OperationCancelledException)
			{
				/* eat this */
			}
			catch (CoreException ex)
			{
				Platform.Log(ex.Status);
			}
			catch (Exception ex)
			{
				// we really want to catch all exceptions, since something bad
				// has happened
				Platform.Log(Status.CreateError(0, string.Empty, ex));
			}

		}

		public virtual void ReadFromBytes(byte[] contents)
		{
			try
			{
				using (XmlReader r = XmlReader.Create(new MemoryStream(contents)))
				{
					Read(r, null);
				}
			}
			catch (OperationCancelledException)
			{
				/* eat this */
			}
			catch (CoreException ex)
			{
				Platform.Log(ex.Status);
			}
			catch (Exception ex)
			{
				// we really want to catch all exceptions, since something bad
				// has happened
				Platform.Log(Status.CreateError(0, string.Empty, ex));
			}

		}

		public virtual void Read(string fileName, IProgressMonitor monitor)
		{
			try
			{
				using (XmlReader r = XmlReader.Create(new FileStream(fileName, FileMode.Open, FileAccess.Read), new XmlReaderSettings { CloseInput = true }))
				{
					Read(r, monitor);
				}
			}
			catch (OperationCancelledException)
			{
				/* eat this */
			}
			catch (CoreException ex)
			{
				Platform.Log(ex.Status);
			}
			catch (Exception ex)
			{
				// we really want to catch all exceptions, since something bad
				// has happened
				Platform.Log(Status.CreateError(0, string.Empty, ex));
			}
		}

		/// <summary>
		/// The reader is not disposed, so the caller keeps ownership of the stream.
		/// </summary>
		public virtual void Read(Stream input, IProgressMonitor monitor)
		{
			try
			{
				XmlReader r = XmlReader.Create(input);
				Read(r, monitor);
			}
			catch (OperationCancelledException)
			{
				/* eat this */
			}
			catch (CoreException ex)
			{
				Platform.Log(ex.Status);
			}
			catch (Exception ex)
			{
				// we really want to catch all exceptions, since something bad
				// has happened
				Platform.Log(Status.CreateError(0, string.Empty, ex));
			}

		}

	}


	/// <devdoc>
	///   Base class for writing xml content to a file.  Streamlines handling errors and providing a consistent API
	/// </devdoc>
	public abstract class XmlFileWriter
	{

		public static readonly byte[] EmptyBytes = new byte[0];

		public abstract void Write(XmlWriter writer, IProgressMonitor monitor);

		/// <summary>
		/// An empty result, including one from a failed write, leaves the stored property
		/// unchanged.
		/// </summary>
		public virtual void Write(LANRITEC.Core.Runtime.Properties.IPersistentPropertiesHolder properties, string propertyName)
		{
			if (properties == null || string.IsNullOrEmpty(propertyName))
				return;

			string config = WriteToString();
			if (!string.IsNullOrEmpty(config))
				properties.SetPersistentProperty(propertyName, config);

		}

		public virtual string WriteToString()
		{
			StringBuilder buf = new StringBuilder();
			try
			{
				using (XmlWriter w = XmlWriter.Create(buf))
				{
					Write(w, null);
				}
				return buf.ToString();
			}
			catch (OperationCancelledException)
			{
				/* eat this */
			}
			catch (CoreException ex)
			{
				Platform.Log(ex.Status);
			}
			catch (Exception ex)
			{
				// we really want to catch all exceptions, since something bad
				// has happened
				Platform.Log(Status.CreateError(0, string.Empty, ex));
			}

			// After an error this returns an empty string rather than partial XML.
			return string.Empty;
		}

		public virtual byte[] WriteToBytes()
		{
			try
			{
				using (MemoryStream stream = new MemoryStream())
				{
					using (XmlWriter w = XmlWriter.Create(stream))
					{
						Write(w, null);
						// Flush before ToArray so buffered output reaches the stream.
						w.Flush();
						return stream.ToArray();
					}
				}
			}
			catch (OperationCancelledException)
			{
				/* eat this */
			}
			catch (CoreException ex)
			{
				Platform.Log(ex.Status);
			}
			catch (Exception ex)
			{
				// we really want to catch all exceptions, since something bad
				// has happened
				Platform.Log(Status.CreateError(0, string.Empty, ex));
			}

			// Returned after any caught failure, so callers get an empty array rather than null.
			return EmptyBytes;
		}

		public virtual void Write(string fileName, IProgressMonitor monitor)
		{
			try
			{
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.CloseOutput = true;

				// FileMode.Create truncates an existing file, so a failing write can leave it
				// partial.
				using (XmlWriter w = XmlWriter.Create(new FileStream(fileName, FileMode.Create, FileAccess.Write), settings))
				{
					w.WriteStartDocument();
					Write(w, monitor);
				}
			}
			catch (OperationCancelledException)
			{
				/* eat this */
			}
			catch (CoreException ex)
			{
				Platform.Log(ex.Status);
			}
			catch (Exception ex)
			{
				// we really want to catch all exceptions, since something bad
				// has happened
				Platform.Log(Status.CreateError(0, string.Empty, ex));
			}

		}

		public virtual void Write(Stream output, IProgressMonitor monitor)
		{
			try
			{
				// Not disposed, so the output stream stays open; the finally flushes whatever was
				// written even on failure.
				XmlWriter w = XmlWriter.Create(output);
				try
				{
					Write(w, monitor);
				}
				finally
				{
					w.Flush();
				}
			}
			catch (OperationCancelledException)
			{
				/* eat this */
			}
			catch (CoreException ex)
			{
				Platform.Log(ex.Status);
			}
			catch (Exception ex)
			{
				// we really want to catch all exceptions, since something bad
				// has happened
				Platform.Log(Status.CreateError(0, string.Empty, ex));
			}
		}
	}
}
