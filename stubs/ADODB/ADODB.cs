// Stand-in for the ADO COM interop assembly (ADODB, msado15), which no package registry serves.
// It holds only the members the process model calls. Like ADO on a machine where no OLE DB provider
// is installed, it reaches no database: opening a recordset or a connection fails with a COMException,
// which the callers already catch (a model whose settings ask for a database ends in that error).
using System;
using System.Runtime.InteropServices;

namespace ADODB
{
	/// <summary>States of a recordset (Recordset.State).</summary>
	public enum ObjectStateEnum
	{
		adStateClosed = 0,
		adStateOpen = 1
	}

	/// <summary>Cursor types of Recordset.Open.</summary>
	public enum CursorTypeEnum
	{
		adOpenUnspecified = -1,
		adOpenForwardOnly = 0,
		adOpenKeyset = 1,
		adOpenDynamic = 2,
		adOpenStatic = 3
	}

	/// <summary>Lock types of Recordset.Open.</summary>
	public enum LockTypeEnum
	{
		adLockUnspecified = -1,
		adLockReadOnly = 1,
		adLockPessimistic = 2,
		adLockOptimistic = 3,
		adLockBatchOptimistic = 4
	}

	/// <summary>Command types (the options argument of Open and Execute).</summary>
	public enum CommandTypeEnum
	{
		adCmdUnknown = 8,
		adCmdText = 1,
		adCmdTable = 2,
		adCmdStoredProc = 4
	}

	/// <summary>
	/// Where the stand-in reaches a provider: nowhere. The error is the one ADO gives when no provider is installed.
	/// </summary>
	internal static class Provider
	{
		internal const int E_PROVIDER_NOT_FOUND = unchecked((int)0x800A0E7A);

		internal static Exception NotFound()
		{
			return new COMException("Provider cannot be found. It may not be properly installed.", E_PROVIDER_NOT_FOUND);
		}

		internal static Exception Closed()
		{
			return new COMException("Operation is not allowed when the object is closed.", unchecked((int)0x800A0E78));
		}
	}

	/// <summary>A field of the current row.</summary>
	public class Field
	{
		public object Value { get; set; }
	}

	/// <summary>The fields of the current row.</summary>
	public class Fields
	{
		public Field this[object index]
		{
			get { throw Provider.Closed(); }
		}
	}

	/// <summary>The recordset interface.</summary>
	public interface _Recordset
	{
		Fields Fields { get; }
		bool EOF { get; }
		void Open(object source, object activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType, int options);
		void MoveNext();
		void Close();
	}

	/// <summary>A recordset. It is never open, since no provider answers.</summary>
	public class Recordset : _Recordset
	{
		public Fields Fields
		{
			get { throw Provider.Closed(); }
		}

		public bool EOF
		{
			get { throw Provider.Closed(); }
		}

		public int State
		{
			get { return (int)ObjectStateEnum.adStateClosed; }
		}

		public void Open(object source, object activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType, int options)
		{
			throw Provider.NotFound();
		}

		public void MoveNext()
		{
			throw Provider.Closed();
		}

		public void Close()
		{
			throw Provider.Closed();
		}
	}

	/// <summary>The creatable recordset class.</summary>
	public class RecordsetClass : Recordset
	{
	}

	/// <summary>A connection. Opening it fails, since no provider answers.</summary>
	public class Connection
	{
		public string ConnectionString { get; set; }

		public void Open(string connectionString, string userId, string password, int options)
		{
			throw Provider.NotFound();
		}

		public Recordset Execute(string commandText, out object recordsAffected, int options)
		{
			recordsAffected = 0;
			throw Provider.Closed();
		}

		public void Close()
		{
			throw Provider.Closed();
		}
	}

	/// <summary>The creatable connection class.</summary>
	public class ConnectionClass : Connection
	{
	}
}
