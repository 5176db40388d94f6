// Stand-in for the MFC, ATL, C++ standard library and Win32 headers that src/Module1.cs names.
// Native classes are opaque, sized structs seen only through pointers (the plug-in reads and writes them
// by raw byte offsets); the few that the message dispatch reads have their fields. The native side of
// these types lives in stubs/pbhost (libpbhost.so). Compiled into the plug-in and into the host example.
using System;
using System.Runtime.InteropServices;

namespace ATL
{
	internal struct IAtlStringMgr { }
}

// The plug-in's std::string is its own type `ak` (src/NativeClasses.cs); the namespace is only imported.
namespace std
{
}

namespace Microsoft.VisualC.MFC
{
	// Keeps the Windows Forms control that a CWinFormsControlSite hosts.
	internal class CWinFormsEventsHelper
	{
		public System.Windows.Forms.Control m_pControl;
	}
}

internal struct HWND__ { }
internal struct HMENU__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HBRUSH__ { }
internal struct HDC__ { }
internal struct HRGN__ { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _EXCEPTION_POINTERS { }

internal struct tagRECT { public int left, top, right, bottom; }
internal struct tagPOINT { public int x, y; }
internal struct CPoint { public int x, y; }
internal struct tagMSG { }
internal unsafe struct tagNMHDR { public HWND__* hwndFrom; public ulong idFrom; public uint code; }

// Every window: m_hWnd at +32 (8 bytes).
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CCmdTarget { }
[StructLayout(LayoutKind.Sequential, Size = 232)] internal struct CFrameWnd { }
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct CView { }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct CWinFormsView { }
[StructLayout(LayoutKind.Sequential, Size = 244)] internal struct CWinFormsControlSite { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CProgressCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CStatic { }
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct CColorDialog { }
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct CWinThread { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CMenu { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CGdiObject { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CCreateContext { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct COccManager { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct AFX_MAINTAIN_STATE2 { }
// Chain of list blocks: the next block at +0.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPlex { }
// The current CWinApp* at +4 (8 bytes).
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct AFX_MODULE_STATE { }
// The archive's file at +0, its mode at +24 (1 = load).
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CArchive { }

internal unsafe struct CDataExchange
{
	public int m_bSaveAndValidate;
	public CWnd* m_pDlgWnd;
}

internal unsafe struct CRuntimeClass
{
	public sbyte* m_lpszClassName;
	public int m_nObjectSize;
}

// The handler signatures a message map entry can name.
internal enum AfxSig : uint
{
	AfxSig_end = 0,
	AfxSig_vv,      // void (void)
	AfxSig_vwii,    // void (UINT, int, int)
	AfxSig_vwp,     // void (UINT, CPoint)
	AfxSig_vwww,    // void (UINT, UINT, UINT)
	AfxSig_bWww,    // BOOL (CWnd*, UINT, UINT)
	AfxSig_lwl,     // LRESULT (WPARAM, LPARAM)
	AfxSigNotify_EX // BOOL (UINT, NMHDR*, LRESULT*)
}

internal unsafe struct AFX_MSGMAP_ENTRY
{
	public uint nMessage;
	public uint nCode;
	public uint nID;
	public uint nLastID;
	public nuint nSig;
	public void* pfn;
}

// pfnGetBaseMap is an AFX_MSGMAP* (*)(): Mono 6.8 cannot lay out a struct with a function pointer field.
internal unsafe struct AFX_MSGMAP
{
	public void* pfnGetBaseMap;
	public AFX_MSGMAP_ENTRY* lpEntries;
}

internal static class WinUser
{
	public const uint WM_DESTROY = 0x0002;
	public const uint WM_SIZE = 0x0005;
	public const uint WM_CLOSE = 0x0010;
	public const uint WM_SETCURSOR = 0x0020;
	public const uint WM_NOTIFY = 0x004E;
	public const uint WM_KEYDOWN = 0x0100;
	public const uint WM_KEYUP = 0x0101;
	public const uint WM_COMMAND = 0x0111;
	public const uint WM_MOUSEMOVE = 0x0200;
	public const uint WM_LBUTTONDOWN = 0x0201;
	public const uint WM_LBUTTONUP = 0x0202;
	public const uint WM_APP = 0x8000;
	public const uint TTN_NEEDTEXTA = unchecked((uint)-520);
}
