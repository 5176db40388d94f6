/*
 * Checks how the module starts and stops. Loading the plug-in must complete each initialization
 * stage and log the stages in order, and a separate host process must tear the globals down in
 * reverse order. Other tests exercise the exit-callback table, domain unload, the assembly
 * resolver and the reporting of a failed start step. The exit tables are held as begin and end
 * pointers in encoded form, so Entries decodes both before dividing their distance by the pointer
 * size.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ResolutionMD.AVT.CalciumScoring;
using Xunit;

public unsafe class StartupTests
{
	/// <summary>
	/// Shared by the three callbacks; the exit-callback test resets it before running them.
	/// </summary>
	private static string order = "";

	private static void First() => order += "A";

	private static void Middle() => order += "B";

	private static void Last() => order += "C";

	/// <summary>
	/// For example, begin and end 24 bytes apart with 8-byte pointers give 3 entries.
	/// </summary>
	private static int Entries(void* begin, void* end) => (int)(((byte*)Module1._decode_pointer(end) - (byte*)Module1._decode_pointer(begin)) / sizeof(void*));

	[Fact]
	public void LoadingThePlugInStartsTheModule()
	{
		// Touching Host loads the plug-in first, so the flags checked next are already set.
		Assert.NotNull(Plugin.Host.UniqueId);
		Assert.Equal(1, Module1.Initialized);
		Assert.Equal(b.Progress.State.Completed, Module1.InitializedVtables);
		Assert.Equal(b.Progress.State.Completed, Module1.InitializedNative);
		Assert.Equal(b.Progress.State.Completed, Module1.InitializedPerProcess);
		Assert.Equal(b.Progress.State.Completed, Module1.InitializedPerAppDomain);
		Assert.Equal(__enative_startup_state.__initialized, Module1.__native_startup_state);
		Assert.True(Module1.theApp != null && Module1.AfxGetApp() == (CWinApp*)Module1.theApp);
		Assert.Contains("RawDllMain(1)\nWinAppConstruct\nInternalDllMain(1)\nRegisterModuleUninitializer\n", PbHostApi.EventLog);
		// RawDllMain detach, the application's and PostDllMain's destructors; the lock's release per app domain.
		Assert.Equal(3, Entries(Module1.pj, Module1.pk));
		Assert.Equal(1, Entries(Module1.appDomainExitBegin, Module1.appDomainExitEnd));
	}

	[Fact]
	public void StoppingDestroysTheGlobalsInReverseOrderOnce()
	{
		string log = Path.GetTempFileName();
		// With an empty script, the log holds startup then shutdown, and the events after
		// RegisterModuleUninitializer are the shutdown order.
		Assert.Equal(0, Plugin.RunHost(Plugin.Folder, "", log).ExitCode);
		string[] events = File.ReadAllLines(log);
		File.Delete(log);
		Assert.Equal(new[] { "InternalDllMain(0)", "WinAppDestruct", "RawDllMain(0)", "_cexit" }, events.SkipWhile(e => e != "RegisterModuleUninitializer").Skip(1));
	}

	[Fact]
	public void DomainUnloadDoesNothingOnceUninitialized()
	{
		int domains = Module1.oz;
		// With Uninitialized set to 1, DomainUnload returns without touching the domain count or
		// the exit table; ResetUninitialized then restores the flag for later tests.
		Module1.Uninitialized = 1;
		Module1.DomainUnload(null, EventArgs.Empty);
		Module1.ResetUninitialized();
		Assert.Equal(domains, Module1.oz);
		Assert.Equal(3, Entries(Module1.pj, Module1.pk));
	}

	[Fact]
	public void ExitCallbacksRunLastInFirstOutPastTheFirstBlock()
	{
		// The module's table pointers and size are saved and restored in finally, because
		// _initatexit_m points them at a new table.
		void* begin = Module1.pj, end = Module1.pk;
		uint size = Module1.pi;
		try
		{
			Assert.Equal(1, Module1._initatexit_m());
			Module1._atexit_m(&First);
			for (int i = 0; i < 40; i++)
			{
				Module1._atexit_m(&Middle);
			}
			Module1._atexit_m(&Last);
			// 42 registrations outgrow the first block of 32 entries, so the table has grown.
			Assert.True(Module1.pi > 32u);
			order = "";
			Module1._exit_callback();
			// The callbacks run last in, first out: C, then forty Bs, then A.
			Assert.Equal("C" + new string('B', 40) + "A", order);
		}
		finally
		{
			Module1.pj = begin;
			Module1.pk = end;
			Module1.pi = size;
		}
	}

	[Fact]
	public void ResolverLoadsThePlugInsOwnAssembliesOnly()
	{
		Assembly scoring = typeof(CalciumScoringPlugin).Assembly;
		// A name matching the plug-in's own assembly returns that loaded assembly; an unknown name
		// returns null, leaving the search to the runtime.
		Assert.Equal(scoring.FullName, Resolver.MyResolveEventHandler(null, new ResolveEventArgs(scoring.FullName)).FullName);
		Assert.Null(Resolver.MyResolveEventHandler(null, new ResolveEventArgs("NoSuchAssembly, Version=1.0.0.0")));
	}

	[Fact]
	public void AFailedStepSurfacesAsModuleLoadExceptionWithItsMessage()
	{
		// The plug-in without its native half: the first call into it fails in the default domain's step.
		string folder = Path.Combine(Path.GetTempPath(), "pbhost-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		// Only the host and the managed files are copied, so the first native call throws
		// DllNotFoundException; the module wraps it in ModuleLoadException, and the host exits
		// with 1.
		foreach (string file in new[] { "PbHost.exe", "CalciumScoring.dll", "ResolutionMD.AVT.CalciumScoring.dll" })
		{
			File.Copy(Path.Combine(Plugin.Folder, file), Path.Combine(folder, file));
		}
		(string output, int exitCode) = Plugin.RunHost(folder, "");
		// The folder is removed before the assertions, so a failing check does not leave it
		// behind.
		Directory.Delete(folder, true);
		Assert.Equal(1, exitCode);
		Assert.Contains("b.ModuleLoadException: The C++ module failed to load while attempting to initialize the default appdomain.", output);
		Assert.Contains("System.DllNotFoundException", output);
	}
}
