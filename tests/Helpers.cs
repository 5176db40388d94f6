/*
 * Gives the tests their way into the loaded plug-in. One PluginHost, built once from
 * CalciumScoring.dll in the test assembly's folder, opens windows over Program.Volume(). The
 * helpers then read the window handle, view and control out of the returned native object at fixed
 * byte offsets. Messages go straight through PluginHost.Dispatch with the window's message map, so
 * handlers run without a message loop, and PBGetWindowInfo reports the viewer's counters for a
 * handle. RunHost starts the host example as a separate mono process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using ResolutionMD.AVT.CalciumScoring;

// The module keeps process-wide state: one plug-in, loaded as the viewer loads it, for all tests.
internal static unsafe class Plugin
{
	internal static readonly string Folder = Path.GetDirectoryName(typeof(Plugin).Assembly.Location);

	/// <summary>
	/// A static readonly field, so the plug-in is loaded once per test process and every test
	/// shares its module and application state.
	/// </summary>
	internal static readonly PluginHost Host = new PluginHost(Path.Combine(Folder, "CalciumScoring.dll"));

	internal static CBackground* Open() => (CBackground*)Host.OpenWindow(Program.Volume());

	/// <summary>
	/// Reads the window handle stored as a pointer-sized value 32 bytes into the native window;
	/// Info and the tests depend on this layout.
	/// </summary>
	internal static IntPtr Hwnd(CBackground* window) => *(IntPtr*)((byte*)window + 32);

	/// <summary>
	/// Reads the view pointer held 272 bytes into the window; Control reaches the managed control
	/// through it.
	/// </summary>
	internal static CCalciumScoringView* View(CBackground* window) => *(CCalciumScoringView**)((byte*)window + 272);

	internal static CalciumScoringPlugin Control(CBackground* window) => Module1.GetCalciumScoringPlugin(View(window));

	internal static PBWindowInfo Info(IntPtr hwnd)
	{
		PBWindowInfo info;
		Viewer.PBGetWindowInfo(hwnd, out info);
		return info;
	}

	internal static PBWindowInfo Info(CBackground* window) => Info(Hwnd(window));

	// Sends a window message through the window's message map; the handler's result, or null when none handles it.
	internal static long? Send(CBackground* window, uint message, ulong wParam = 0, long lParam = 0)
	{
		long result;
		// The message map is fetched on each call and handed to Dispatch with the window, so the
		// handler runs directly on the native object.
		return PluginHost.Dispatch(window, Module1.BackgroundGetMessageMap(window), message, wParam, lParam, out result) ? result : (long?)null;
	}

	/// <summary>
	/// The id goes in wParam with a zero high word, which marks a menu command; lParam stays 0.
	/// </summary>
	internal static long? Command(CBackground* window, uint id) => Send(window, WinUser.WM_COMMAND, id);

	// Runs the action while the viewer's collaboration control is on.
	internal static void Collaborating(Action action)
	{
		Viewer.PBSetCollaborationControl(1);
		try
		{
			action();
		}
		finally
		{
			// Reset in finally, so a failing assertion inside the action does not leave
			// collaboration on for later tests in the shared process.
			Viewer.PBSetCollaborationControl(0);
		}
	}

	/// <summary>
	/// The text is copied to unmanaged ANSI memory and the pointer is handed to the module as it
	/// is.
	/// </summary>
	internal static sbyte* Ansi(string text) => (sbyte*)Marshal.StringToHGlobalAnsi(text);

	/// <summary>
	/// cString points at a field that holds a char pointer; a null pointer reads as "", so an
	/// emptied string and an empty one compare equal.
	/// </summary>
	internal static string Text(void* cString) => (*(sbyte**)cString == null) ? "" : new string(*(sbyte**)cString);

	// Runs the host example in a process of its own; its output and exit code.
	internal static (string Output, int ExitCode) RunHost(string folder, string arguments, string log = null)
	{
		// The executable path is quoted so a folder with spaces survives; the arguments are
		// appended unchanged.
		ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "PbHost.exe") + "\" " + arguments)
		{
			UseShellExecute = false,
			RedirectStandardOutput = true,
			WorkingDirectory = folder
		};
		if (log != null)
		{
			// Set only in the child's environment, so the host writes its event log to that file.
			start.EnvironmentVariables["PBHOST_LOG"] = log;
		}
		using (Process process = Process.Start(start))
		{
			// Output is read to the end before waiting, because a child that fills the pipe would
			// block if WaitForExit came first.
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return (output, process.ExitCode);
		}
	}
}

internal static unsafe class PbHostApi
{
	[DllImport("pbhost")]
	internal static extern IntPtr GetDlgItem(IntPtr dialog, int id);

	[DllImport("pbhost")]
	internal static extern int SetDlgItemTextA(IntPtr dialog, int id, string text);

	[DllImport("pbhost")]
	internal static extern uint GetDlgItemTextA(IntPtr dialog, int id, byte[] buffer, int size);

	[DllImport("pbhost")]
	internal static extern CArchive* PBOpenArchive(string path, int load);

	[DllImport("pbhost")]
	internal static extern void PBCloseArchive(CArchive* archive);

	[DllImport("pbhost")]
	internal static extern IntPtr PBGetEventLog();

	internal static string EventLog => Marshal.PtrToStringAnsi(PBGetEventLog());

	internal static string DlgItemText(IntPtr dialog, int id)
	{
		byte[] buffer = new byte[256];
		// The returned length bounds the decode, so unused zero bytes in the buffer are left out.
		uint length = GetDlgItemTextA(dialog, id, buffer, buffer.Length);
		return System.Text.Encoding.ASCII.GetString(buffer, 0, (int)length);
	}
}
