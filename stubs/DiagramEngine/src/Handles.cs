// Stand-in for the native diagram engine's classes as the diagram control holds them (raw pointers
// to CDiagramWindow, CDiagramModel, CDiagramController, CODMacroCommand and the MFC CSize). Each
// struct is a block of unmanaged memory holding a handle to the managed object doing the work.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DiagramEngine;

/// <summary>
/// Width and height as the engine takes them.
/// </summary>
public struct CSize
{
	public int cx;
	public int cy;

	public CSize(int cx, int cy)
	{
		this.cx = cx;
		this.cy = cy;
	}
}

/// <summary>
/// The drawing window of the engine: painting, zoom, grid, print and export (see DiagramWindow).
/// </summary>
public unsafe struct CDiagramWindow
{
	private IntPtr m_hImpl;

	/// <summary>
	/// Key and mouse-button bits of the mouse messages (the Windows MK_ values).
	/// </summary>
	public enum WindowsVirtualKeyFlags : uint
	{
		LeftButton = 0x0001,
		RightButton = 0x0002,
		Shift = 0x0004,
		Ctrl = 0x0008,
		MiddleButton = 0x0010
	}

	/// <summary>
	/// Colour depth of an exported image; Default keeps the screen's colours.
	/// </summary>
	public enum WindowsMetafileEnhancedColorFlags
	{
		Default = 0,
		Monochrome = 1
	}

	public static CDiagramWindow* New(CDiagramModel* pModel, CDiagramController* pController)
	{
		return NativeHandle.New<CDiagramWindow>(new DiagramWindow(pModel->Impl, pController->Impl));
	}

	public static void Delete(CDiagramWindow* p)
	{
		NativeHandle.Delete(p);
	}

	public DiagramWindow Impl
	{
		get { return (DiagramWindow)NativeHandle.Get(m_hImpl); }
	}
}

/// <summary>
/// The engine's model: shapes and links by handle (see DiagramModel).
/// </summary>
public unsafe struct CDiagramModel
{
	private IntPtr m_hImpl;

	public static CDiagramModel* New()
	{
		return NativeHandle.New<CDiagramModel>(new DiagramModel());
	}

	public static void Delete(CDiagramModel* p)
	{
		NativeHandle.Delete(p);
	}

	public DiagramModel Impl
	{
		get { return (DiagramModel)NativeHandle.Get(m_hImpl); }
	}
}

/// <summary>
/// The engine's controller: selection, tools and mouse tracking (see DiagramController).
/// </summary>
public unsafe struct CDiagramController
{
	private IntPtr m_hImpl;

	public static CDiagramController* New(CDiagramModel* pModel)
	{
		return NativeHandle.New<CDiagramController>(new DiagramController(pModel->Impl));
	}

	public static void Delete(CDiagramController* p)
	{
		NativeHandle.Delete(p);
	}

	public DiagramController Impl
	{
		get { return (DiagramController)NativeHandle.Get(m_hImpl); }
	}
}

/// <summary>
/// A macro command: the handles of the links one layout pass re-routed.
/// </summary>
public unsafe struct CODMacroCommand
{
	private IntPtr m_hImpl;

	public static CODMacroCommand* New()
	{
		return NativeHandle.New<CODMacroCommand>(new List<int>());
	}

	public static void Delete(CODMacroCommand* p)
	{
		NativeHandle.Delete(p);
	}

	public List<int> Links
	{
		get { return (List<int>)NativeHandle.Get(m_hImpl); }
	}
}

namespace DiagramEngine
{
	/// <summary>
	/// Keeps a managed object alive behind an IntPtr stored in unmanaged memory.
	/// </summary>
	internal static class NativeHandle
	{
		public static object Get(IntPtr h)
		{
			return GCHandle.FromIntPtr(h).Target;
		}

		/// <summary>
		/// Unmanaged memory for a struct whose first field is the handle of impl.
		/// </summary>
		public static unsafe T* New<T>(object impl) where T : unmanaged
		{
			T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
			*(IntPtr*)p = GCHandle.ToIntPtr(GCHandle.Alloc(impl));
			return p;
		}

		public static unsafe void Delete<T>(T* p) where T : unmanaged
		{
			GCHandle.FromIntPtr(*(IntPtr*)p).Free();
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}
}
