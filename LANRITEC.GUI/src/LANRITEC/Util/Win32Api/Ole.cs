/*
 * Declares ole32 entry points for initializing and uninitializing OLE on the calling thread and
 * freeing COM task memory.
 */
using System;
using System.Runtime.InteropServices;

namespace LANRITEC.Util.Win32Api{
	public abstract class Ole{
		[ DllImport("ole32", CharSet=CharSet.Auto) ]
		public extern static int OleInitialize(IntPtr vbNullString);

		[ DllImport("ole32", CharSet=CharSet.Auto) ] 
		public extern static void CoTaskMemFree(IntPtr hMem);

		[ DllImport("ole32", CharSet=CharSet.Auto) ] 
		public extern static void OleUninitialize();
	}
}
