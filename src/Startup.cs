using System;
using System.Runtime.InteropServices;

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler recognises this attribute by its full name, so declaring it locally is enough
	/// for ModuleConstruct to run when the module loads.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

internal enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

// The C++/CLI start and stop of the module: the module constructor, the default domain's native
// initializers (the module's globals) and the at-exit lists that destroy them.
internal partial class Module1
{
	// The default domain's per-process and native initializers have run; native from the module constructor.
	internal static bool ow;

	internal static bool oy;

	internal static bool pc;

	// App domains that use the module.
	internal static int oz;

	// The process at-exit list: its capacity in the 4-byte slots of the 32-bit build, encoded begin and end.
	internal static uint pi;

	internal unsafe static void* pj;

	internal unsafe static void* pk;

	// The app-domain at-exit list, encoded begin and end. Mono 6.8 aborts on meeting the type of a pointer
	// to a function pointer (delegate*<void>*), the type of __onexitbegin_app_domain and __onexitend_app_domain:
	// the lists are kept as void*, and the app-domain list is set up here rather than by _initatexit_app_domain.
	internal unsafe static void* appDomainExitBegin;

	internal unsafe static void* appDomainExitEnd;

	internal static uint __native_dllmain_reason = uint.MaxValue;

	internal static uint __native_vcclrit_reason = uint.MaxValue;

	internal static __enative_startup_state __native_startup_state;

	// The module's globals.
	internal unsafe static CPbPluginApp* theApp;

	internal unsafe static PostDllMain* postDllMain;

	[System.Runtime.CompilerServices.ModuleInitializer]
	internal unsafe static void ModuleConstruct()
	{
		AppendAssemblySearchPath();
		b.LanguageSupport languageSupport;
		LanguageSupportConstruct(&languageSupport);
		try
		{
			LanguageSupportInitialize(&languageSupport);
		}
		finally
		{
			LanguageSupportRelease(&languageSupport);
		}
		// If LanguageSupportInitialize throws, the exception propagates after the release, and
		// DomainUnload is then never registered.
		AppDomain.CurrentDomain.ProcessExit += new EventHandler(DomainUnload);
	}

	// Per-process initializers: the module has none.
	internal static bool xv()
	{
		return false;
	}

	// Native initializers: the module's globals.
	internal static bool xw()
	{
		return true;
	}

	internal static void xy()
	{
		// The process list is set up before InitializeNative appends to it.
		_initatexit_m();
		if (NeedsInitialization())
		{
			InitializeNative();
		}
	}

	internal unsafe static void InitializeNative()
	{
		__native_startup_state = __enative_startup_state.__initializing;
		RawDllMainAttach();
		theApp = PluginAppConstruct((CPbPluginApp*)@new(204u));
		// Each destroyer is registered right after its object is built. Because the list runs
		// last-in first-out, postDllMain is released before theApp.
		_atexit_m(&TheAppDestroy);
		postDllMain = PostDllMainConstruct((PostDllMain*)@new(12u));
		_atexit_m(&PostDllMainDestroy);
		__native_startup_state = __enative_startup_state.__initialized;
		oy = true;
		pc = true;
	}

	internal unsafe static void TheAppDestroy()
	{
		PluginAppRelease(theApp);
	}

	internal unsafe static void PostDllMainDestroy()
	{
		PostDllMainRelease(postDllMain);
	}

	internal unsafe static void ym(b.LanguageSupport* o)
	{
		InitializedVtables = b.Progress.State.Started;
		InitializedVtables = b.Progress.State.Completed;
		IsDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
		// The default domain's step runs the native initializers: the later steps have no work of their own here.
		InitializeDefaultAppDomain(o);
		InitializedNative = b.Progress.State.Started;
		InitializedNative = b.Progress.State.Completed;
		InitializedPerProcess = b.Progress.State.Started;
		InitializedPerProcess = b.Progress.State.Completed;
		GCHandleSetTarget((cs*)o, "The C++ module failed to load during appdomain initialization.\n");
		InitializedPerAppDomain = b.Progress.State.Started;
		InitializeAppDomainExitList();
		RegisterAppDomainExit();
		InitializedPerAppDomain = b.Progress.State.Completed;
		// Set only after every step above has completed.
		Initialized = 1;
		InitializeUninitializer(o);
	}

	internal unsafe static int InitializeAppDomainExitList()
	{
		if (EnsureAtExitLock())
		{
			// 128 bytes are 32 four-byte slots, the unit the size counts. Begin equal to end means
			// an empty list.
			appDomainExitBegin = _encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
			appDomainExitEnd = appDomainExitBegin;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	internal unsafe static void yp()
	{
		NativeExitCallback(null);
	}

	internal unsafe static void za()
	{
		fixed (b.cw* lockHandle = &AtExitLock)
		{
			*(int*)lockHandle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new object()));
		}
	}

	internal unsafe static bool zb()
	{
		fixed (b.cw* lockHandle = &AtExitLock)
		{
			return GetAtExitLockHandle(lockHandle) != null;
		}
	}

	internal unsafe static void zd()
	{
		fixed (b.cw* lockHandle = &AtExitLock)
		{
			ValueType handle = GetAtExitLockHandle(lockHandle);
			// The slot is zeroed after Free so it no longer names the freed handle.
			if (handle != null)
			{
				((GCHandle)handle).Free();
				*(int*)lockHandle = 0;
			}
		}
	}

	internal unsafe static int _atexit_m(delegate*<void> func)
	{
		return AppendExitCallback(ref pj, ref pk, ref pi, func);
	}

	internal unsafe static int _atexit_m_appdomain(delegate*<void> func)
	{
		return AppendExitCallback(ref appDomainExitBegin, ref appDomainExitEnd, ref __exit_list_size_app_domain, func);
	}

	internal unsafe static void _exit_callback()
	{
		RunExitCallbacks(ref pj, ref pk, ref pi);
	}

	internal unsafe static void _app_exit_callback()
	{
		RunExitCallbacks(ref appDomainExitBegin, ref appDomainExitEnd, ref __exit_list_size_app_domain);
	}

	// Appends an encoded callback; a full block (size counts 4-byte slots) grows to twice its size.
	internal unsafe static int AppendExitCallback(ref void* begin, ref void* end, ref uint size, delegate*<void> func)
	{
		fixed (b.cw* lockHandle = &AtExitLock)
		{
			object lockObject = ((GCHandle)GetAtExitLockHandle(lockHandle)).Target;
			// Appends from different threads are serialised on the one lock object.
			lock (lockObject)
			{
				byte* first = (byte*)_decode_pointer(begin);
				byte* last = (byte*)_decode_pointer(end);
				long used = last - first;
				// Example: with size 32 (128 bytes) and 32 four-byte entries, 128 + 4 > 128, so
				// the block grows to 64 slots, or 256 bytes.
				if (used + sizeof(void*) > size * 4L)
				{
					size *= 2u;
					// ReAllocHGlobal may move the block, so end is rebuilt from the byte count and
					// begin is re-encoded.
					first = (byte*)Marshal.ReAllocHGlobal((IntPtr)first, (IntPtr)(size * 4L)).ToPointer();
					last = first + used;
					begin = _encode_pointer(first);
				}
				*(void**)last = _encode_pointer(func);
				end = _encode_pointer(last + sizeof(void*));
			}
		}
		return 0;
	}

	// Runs the list last-in first-out, then frees it.
	internal unsafe static void RunExitCallbacks(ref void* begin, ref void* end, ref uint size)
	{
		// A size of 0 means the list was never set up or has already run, which makes a second
		// call do nothing.
		if (size == 0u)
		{
			return;
		}
		void** first = (void**)_decode_pointer(begin);
		// An empty list (end equal to begin) starts below first and runs nothing.
		for (void** entry = (void**)_decode_pointer(end) - 1; entry >= first; entry--)
		{
			((delegate*<void>)_decode_pointer(*entry))();
		}
		// Clearing begin, end and size makes any later call return at the size check.
		Marshal.FreeHGlobal((IntPtr)first);
		begin = null;
		end = null;
		size = 0u;
	}
}
