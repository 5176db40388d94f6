// The start: a short host example that does the viewer's part and no more. It loads the calcium scoring
// plug-in from its own folder by path, looks the plug-in's functions up by name, opens a view session,
// creates the calcium scoring window, hands its view a small volume, then sends each command given on the
// command line to the window through the window's message map, as MFC dispatches a window message,
// printing what the control and the window show after each. When a command leaves the window destroyed by
// the viewer, it does what destroying a window does in MFC: WM_DESTROY through the window's message map, then
// the release of the frame's view. Last it shows the control, unless released, in a form for a moment and ends.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ResolutionMD.AVT;
using ResolutionMD.AVT.CalciumScoring;

[StructLayout(LayoutKind.Sequential)]
public struct PBWindowInfo
{
	public IntPtr Object;
	public int Visible, Enabled, Destroyed, Focusings, Repaints, Defaults, SetCursors, Activations, Width, Height;
}

// The viewer's side of libpbhost.so (stubs/pbhost).
public static class Viewer
{
	[DllImport("pbhost")]
	public static extern void PBSetCollaborationControl(int on);

	[DllImport("pbhost")]
	public static extern int PBGetWindowInfo(IntPtr hwnd, out PBWindowInfo info);

	[DllImport("pbhost")]
	public static extern IntPtr GetFocus();

	[DllImport("pbhost")]
	public static extern IntPtr GetCapture();

	[DllImport("pbhost")]
	internal static extern unsafe CWnd* WndFromHandle(IntPtr hwnd);
}

public unsafe class PluginHost
{
	private readonly Type module;

	public PluginHost(string path)
	{
		module = Assembly.LoadFrom(path).GetType("Module1", true);
	}

	// A plug-in function, by name.
	public void* Function(string name)
	{
		return (void*)module.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).MethodHandle.GetFunctionPointer();
	}

	public string UniqueId => new string(((delegate*<sbyte*>)Function("PBPluginGetUniquePluginID"))());

	public int NewViewSession() => ((delegate*<void*, int>)Function("PBPluginNewViewSession"))(null);

	public int CloseViewSession() => ((delegate*<void*, int>)Function("PBPluginCloseViewSession"))(null);

	// Creates the calcium scoring window, registers it with the application, attaches the plug-in window
	// and hands the view the volume; returns the window (a CBackground*).
	public IntPtr OpenWindow(ImageSeries3D volume)
	{
		void* window = ((delegate*<void*>)Function("BackgroundCreateObject"))();
		void* app = ((delegate*<void*>)Function("AfxGetApp"))();
		((delegate*<void*, void*, void>)Function("PluginAppRegisterBackground"))(app, window);
		((delegate*<void*, void>)Function("BackgroundAttachPluginWindow"))(window);
		((delegate*<void*, ImageSeries3D, bool>)Function("CalciumScoringViewSetData"))(View(window), volume);
		return (IntPtr)window;
	}

	private static void* View(void* window) => *(void**)((byte*)window + 272);

	public static IntPtr Hwnd(IntPtr window) => *(IntPtr*)((byte*)window + 32);

	public CalciumScoringPlugin Control(IntPtr window) => ((delegate*<void*, CalciumScoringPlugin>)Function("GetCalciumScoringPlugin"))(View((void*)window));

	// Sends a message to the calcium scoring window through its message map; false when no entry handles it.
	public bool Send(IntPtr window, uint message, ulong wParam, long lParam)
	{
		void* map = ((delegate*<void*, void*>)Function("BackgroundGetMessageMap"))((void*)window);
		return Dispatch((void*)window, map, message, wParam, lParam, out _);
	}

	private static int LoWord(long value) => (int)(value & 0xFFFF);

	private static int HiWord(long value) => (int)((value >> 16) & 0xFFFF);

	// MFC's CWnd::OnWndMsg: finds the message's entry in the map (then in the base maps) and calls its
	// handler with the message's parameters unpacked as the entry's signature says; false when none handles it.
	public static bool Dispatch(void* wnd, void* messageMap, uint message, ulong wParam, long lParam, out long result)
	{
		result = 0;
		uint code = 0, id = 0;
		// MFC's CWnd::OnCommand returns FALSE for command id 0 from a menu or accelerator; this
		// dispatch still looks that id up.
		if (message == WinUser.WM_COMMAND)
		{
			// A menu or an accelerator (no control window) sends a plain command, code 0 (CN_COMMAND).
			code = (lParam == 0) ? 0u : (uint)HiWord((long)wParam);
			id = (uint)LoWord((long)wParam);
		}
		else if (message == WinUser.WM_NOTIFY)
		{
			code = ((tagNMHDR*)lParam)->code;
			id = (uint)((tagNMHDR*)lParam)->idFrom;
		}
		// Only this window's maps are searched. An MFC frame window first offers a command to its
		// active view and passes unhandled ones on to the application.
		for (AFX_MSGMAP* map = (AFX_MSGMAP*)messageMap; map != null; map = (map->pfnGetBaseMap == null) ? null : ((delegate*<AFX_MSGMAP*>)map->pfnGetBaseMap)())
		{
			for (AFX_MSGMAP_ENTRY* entry = map->lpEntries; entry->nSig != 0; entry++)
			{
				if (entry->nMessage != message || entry->nCode != code || id < entry->nID || id > entry->nLastID)
				{
					continue;
				}
				switch ((AfxSig)entry->nSig)
				{
					case AfxSig.AfxSig_vv:
						((delegate*<void*, void>)entry->pfn)(wnd);
						return true;
					case AfxSig.AfxSig_vwii:
						((delegate*<void*, uint, int, int, void>)entry->pfn)(wnd, (uint)wParam, LoWord(lParam), HiWord(lParam));
						return true;
					case AfxSig.AfxSig_vwp:
						CPoint point = new CPoint { x = (short)LoWord(lParam), y = (short)HiWord(lParam) };
						((delegate*<void*, uint, CPoint, void>)entry->pfn)(wnd, (uint)wParam, point);
						return true;
					case AfxSig.AfxSig_vwww:
						((delegate*<void*, uint, uint, uint, void>)entry->pfn)(wnd, (uint)wParam, (uint)LoWord(lParam), (uint)HiWord(lParam));
						return true;
					case AfxSig.AfxSig_bWww:
						result = ((delegate*<void*, CWnd*, uint, uint, int>)entry->pfn)(wnd, Viewer.WndFromHandle((IntPtr)(long)wParam), (uint)LoWord(lParam), (uint)HiWord(lParam));
						return true;
					case AfxSig.AfxSig_lwl:
						result = ((delegate*<void*, uint, int, int>)entry->pfn)(wnd, (uint)wParam, (int)lParam);
						return true;
					case AfxSig.AfxSigNotify_EX:
						int notifyResult = 0;
						if (((delegate*<void*, uint, tagNMHDR*, int*, int>)entry->pfn)(wnd, id, (tagNMHDR*)lParam, &notifyResult) != 0)
						{
							result = notifyResult;
							return true;
						}
						break;
				}
			}
		}
		return false;
	}

	// What destroying the window brings about in MFC: WM_DESTROY through its map, then its view is released.
	public void Destroy(IntPtr window)
	{
		// In MFC, WM_NCDESTROY then follows and a frame window deletes itself; here only the view
		// is released, and the frame object remains.
		Send(window, WinUser.WM_DESTROY, 0u, 0);
		((delegate*<void*, void>)Function("CalciumScoringViewRelease"))(View((void*)window));
	}

	private static long Point(int x, int y) => (long)(x & 0xFFFF) | ((long)(y & 0xFFFF) << 16);

	// Runs one command line command (its arguments follow it); false for an unknown one.
	public bool Command(IntPtr window, string[] words, ref int i)
	{
		switch (words[i])
		{
			case "lung":
				return Send(window, WinUser.WM_COMMAND, Resource.ID_LUNG_WINDOW, 0);
			case "mediastinum":
				return Send(window, WinUser.WM_COMMAND, Resource.ID_MEDIASTINUM_WINDOW, 0);
			case "highlight":
				return Send(window, WinUser.WM_COMMAND, Resource.ID_CALCIUM_HIGHLIGHTING, 0);
			case "reset":
				return Send(window, WinUser.WM_COMMAND, Resource.ID_RESET_DESCRIPTION, 0);
			case "details":
				return Send(window, WinUser.WM_COMMAND, Resource.ID_IMAGE_DETAILS, 0);
			case "click":
				Send(window, WinUser.WM_LBUTTONDOWN, 1u, Point(10, 10));
				return Send(window, WinUser.WM_LBUTTONUP, 0u, Point(10, 10));
			case "key":
				Send(window, WinUser.WM_KEYDOWN, 0x20u, 1);
				return Send(window, WinUser.WM_KEYUP, 0x20u, 0xC0000001L);
			case "collaborate":
				Viewer.PBSetCollaborationControl(1);
				return true;
			case "size":
				int width, height;
				if (i + 2 >= words.Length || !int.TryParse(words[i + 1], out width) || !int.TryParse(words[i + 2], out height))
				{
					return false;
				}
				i += 2;
				return Send(window, WinUser.WM_SIZE, 0u, Point(width, height));
			case "close":
				return Send(window, WinUser.WM_CLOSE, 0u, 0);
		}
		return false;
	}

	private static string YesNo(bool value) => value ? "yes" : "no";

	// The control is the one the window was opened with: a released view no longer holds it.
	public static void Print(IntPtr window, CalciumScoringPlugin control)
	{
		IntPtr hwnd = Hwnd(window);
		PBWindowInfo info;
		Viewer.PBGetWindowInfo(hwnd, out info);
		Console.WriteLine("  control: " + string.Join("; ", control.Summary.Split('\n'), 1, 6) + (control.IsDisposed ? " (released)" : ""));
		Console.WriteLine("  window " + hwnd + ": visible " + YesNo(info.Visible != 0) + ", focus " + YesNo(Viewer.GetFocus() == hwnd)
			+ ", capture " + YesNo(Viewer.GetCapture() == hwnd) + ", repaints " + info.Repaints + ", default handling " + info.Defaults
			+ ", size " + info.Width + "x" + info.Height + ", grid activations " + info.Activations + ", destroyed " + YesNo(info.Destroyed != 0));
	}
}

public static class Program
{
	// A 16 x 16 x 8 volume of air with a small calcified spot.
	public static ImageSeries3D Volume()
	{
		short[] voxels = new short[16 * 16 * 8];
		for (int i = 0; i < voxels.Length; i++)
		{
			int x = i % 16, y = i / 16 % 16, z = i / 256;
			voxels[i] = (short)((x >= 6 && x < 9 && y >= 6 && y < 9 && z >= 3 && z < 5) ? 600 : -1000);
		}
		return new ImageSeries3D(16, 16, 8, voxels);
	}

	private static void Show(Control control)
	{
		using (Form form = new Form())
		using (Timer timer = new Timer())
		{
			form.Text = "PbHost: calcium scoring";
			form.ClientSize = new Size(520, 200);
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			timer.Interval = 1500;
			timer.Tick += (sender, e) => form.Close();
			timer.Start();
			// Modal, so closing does not dispose the form and its controls: the plug-in's control is taken back first.
			form.ShowDialog();
			form.Controls.Remove(control);
		}
	}

	public static int Main(string[] args)
	{
		PluginHost host;
		try
		{
			host = new PluginHost(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalciumScoring.dll"));
			Console.WriteLine("plug-in id: " + host.UniqueId);
		}
		catch (Exception e)
		{
			Console.WriteLine("the plug-in failed to load:");
			for (; e != null; e = e.InnerException)
			{
				Console.WriteLine("  " + e.GetType().FullName + ": " + e.Message.TrimEnd());
			}
			return 1;
		}
		host.NewViewSession();
		IntPtr window = host.OpenWindow(Volume());
		CalciumScoringPlugin control = host.Control(window);
		Console.WriteLine("calcium scoring window opened");
		PluginHost.Print(window, control);
		for (int i = 0; i < args.Length; i++)
		{
			if (control.IsDisposed)
			{
				Console.WriteLine("the window is destroyed: " + string.Join(" ", args, i, args.Length - i) + " (not sent)");
				break;
			}
			int first = i;
			if (host.Command(window, args, ref i))
			{
				PBWindowInfo info;
				if (Viewer.PBGetWindowInfo(PluginHost.Hwnd(window), out info) != 0 && info.Destroyed != 0)
				{
					host.Destroy(window);
				}
				Console.WriteLine(string.Join(" ", args, first, i - first + 1) + ":");
				PluginHost.Print(window, control);
			}
			else
			{
				Console.WriteLine("unknown command: " + args[first] + " (skipped)");
			}
		}
		if (!control.IsDisposed)
		{
			Show(control);
		}
		host.CloseViewSession();
		return 0;
	}
}
