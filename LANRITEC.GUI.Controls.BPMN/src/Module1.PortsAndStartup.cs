/*
 * Raw-pointer support for native containers, port management and module startup and shutdown,
 * reading and writing fields at fixed byte offsets. Iterator helpers attach an iterator to its
 * container with cvl and cvm, and check it with cvk, cvg and cva before comparing or dereferencing
 * it; misuse is reported through _invalid_parameter_noinfo. Holder helpers swap or free a single
 * owned pointer kept in the holder's first slot. Startup keeps a failure message in a GCHandle
 * that later calls overwrite, counts users in cnh, and counts lock users in ProgressIndex so that
 * eyx runs when the last one leaves.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using e;

internal unsafe partial class Module1
{
	/// <summary>
	/// Copies the node pointer held at byte 24 of the list into the iterator's slot at byte 4, then
	/// attaches the iterator with cvm; a null list is reported before the attach.
	/// </summary>
	internal static unsafe std.pg.iterator* ListBeginIterator(std.pg* list, std.pg.iterator* result)
	{
		std.pp._Node* head = *(std.pp._Node**)((byte*)list + 24);
		cvl((std._Iterator_base_aux*)result);
		*(std.pp._Node**)((byte*)result + 4) = head;
		if (list == null)
		{
			_invalid_parameter_noinfo();
		}
		cvm((std._Iterator_base_aux*)result, (std._Container_base_aux*)list);
		return result;
	}

	internal static unsafe std.ph.iterator* MapBeginIterator(std.ph* map, std.ph.iterator* result)
	{
		std.pq._Node* head = *(std.pq._Node**)((byte*)map + 24);
		cvl((std._Iterator_base_aux*)result);
		*(std.pq._Node**)((byte*)result + 4) = head;
		if (map == null)
		{
			_invalid_parameter_noinfo();
		}
		cvm((std._Iterator_base_aux*)result, (std._Container_base_aux*)map);
		return result;
	}

	/// <summary>
	/// The old factory gets ete and delete only when it is non-null and differs from _Ptr, so
	/// passing the current pointer again keeps it alive, while passing null frees it and empties
	/// the slot.
	/// </summary>
	internal static unsafe void ResetOverlayFactory(std.pk* holder, Overlay.COverlayIconFactory* _Ptr)
	{
		Overlay.COverlayIconFactory* current = *(Overlay.COverlayIconFactory**)holder;
		if (_Ptr != current && current != null)
		{
			ete(current);
			delete((void*)current);
		}
		*(Overlay.COverlayIconFactory**)holder = _Ptr;
	}

	/// <summary>
	/// For each node whose byte 21 is zero, the walk first frees everything reachable from the
	/// pointer at offset 8 by recursion, then steps to the pointer at offset 0 and deletes the node
	/// it just left. It stops at the first node with a nonzero byte 21, which is not deleted.
	/// </summary>
	internal static unsafe void FreeListNodes(std.pg* list, std.pp._Node* _Rootnode)
	{
		std.pp._Node* node = _Rootnode;
		while (*(sbyte*)((byte*)node + 21) == 0)
		{
			FreeListNodes(list, *(std.pp._Node**)((byte*)node + 8));
			node = *(std.pp._Node**)node;
			delete((void*)_Rootnode);
			_Rootnode = node;
		}
	}

	internal static unsafe void FreeMapNodes(std.ph* map, std.pq._Node* _Rootnode)
	{
		std.pq._Node* node = _Rootnode;
		while (*(sbyte*)((byte*)node + 21) == 0)
		{
			FreeMapNodes(map, *(std.pq._Node**)((byte*)node + 8));
			node = *(std.pq._Node**)node;
			delete((void*)_Rootnode);
			_Rootnode = node;
		}
	}

	/// <summary>
	/// Both iterators must pass cvk and cvg or the mismatch is reported; equality then compares
	/// only the 32-bit node values at byte 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListIteratorEquals(std.pg.const_iterator* iterator, std.pg.const_iterator* _Right)
	{
		if (!cvk((std._Iterator_base_aux*)iterator) || !cvg((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapIteratorEquals(std.ph.const_iterator* iterator, std.ph.const_iterator* _Right)
	{
		if (!cvk((std._Iterator_base_aux*)iterator) || !cvg((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
	}

	internal static unsafe void DeallocateListNode(std.ql* allocator, std.pp._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DeallocateMapNode(std.qn* allocator, std.pq._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe std.pg.const_iterator* InitListConstIterator(std.pg.const_iterator* iterator, std.pp._Node* _Pnode, std.pg* _Plist)
	{
		cvl((std._Iterator_base_aux*)iterator);
		*(std.pp._Node**)((byte*)iterator + 4) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		cvm((std._Iterator_base_aux*)iterator, (std._Container_base_aux*)_Plist);
		return iterator;
	}

	/// <summary>
	/// Returns a pointer 12 bytes into the iterator's node. An iterator that fails cvk, or that
	/// sits on the node held at byte 24 of its container (the slot ListBeginIterator reads), is
	/// reported instead.
	/// </summary>
	internal static unsafe std.pl* ListIteratorValue(std.pg.const_iterator* iterator)
	{
		if (!cvk((std._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)cva((std._Iterator_base_aux*)iterator) + 24))
		{
			_invalid_parameter_noinfo();
		}
		return (std.pl*)(*(byte**)((byte*)iterator + 4) + 12);
	}

	internal static unsafe std.ph.const_iterator* InitMapConstIterator(std.ph.const_iterator* iterator, std.pq._Node* _Pnode, std.ph* _Plist)
	{
		cvl((std._Iterator_base_aux*)iterator);
		*(std.pq._Node**)((byte*)iterator + 4) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		cvm((std._Iterator_base_aux*)iterator, (std._Container_base_aux*)_Plist);
		return iterator;
	}

	internal static unsafe std.pm* MapIteratorValue(std.ph.const_iterator* iterator)
	{
		if (!cvk((std._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)cva((std._Iterator_base_aux*)iterator) + 24))
		{
			_invalid_parameter_noinfo();
		}
		return (std.pm*)(*(byte**)((byte*)iterator + 4) + 12);
	}

	internal static unsafe CRuntimeClass* GetMoveCommandClass()
	{
		return GetRuntimeClassMetafile();
	}

	internal static unsafe uint GetMoveCommandId(PortManagement.CODMoveBPMNPortCommand* command)
	{
		return cme;
	}

	internal static unsafe PortManagement.CPortManager* GetPortManager(PortManagement.CPortManager* manager)
	{
		return manager;
	}

	internal static unsafe void DisposePortManager(PortManagement.CPortManager* manager)
	{
	}

	/// <summary>
	/// A negative nIndex means use the index stored at byte 588 of pShape; any other value is used
	/// as given, and -1 from either source does nothing. For example, nIndex -2 with 5 stored gives
	/// 5, and nIndex 3 ignores the stored value.
	/// </summary>
	internal static unsafe void UpdatePortShape(PortManagement.CPortManager* manager, BPMN.CBPMNShape* pShape, stingray.foundation.ComponentSet* updSet, int nIndex)
	{
		int index;
		if (nIndex < 0)
		{
			index = *(int*)((byte*)pShape + 588);
		}
		else
		{
			index = nIndex;
		}
		if (index != -1)
		{
			// The update happens only when the byte at offset 52 of the cwq result is nonzero: ewo
			// gets -1, then ews gets pShape shifted by 4 bytes, or null if pShape was null,
			// together with updSet.
			byte flag = *(byte*)((byte*)cwq(pShape, index) + 52);
			if (flag != 0)
			{
				ewo(cwq(pShape, index), -1);
				BPMN.CBPMNShape* symbol;
				if (pShape != null)
				{
					symbol = (BPMN.CBPMNShape*)((byte*)pShape + 4);
				}
				else
				{
					symbol = null;
				}
				ews(cwq(pShape, index), (CODSymbolComponent*)symbol, updSet);
			}
		}
	}

	internal static unsafe void ClearPortManager(std.qp* holder)
	{
		PortManagement.CPortManager* manager = *(PortManagement.CPortManager**)holder;
		if (manager != null)
		{
			DisposePortManager(manager);
			delete((void*)manager);
		}
	}

	internal static unsafe void SetPortManager(std.qp* holder, PortManagement.CPortManager* _Ptr)
	{
		PortManagement.CPortManager* current = *(PortManagement.CPortManager**)holder;
		if (_Ptr != current && current != null)
		{
			DisposePortManager(current);
			delete((void*)current);
		}
		*(PortManagement.CPortManager**)holder = _Ptr;
	}

	/// <summary>
	/// When the int at byte 36 is nonzero, the result comes from ewo. Otherwise, if byte 53 is set,
	/// a zero int at 48 clears byte 52 and returns 0, while a nonzero int at 48 is reset to 0 and
	/// falls through. The fall-through sets byte 52 and returns the int at byte 4 halved, so 7
	/// gives 3 and -7 gives -3.
	/// </summary>
	internal static unsafe int ComputeSideOffset(PortManagement.CSide* side, int offset)
	{
		if (*(int*)((byte*)side + 36) != 0)
		{
			return ewo(side, offset);
		}
		if (*(byte*)((byte*)side + 53) != 0)
		{
			if (*(int*)((byte*)side + 48) == 0)
			{
				*(sbyte*)((byte*)side + 52) = 0;
				return 0;
			}
			*(int*)((byte*)side + 48) = 0;
		}
		*(sbyte*)((byte*)side + 52) = 1;
		return *(int*)((byte*)side + 4) / 2;
	}

	internal static unsafe std.qr* JConstIteratorValue(std.j.const_iterator* iterator)
	{
		if (!cvk((std._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)cva((std._Iterator_base_aux*)iterator) + 24))
		{
			_invalid_parameter_noinfo();
		}
		return (std.qr*)(*(byte**)((byte*)iterator + 4) + 12);
	}

	/// <summary>
	/// Byte 0 records the AfxIsModuleDll result and byte 4 the instance handle; InternalDllMain
	/// runs with reason 1 only when byte 0 is nonzero. DetachPostDllMain reads these same two
	/// fields for its reason 0 call.
	/// </summary>
	internal static unsafe PostDllMain* AttachPostDllMain(PostDllMain* postDllMain)
	{
		*(int*)postDllMain = 0;
		*(int*)postDllMain = AfxIsModuleDll();
		HINSTANCE__* instance = AfxGetInstanceHandleHelper();
		*(HINSTANCE__**)((byte*)postDllMain + 4) = instance;
		if (*(int*)postDllMain != 0)
		{
			InternalDllMain(instance, 1u, 0);
		}
		return postDllMain;
	}

	internal static unsafe void DetachPostDllMain(PostDllMain* postDllMain)
	{
		if (*(int*)postDllMain != 0)
		{
			InternalDllMain(*(HINSTANCE__**)((byte*)postDllMain + 4), 0u, 0);
		}
	}

	internal static unsafe PostRawDllMain* AttachRawDllMain(PostRawDllMain* postRawDllMain)
	{
		RawDllMain(0, 1u, 0);
		return postRawDllMain;
	}

	/// <summary>
	/// Runs RawDllMain with reason 1 at once and registers DetachRawDllMain with _atexit_m, so the
	/// matching reason 0 call happens at exit.
	/// </summary>
	internal static unsafe void RegisterRawDllExit()
	{
		RawDllMain(0, 1u, 0);
		_atexit_m((delegate*<void>)(&DetachRawDllMain));
	}

	internal static unsafe void DetachRawDllMain()
	{
		RawDllMain(0, 0u, 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeRuntimeActive()
	{
		// Returns true when the dllmain reason is uint.MaxValue, when the vcclrit reason is
		// anything else, or when the dllmain reason is neither 0 nor 1; reason 1 with vcclrit at
		// uint.MaxValue gives false.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

	internal static unsafe int HandleExitCallback(void* cookie)
	{
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStartupInProgress()
	{
		return (exp() && !cne) || (exq() && !cng && __native_startup_state == default(__enative_startup_state));
	}

	internal static void ResetExitFlag()
	{
		ProgressCountB = 0;
	}

	internal static void ResetAppExitFlag()
	{
		ProgressCountA = 0;
	}

	internal static void ClearRegisteredFlag()
	{
		ProgressFlagA = false;
	}

	internal static void ResetLoadState()
	{
		ProgressStateC = default(Progress.State);
	}

	internal static void ResetUnloadState()
	{
		ProgressStateB = default(Progress.State);
	}

	internal static void ResetNotifyState()
	{
		ProgressStateD = default(Progress.State);
	}

	internal static void ResetRegisterState()
	{
		ProgressStateA = default(Progress.State);
	}

	internal static unsafe void ReportDefaultDomainFailure(LanguageSupport* support)
	{
		SetGcHandleMessage((qt*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		exs();
	}

	[DebuggerStepThrough]
	internal static unsafe void ReportUnloadRegistrationFailure(LanguageSupport* support)
	{
		SetGcHandleMessage((qt*)support, "The C++ module failed to load during registration for the unload events.\n");
		RegisterEventHandler(new EventHandler(OnDomainUnload));
	}

	internal static void OnAppExit()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// _cexit and the startup-state reset run only while cnk is set; cne and cng are cleared
	/// whichever way it goes.
	/// </summary>
	internal static unsafe int OnProcessExit(void* cookie)
	{
		_exit_callback();
		cne = false;
		if (cnk)
		{
			_cexit();
			__native_startup_state = default(__enative_startup_state);
			cnk = false;
		}
		cng = false;
		return 0;
	}

	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		// This runs only while ProgressCountB is nonzero, and Interlocked.Exchange admits just the
		// first caller that finds ProgressCountA at 0, so later notifications do nothing until
		// ResetAppExitFlag. The cnh decrement is taken before _app_exit_callback, and eyj runs
		// afterwards only for the caller that brought cnh to 0.
		if (ProgressCountB != 0 && Interlocked.Exchange(ref ProgressCountA, 1) == 0)
		{
			bool lastUser = Interlocked.Decrement(ref cnh) == 0;
			_app_exit_callback();
			if (lastUser)
			{
				eyj();
			}
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static unsafe void CleanupAfterFailure(LanguageSupport* support, Exception innerException)
	{
		// Reverses the cnh increment and runs OnAppExit, calling eyj when the count reaches 0.
		// Cleanup errors are logged with the original failure, and the untyped catch logs
		// non-Exception throws with null.
		try
		{
			bool lastUser = Interlocked.Decrement(ref cnh) == 0;
			OnAppExit();
			if (lastUser)
			{
				eyj();
			}
		}
		catch (Exception exception)
		{
			LogExceptionPair(innerException, exception);
		}
		catch
		{
			LogExceptionPair(innerException, null);
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void InitializeNativeModule(LanguageSupport* support)
	{
		bool incremented = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetGcHandleMessage((qt*)support, "The C++ module failed to load.\n");
			// The increment sits in the finally of an empty try inside a constrained region, so
			// cnh and the incremented flag change together; a finally block is not cut short by a
			// thread abort.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref cnh);
				incremented = true;
			}
			// If eyg throws, cleanup runs only when cnh was raised, then fnx gets the message last
			// stored in support's handle; any SetGcHandleMessage during eyg replaces the default
			// text.
			eyg(support);
		}
		catch (Exception exception)
		{
			if (incremented)
			{
				CleanupAfterFailure(support, exception);
			}
			fnx(GetGcHandleMessage((qt*)support), exception);
		}
		catch
		{
			if (incremented)
			{
				CleanupAfterFailure(support, null);
			}
			fnx(GetGcHandleMessage((qt*)support), null);
		}
	}

	internal static unsafe LanguageSupport* CreateHandleHolder(LanguageSupport* support)
	{
		AllocGcHandle((qt*)support);
		return support;
	}

	internal static unsafe void DestroyHandleHolder(LanguageSupport* support)
	{
		FreeGcHandle((qt*)support);
	}

	[DebuggerStepThrough]
	internal static unsafe qt* AllocGcHandle(qt* holder)
	{
		// The handle starts with a null target and is kept as a 32-bit int in the holder's first
		// four bytes; IntPtr.ToInt32 throws OverflowException if the value does not fit.
		IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
		*(int*)holder = handle.ToInt32();
		return holder;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(qt* holder)
	{
		// The slot is zeroed after Free, and converting a zero IntPtr to a GCHandle throws
		// InvalidOperationException, so Set or Get afterwards fails.
		GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
		handle.Free();
		*(int*)holder = 0;
	}

	[DebuggerStepThrough]
	internal static unsafe qt* SetGcHandleMessage(qt* holder, string t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
		handle.Target = t;
		return holder;
	}

	internal static unsafe string GetGcHandleMessage(qt* holder)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
		// Returns null if nothing was set since AllocGcHandle; a non-string target makes the cast
		// throw InvalidCastException.
		return (string)handle.Target;
	}

	[DebuggerStepThrough]
	internal static unsafe ValueType GetTrackedHandleTarget()
	{
		if (ProgressBuffer != null)
		{
			return GCHandle.FromIntPtr(new IntPtr(ProgressBuffer));
		}
		return null;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasLockObject()
	{
		return eyw() != null;
	}

	[DebuggerStepThrough]
	internal static unsafe void EnsureLockObject()
	{
		// The first caller creates the lock object, clears ProgressBuffer, hands the object to eyv
		// and restarts ProgressIndex at 0; every call then increments it, so two calls leave 2.
		if (!HasLockObject())
		{
			object lockObject = new object();
			ProgressBuffer = null;
			eyv(lockObject);
			ProgressIndex = 0;
		}
		ProgressIndex = ProgressIndex + 1;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (HasLockObject())
		{
			Monitor.Enter(eyw());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (HasLockObject())
		{
			Monitor.Exit(eyw());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAndCheckLock()
	{
		EnsureLockObject();
		return HasLockObject();
	}

	[DebuggerStepThrough]
	internal static void DecrementLockCount()
	{
		// Each call undoes one EnsureLockObject count; after two Ensure calls, eyx runs on the
		// second decrement.
		ProgressIndex = ProgressIndex - 1;
		if (ProgressIndex == 0)
		{
			eyx();
		}
	}

	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		int result = 0;
		if (EnsureAndCheckLock())
		{
			// Allocating 128 bytes for a capacity of 32 gives 4 bytes per entry, and cnp equal to
			// cnq marks an empty list. The method returns 0 when there is no lock object;
			// _initatexit_app_domain returns 1 in both cases.
			IntPtr buffer = Marshal.AllocHGlobal(128);
			cnp = (delegate*<void>*)_encode_pointer(buffer.ToPointer());
			cnq = cnp;
			cno = 32u;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		if (EnsureAndCheckLock())
		{
			IntPtr buffer = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(buffer.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		// The pointer's value is truncated to int and used as a metadata method token of this
		// module; the method returns that method's native entry point.
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
