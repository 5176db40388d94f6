/*
 * Connects the plug-in's native MFC objects to managed code. Resolver loads the plug-in's own
 * assemblies from beside this one. Module1 builds native objects by writing raw byte offsets,
 * keeps a doubly linked list of calcium scoring windows, and runs delegates that are posted with
 * the control message. Each message map is built in native memory on first request and then cached
 * in a static pointer. The view constructor pins the control's helper in its site through a
 * GCHandle, and vw releases the control, the handle and the site before it runs the view's base
 * destructor.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualC.MFC;
using ResolutionMD.AVT.CalciumScoring;

[assembly: InternalsVisibleTo("CalciumScoring.Tests")]

// Finds the plug-in's own assemblies (ResolutionMD.AVT.CalciumScoring) in the plug-in's folder.
internal class Resolver
{
	internal static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
	{
		string path = Path.Combine(Path.GetDirectoryName(typeof(Resolver).Assembly.Location), new AssemblyName(args.Name).Name + ".dll");
		return File.Exists(path) ? Assembly.LoadFrom(path) : null;
	}
}

// The plug-in's classes: constructors, message maps, window helpers and lists.
internal partial class Module1
{
	/// <summary>
	/// Allocated once in unmanaged memory, so native callers get a stable ANSI pointer.
	/// </summary>
	internal unsafe static readonly sbyte* pluginID = (sbyte*)Marshal.StringToHGlobalAnsi("CalciumScoringPlugin");

	/// <summary>
	/// Null until its getter first runs.
	/// </summary>
	private unsafe static AFX_MSGMAP* backgroundMap;

	private unsafe static AFX_MSGMAP* messageMap;

	private unsafe static AFX_MSGMAP* textEditorDlgMap;

	private unsafe static AFX_MSGMAP* configureMap;

	private unsafe static AFX_MSGMAP* progressDialogMap;

	private unsafe static AFX_MSGMAP* pluginAppMap;

	internal unsafe static CPbPluginApp* PluginAppConstruct(CPbPluginApp* o)
	{
		// The CWinApp base is constructed before the list fields are cleared. The loop zeroes +172
		// to +200, which are the ap list's head (168 + 4), count (168 + 12), free list (+184),
		// plex blocks (+188) and tail (168 + 28).
		WinAppConstruct((CWinApp*)o, null);
		// The list of calcium scoring windows (ap at +168) starts empty.
		for (int offset = 172; offset < 204; offset += 4)
		{
			*(int*)((byte*)o + offset) = 0;
		}
		return o;
	}

	internal unsafe static void PluginAppRelease(CPbPluginApp* o)
	{
		// The list is emptied while the application's memory is still intact, before the base
		// destructor runs.
		BackgroundListRemoveAll((ap*)((byte*)o + 168));
		WinAppDestruct((CWinApp*)o);
	}

	internal unsafe static CBackground* qk(CBackground* o)
	{
		// The steps run in this order: frame base, cleared fields at +232, +252 and +256,
		// description string, defaults, and last the view, which is stored at +272 where sk and
		// the host read it back.
		FrameWndConstruct((CFrameWnd*)o);
		*(int*)((byte*)o + 232) = 0;
		*(int*)((byte*)o + 252) = 0;
		*(int*)((byte*)o + 256) = 0;
		StringConstruct((ah*)((byte*)o + 344));
		BackgroundInitializeDefaults(o);
		*(CCalciumScoringView**)((byte*)o + 272) = (CCalciumScoringView*)CalciumScoringViewCreateObject();
		return o;
	}

	internal unsafe static CCalciumScoringView* vx(CCalciumScoringView* o)
	{
		ViewConstruct((CView*)o);
		// The site is 244 bytes, the size of CWinFormsControlSite. The helper that keeps the new
		// control is held alive by a GCHandle stored as an int at site + 240, which vw frees.
		CWinFormsControlSite* site = (CWinFormsControlSite*)@new(244u);
		CWinFormsEventsHelper helper = new CWinFormsEventsHelper();
		helper.m_pControl = new CalciumScoringPlugin();
		*(int*)((byte*)site + 240) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(helper));
		*(CWinFormsControlSite**)((byte*)o + 172) = site;
		return o;
	}

	internal unsafe static void vw(CWinFormsView* o)
	{
		CWinFormsControlSite* site = *(CWinFormsControlSite**)((byte*)o + 172);
		// A null site means nothing is left to release. Clearing the pointer after the delete
		// makes a second call skip this block.
		if (site != null)
		{
			Control control = ControlSiteGetControl(site);
			GCHandleRelease((an*)((byte*)site + 240));
			control.Dispose();
			delete(site);
			*(CWinFormsControlSite**)((byte*)o + 172) = null;
		}
		ViewDestruct((CView*)o);
	}

	internal unsafe static CMessage* wm(CMessage* o)
	{
		WndConstruct((CWnd*)o);
		return o;
	}

	internal unsafe static void sd(CBackground* o)
	{
		BackgroundEnsureFocus(o);
		// Focus comes first, then the mouse is captured on m_hWnd (+32). After that the
		// button-down (+252) and activate-on-release (+256) flags are set.
		SetCapture(*(HWND__**)((byte*)o + 32));
		*(int*)((byte*)o + 252) = 1;
		*(int*)((byte*)o + 256) = 1;
	}

	internal unsafe static void rw(CBackground* o)
	{
		PBActivateInGrid(*(HWND__**)((byte*)o + 32));
	}

	internal unsafe static int qs(CBackground* o, int nCmdShow)
	{
		return WndShowWindow((CWnd*)o, nCmdShow);
	}

	internal unsafe static void sk(CBackground* o)
	{
		// Gives the control a zero window handle.
		GetCalciumScoringPlugin(*(CCalciumScoringView**)((byte*)o + 272)).SetHwnd(IntPtr.Zero);
	}

	internal unsafe static void th(CBackground* o)
	{
		// A null rectangle with erase set to 1 invalidates the whole client area.
		InvalidateRect(*(HWND__**)((byte*)o + 32), null, 1);
	}

	internal unsafe static ap.CNode* vi(ap* o, CBackground* searchValue, ap.CNode* startAfter)
	{
		// When startAfter is null the search starts at the head (+4); otherwise it starts at that
		// node's next (+0). Elements at node + 8 are compared with searchValue, and the first
		// match is returned, or null.
		ap.CNode* node = (startAfter == null) ? *(ap.CNode**)((byte*)o + 4) : *(ap.CNode**)startAfter;
		for (; node != null; node = *(ap.CNode**)node)
		{
			if (CompareBackgroundElements((CBackground**)((byte*)node + 8), &searchValue) != 0)
			{
				return node;
			}
		}
		return null;
	}

	// Nodes come from the free list, else one by one from new: the list's plex blocks stay unused.
	internal unsafe static ap.CNode* vg(ap* o, CBackground* newElement)
	{
		// A node is reused from the free list (+16) by popping it through its next pointer.
		ap.CNode* node = *(ap.CNode**)((byte*)o + 16);
		if (node != null)
		{
			*(ap.CNode**)((byte*)o + 16) = *(ap.CNode**)node;
		}
		else
		{
			node = (ap.CNode*)@new(24u);
		}
		// The tail is trusted only when a head exists. For an empty list the new node becomes both
		// head and tail, and the count goes from 0 to 1.
		ap.CNode* tail = (*(ap.CNode**)((byte*)o + 4) == null) ? null : *(ap.CNode**)((byte*)o + 28);
		*(ap.CNode**)node = null;
		*(CBackground**)((byte*)node + 8) = newElement;
		*(ap.CNode**)((byte*)node + 16) = tail;
		if (tail != null)
		{
			*(ap.CNode**)tail = node;
		}
		else
		{
			*(ap.CNode**)((byte*)o + 4) = node;
		}
		*(ap.CNode**)((byte*)o + 28) = node;
		*(int*)((byte*)o + 12) = *(int*)((byte*)o + 12) + 1;
		return node;
	}

	internal unsafe static void tn(al* o)
	{
		StringListRemoveAll(o);
	}

	internal unsafe static void ___CxxCallUnwindDelDtor(delegate*<void*, void> fn, void* p)
	{
		fn(p);
	}

	// wParam is the GCHandle of a delegate posted to the window.
	internal unsafe static int CallControlHandle(CWnd* wnd, uint wParam, int lParam)
	{
		// Zero carries no delegate, so the call reports 0.
		if (wParam == 0u)
		{
			return 0;
		}
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(wParam));
		((Delegate)handle.Target).DynamicInvoke();
		// Freeing the handle after the call means each posted delegate runs once.
		handle.Free();
		return 1;
	}

	internal unsafe static AFX_MSGMAP_ENTRY MapEntry(uint message, uint code, uint id, uint lastId, AfxSig sig, void* pfn)
	{
		return new AFX_MSGMAP_ENTRY { nMessage = message, nCode = code, nID = id, nLastID = lastId, nSig = (nuint)sig, pfn = pfn };
	}

	internal unsafe static AFX_MSGMAP_ENTRY CommandEntry(uint id, delegate*<CBackground*, void> handler)
	{
		// The code is 0 and the id range is the single id, so only a plain command with that id
		// matches. The vv signature passes the window alone.
		return MapEntry(WinUser.WM_COMMAND, 0u, id, id, AfxSig.AfxSig_vv, handler);
	}

	// Built once in native memory; the entries end with a zero entry, and MFC's own maps are not rebuilt.
	internal unsafe static AFX_MSGMAP* BuildMessageMap(params AFX_MSGMAP_ENTRY[] entries)
	{
		// One slot more than the entries: the background map's 22 entries take 23 slots. The last
		// slot is zeroed, so nSig 0 (AfxSig_end) stops dispatch.
		AFX_MSGMAP_ENTRY* lpEntries = (AFX_MSGMAP_ENTRY*)@new((uint)((entries.Length + 1) * sizeof(AFX_MSGMAP_ENTRY)));
		for (int i = 0; i < entries.Length; i++)
		{
			lpEntries[i] = entries[i];
		}
		lpEntries[entries.Length] = default(AFX_MSGMAP_ENTRY);
		AFX_MSGMAP* map = (AFX_MSGMAP*)@new((uint)sizeof(AFX_MSGMAP));
		// A null base map ends the chain, so lookup sees only these entries.
		map->pfnGetBaseMap = null;
		map->lpEntries = lpEntries;
		return map;
	}

	internal unsafe static AFX_MSGMAP* qj()
	{
		if (backgroundMap == null)
		{
			// The tooltip entry covers ids 0 to 0xFFFF, so any control's TTN_NEEDTEXTA reaches
			// BackgroundOnToolTipText.
			backgroundMap = BuildMessageMap(
				MapEntry(WinUser.WM_DESTROY, 0u, 0u, 0u, AfxSig.AfxSig_vv, (delegate*<CBackground*, void>)(&BackgroundOnDestroy)),
				MapEntry(WinUser.WM_CLOSE, 0u, 0u, 0u, AfxSig.AfxSig_vv, (delegate*<CBackground*, void>)(&BackgroundOnClose)),
				MapEntry(WinUser.WM_SIZE, 0u, 0u, 0u, AfxSig.AfxSig_vwii, (delegate*<CBackground*, uint, int, int, void>)(&BackgroundOnSize)),
				MapEntry(WinUser.WM_LBUTTONDOWN, 0u, 0u, 0u, AfxSig.AfxSig_vwp, (delegate*<CBackground*, uint, CPoint, void>)(&BackgroundOnLButtonDown)),
				MapEntry(WinUser.WM_LBUTTONUP, 0u, 0u, 0u, AfxSig.AfxSig_vwp, (delegate*<CBackground*, uint, CPoint, void>)(&BackgroundOnLButtonUp)),
				MapEntry(WinUser.WM_MOUSEMOVE, 0u, 0u, 0u, AfxSig.AfxSig_vwp, (delegate*<CBackground*, uint, CPoint, void>)(&BackgroundOnMouseMove)),
				MapEntry(WinUser.WM_KEYDOWN, 0u, 0u, 0u, AfxSig.AfxSig_vwww, (delegate*<CBackground*, uint, uint, uint, void>)(&BackgroundOnKeyDown)),
				MapEntry(WinUser.WM_KEYUP, 0u, 0u, 0u, AfxSig.AfxSig_vwww, (delegate*<CBackground*, uint, uint, uint, void>)(&BackgroundOnKeyUp)),
				MapEntry(WinUser.WM_SETCURSOR, 0u, 0u, 0u, AfxSig.AfxSig_bWww, (delegate*<CBackground*, CWnd*, uint, uint, int>)(&BackgroundOnSetCursor)),
				MapEntry(WinUser.WM_NOTIFY, WinUser.TTN_NEEDTEXTA, 0u, 0xFFFFu, AfxSig.AfxSigNotify_EX, (delegate*<CBackground*, uint, tagNMHDR*, int*, int>)(&BackgroundOnToolTipText)),
				MapEntry(Resource.WM_CONTROL_MESSAGE, 0u, 0u, 0u, AfxSig.AfxSig_lwl, (delegate*<CBackground*, uint, int, int>)(&BackgroundOnControlMessage)),
				CommandEntry(Resource.ID_LUNG_WINDOW, &BackgroundSetLungWindow),
				CommandEntry(Resource.ID_MEDIASTINUM_WINDOW, &BackgroundSetMediastinumWindow),
				CommandEntry(Resource.ID_CALCIUM_HIGHLIGHTING, &BackgroundToggleCalciumHighlighting),
				CommandEntry(Resource.ID_RESET_DESCRIPTION, &BackgroundResetDescription),
				CommandEntry(Resource.ID_IMAGE_DETAILS, &BackgroundConfigureImageDetails),
				CommandEntry(Resource.ID_COMMAND1, &BackgroundOnCommand1),
				CommandEntry(Resource.ID_COMMAND2, &BackgroundOnCommand2),
				CommandEntry(Resource.ID_COMMAND3, &BackgroundOnCommand3),
				CommandEntry(Resource.ID_COMMAND4, &BackgroundOnCommand4),
				CommandEntry(Resource.ID_COMMAND5, &BackgroundOnCommand5),
				CommandEntry(Resource.ID_COMMAND6, &BackgroundOnCommand6));
		}
		return backgroundMap;
	}

	internal unsafe static AFX_MSGMAP* wq()
	{
		if (messageMap == null)
		{
			// This window handles only the control message.
			messageMap = BuildMessageMap(MapEntry(Resource.WM_CONTROL_MESSAGE, 0u, 0u, 0u, AfxSig.AfxSig_lwl, (delegate*<CMessage*, uint, int, int>)(&MessageOnControlMessage)));
		}
		return messageMap;
	}

	// A map with no entries of its own, only the end.
	internal unsafe static AFX_MSGMAP* EndOnlyMap(ref AFX_MSGMAP* map)
	{
		if (map == null)
		{
			// With no entries, the map holds just the end entry, so no message is handled through
			// it.
			map = BuildMessageMap();
		}
		return map;
	}

	internal unsafe static AFX_MSGMAP* sx()
	{
		return EndOnlyMap(ref textEditorDlgMap);
	}

	internal unsafe static AFX_MSGMAP* tw()
	{
		return EndOnlyMap(ref configureMap);
	}

	internal unsafe static AFX_MSGMAP* ug()
	{
		return EndOnlyMap(ref progressDialogMap);
	}

	internal unsafe static AFX_MSGMAP* us()
	{
		return EndOnlyMap(ref pluginAppMap);
	}
}
