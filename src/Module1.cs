using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using ATL;
using std;
using Microsoft.VisualC;
using Microsoft.VisualC.MFC;
using ResolutionMD.AVT;
using ResolutionMD.AVT.CalciumScoring;

internal partial class Module1
{
	/// <summary>
	/// A fixed-address static keeps one address that native code can store and use, unlike an
	/// ordinary static value.
	/// </summary>
	[FixedAddressValueType]
	internal static int Uninitialized;

	[FixedAddressValueType]
	internal static b.Progress.State InitializedVtables;

	[FixedAddressValueType]
	internal static bool IsDefaultDomain;

	[FixedAddressValueType]
	internal static b.Progress.State InitializedNative;

	[FixedAddressValueType]
	internal static int Initialized;

	[FixedAddressValueType]
	internal static b.Progress.State InitializedPerProcess;

	[FixedAddressValueType]
	internal static b.Progress.State InitializedPerAppDomain;

	/// <summary>
	/// Capacity of the per-domain exit list in slots. It starts at 32.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static b.cw AtExitLock;

	/// <summary>
	/// Start of the per-domain exit list, stored encoded. Decode it before use.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// One past the last used slot, also stored encoded. Equal to the start when the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// ThisCall imports take the native object pointer as their first argument. Each one must match
	/// the exported native signature exactly, or the stack and registers will not line up.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* SimpleStringGetString(am* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SimpleStringEmpty(am* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* SimpleStringGetBuffer(am* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int SimpleStringGetLength(am* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* SimpleStringGetBuffer(am* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool SimpleStringIsEmpty(am* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringConstruct(ah* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringConstruct(ah* p0, ah* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringConstructFromString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringConstruct(ah* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void StringDestruct(ah* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringAssign(ah* p0, ah* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringAssign(ah* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringAssign(ah* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringAppend(ah* p0, am* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringTrim(ah* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void StdStringDestruct(ak* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe am* SimpleStringConstruct(am* p0, IAtlStringMgr* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SimpleStringDestruct(am* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int StringLength(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SimpleStringConcatenate(am* p0, sbyte* p1, int p2, sbyte* p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringConstruct(ah* p0, IAtlStringMgr* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe IAtlStringMgr* StringGetManager(ah* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int StringCompare(ah* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* @new(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBImageGetPBMin", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBImageGetPBMin(sbyte* p0, int* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBFree(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegCloseKey", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RegCloseKey(HKEY__* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint ArchiveReadCount(CArchive* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void ArchiveWriteCount(CArchive* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxQueryExceptionSize", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int __CxxQueryExceptionSize();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxDetectRethrow", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxDetectRethrow(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxThrowInvalidArgException", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void AfxThrowInvalidArgException();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int strncpy_s(sbyte* p0, uint p1, sbyte* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CWnd* WndFromHandle(HWND__* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndSetWindowPos(CWnd* p0, CWnd* p1, int p2, int p3, int p4, int p5, uint p6);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void WndGetClientRect(CWnd* p0, tagRECT* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndShowWindow(CWnd* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CWnd* WndSetFocus(CWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndMessageBox(CWnd* p0, sbyte* p1, sbyte* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndUpdateData(CWnd* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void WndOnDestroy(CWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndDefault(CWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxFindResourceHandle", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HINSTANCE__* AfxFindResourceHandle(sbyte* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetDicomStringArray", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* PBGetDicomStringArray(uint p0, ushort p1, ushort p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetGroupCount", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBGetGroupCount(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetGroup", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint PBGetGroup(sbyte* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetWindowRect", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_Text", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ah* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetStudyCount", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int PBGetStudyCount();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetActiveView", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int PBGetActiveView(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBCreateVolume", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe _PBVolume* PBCreateVolume(int p0, sbyte** p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "FillRect", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetSeriesUID", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* PBGetSeriesUID(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int MenuDestroyMenu(CMenu* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CMenu* MenuFromHandle(HMENU__* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int MenuAttach(CMenu* p0, HMENU__* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetCapture", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HWND__* SetCapture(HWND__* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GdiObjectAttach(CGdiObject* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GdiObjectDeleteObject(CGdiObject* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBNewFileRemoveDatasetTag", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void PBNewFileRemoveDatasetTag(uint p0, ushort p1, ushort p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetSubMenu", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HMENU__* GetSubMenu(HMENU__* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void SerializeString(CArchive* p0, ah* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBSendDataToCollaborationPeers", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBSendDataToCollaborationPeers(HWND__* p0, void* p1, int p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetDicomUint8Array", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe byte* PBGetDicomUint8Array(uint p0, ushort p1, ushort p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetFocus", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HWND__* GetFocus();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetStudyUID", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* PBGetStudyUID(int p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBImageGetOrientation", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBImageGetOrientation(sbyte* p0, double* p1, double* p2, double* p3, double* p4, double* p5, double* p6);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "ChildWindowFromPointEx", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HWND__* ChildWindowFromPointEx(HWND__* p0, tagPOINT p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "LoadMenuA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HMENU__* LoadMenuA(HINSTANCE__* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CColorDialog* ColorDialogConstruct(CColorDialog* p0, uint p1, uint p2, CWnd* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ColorDialogDoModal(CColorDialog* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBImageGetRows", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBImageGetRows(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBCanDeleteImage", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBCanDeleteImage(sbyte* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBNewFileNewSeriesUID", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBNewFileNewSeriesUID(uint p0, sbyte* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetModuleState", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strdup", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* _strdup(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBImageSOPInstanceUID", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* PBImageSOPInstanceUID(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetWindowLevel", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBGetWindowLevel(uint p0, ToolWindowlevel* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetDicomMetaInfo", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint PBGetDicomMetaInfo(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBCreateNewDicomFile", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint PBCreateNewDicomFile(sbyte* p0, sbyte* p1, void* p2, int p3, int p4, int p5, sbyte* p6);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetClientRect", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "delete", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void delete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CPlex* PlexCreate(CPlex** p0, uint p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PlexFreeDataChain(CPlex* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "SendMessageA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CDialog* DialogConstruct(CDialog* p0, uint p1, CWnd* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DialogCreate(CDialog* p0, sbyte* p1, CWnd* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DialogDoModal(CDialog* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DialogDestruct(CDialog* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBWriteProfileString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBWriteProfileString(sbyte* p0, int p1, sbyte* p2, sbyte* p3, sbyte* p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBImageGetColumns", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBImageGetColumns(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "PtInRect", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PtInRect(tagRECT* p0, tagPOINT p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxExceptionFilter", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBImageGetPBMax", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBImageGetPBMax(sbyte* p0, int* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void CrtFree(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegCreateKeyExA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RegCreateKeyExA(HKEY__* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBHasCollaborationControl", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int PBHasCollaborationControl();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBNewFileSetDatasetFloat64", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBNewFileSetDatasetFloat64(uint p0, ushort p1, ushort p2, double* p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBImageGetType", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBImageGetType(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBNewFileSetDatasetString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBNewFileSetDatasetString(uint p0, ushort p1, ushort p2, sbyte* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "InvalidateRect", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int InvalidateRect(HWND__* p0, tagRECT* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBReleaseVolume", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBReleaseVolume(_PBVolume* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetView", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern uint PBGetView(uint p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetViewCount", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int PBGetViewCount(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetProfileString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* PBGetProfileString(sbyte* p0, int p1, sbyte* p2, sbyte* p3, sbyte* p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetDicomDataSet", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint PBGetDicomDataSet(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "RegQueryValueExA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxMessageBox", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int AfxMessageBox(sbyte* p0, uint p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxDeactivateActCtx", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int AfxDeactivateActCtx(uint p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "RedrawWindow", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int RedrawWindow(HWND__* p0, tagRECT* p1, HRGN__* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CRuntimeClass* FrameWndGetThisClass();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CFrameWnd* FrameWndConstruct(CFrameWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CWnd* FrameWndCreateView(CFrameWnd* p0, CCreateContext* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void FrameWndSetActiveView(CFrameWnd* p0, CView* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void FrameWndDestruct(CFrameWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void FrameWndRecalcLayout(CFrameWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void FrameWndOnSize(CFrameWnd* p0, uint p1, int p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int FrameWndOnSetCursor(CFrameWnd* p0, CWnd* p1, uint p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetGroupOfImage", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint PBGetGroupOfImage(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "FormatMessageA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint FormatMessageA(uint p0, void* p1, uint p2, uint p3, sbyte* p4, uint p5, sbyte** p6);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBActivateInGrid", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBActivateInGrid(HWND__* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetCursorPos", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GetCursorPos(tagPOINT* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* strchr(sbyte* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBNewFileAddToViewer", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* PBNewFileAddToViewer(uint p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* strstr(sbyte* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetDicomFloat64", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PBGetDicomFloat64(uint p0, ushort p1, ushort p2, uint p3, double* p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBDicomToString", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* PBDicomToString(uint p0, ushort p1, ushort p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetStringManager", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe IAtlStringMgr* AfxGetStringManager();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBNewFileSetDatasetUint8", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBNewFileSetDatasetUint8(uint p0, ushort p1, ushort p2, byte* p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void free(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "ReleaseCapture", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int ReleaseCapture();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBDestroyPluginWindow", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBDestroyPluginWindow(HWND__* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int strncmp(sbyte* p0, sbyte* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetGroupImageID", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* PBGetGroupImageID(uint p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* AllocateBlock(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "EnableWindow", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int EnableWindow(HWND__* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void CmdTargetBeginWaitCursor(CCmdTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void CmdTargetEndWaitCursor(CCmdTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBNewFileSetDatasetUint16", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBNewFileSetDatasetUint16(uint p0, ushort p1, ushort p2, ushort* p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetImageID", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* PBGetImageID(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBDestroyNewFile", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void PBDestroyNewFile(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe double strtod(sbyte* p0, sbyte** p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetWindow", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HWND__* GetWindow(HWND__* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateSolidBrush", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HBRUSH__* CreateSolidBrush(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CWnd* WndConstruct(CWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void WndSetWindowText(CWnd* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void WndDestruct(CWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "SendNotifyMessageA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int SendNotifyMessageA(HWND__* p0, uint p1, uint p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void ProgressCtrlDestruct(CProgressCtrl* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void StaticDestruct(CStatic* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CRuntimeClass* DialogGetThisClass();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DialogOnInitDialog(CDialog* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "DDX_Control", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe uint ArchiveRead(CArchive* p0, void* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void ArchiveWrite(CArchive* p0, void* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBAddSubMenuFromHandle", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBAddSubMenuFromHandle(sbyte* p0, int p1, sbyte* p2, HMENU__* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AfxEnableControlContainer", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void AfxEnableControlContainer(COccManager* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxThrowArchiveException", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void AfxThrowArchiveException(int p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CWinApp* WinAppConstruct(CWinApp* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WinAppInitInstance(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void WinAppDestruct(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CView* ViewConstruct(CView* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void ViewDestruct(CView* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CRuntimeClass* WinFormsViewGetThisClass();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CRuntimeClass* WndGetThisClass();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBReleasePlace", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void PBReleasePlace(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBCreateWindowInActiveCell", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBCreateWindowInActiveCell(sbyte* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetImagePanelOfView", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern uint PBGetImagePanelOfView(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBCreateWindowInPlace", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void PBCreateWindowInPlace(sbyte* p0, uint p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PBGetPlaceOfImagePanel", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern uint PBGetPlaceOfImagePanel(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "PeekMessageA", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int PeekMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WinAppOnIdle(CWinApp* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringConstruct(ah* p0, sbyte* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe ah* StringAppend(ah* p0, sbyte p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* strpbrk(sbyte* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetThread", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CWinThread* AfxGetThread();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DialogEndDialog(CDialog* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxIsModuleDll", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int AfxIsModuleDll();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxGetInstanceHandleHelper", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_amsg_exit", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _amsg_exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern void __security_init_cookie();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.StdCall, EntryPoint = "Sleep", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void Sleep(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DebuggerStepThrough]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static void ThrowModuleLoadException(string p0, Exception p1)
	{
		throw new b.ModuleLoadException(p0, p1);
	}

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ThrowModuleLoadException(string p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void RunAtExitCallbacks();

	[SuppressUnmanagedCodeSecurity]
	[DebuggerStepThrough]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static void ThrowNestedModuleLoadException(Exception p0, Exception p1)
	{
		throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", p0, p1);
	}

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void RegisterModuleUninitializer(EventHandler p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _cexit();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void terminate();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _encode_pointer(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _decode_pointer(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("pbhost", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* _encoded_null();

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	internal unsafe static void ObjectSerialize(CObject* o, CArchive* ar)
	{
	}

	internal unsafe static void DeleteAllocation(void* p)
	{
		delete(p);
	}

	internal unsafe static void ObjectAssertValid(CObject* o)
	{
	}

	internal unsafe static void ObjectDump(CObject* o, CDumpContext* dc)
	{
	}

	internal unsafe static CWinApp* AfxGetApp()
	{
		return *(CWinApp**)((byte*)AfxGetModuleState() + 4);
	}

	internal unsafe static void WndDoDataExchange(CWnd* o, CDataExchange* pDX)
	{
	}

	internal unsafe static void WndDisable(CWnd* o)
	{
		EnableWindow(*(HWND__**)((byte*)o + 32), 0);
	}

	internal unsafe static void WndEnable(CWnd* o)
	{
		EnableWindow(*(HWND__**)((byte*)o + 32), 1);
	}

	internal unsafe static int DialogCreate(CDialog* o, uint nIDTemplate, CWnd* pParentWnd)
	{
		return DialogCreate(o, (sbyte*)(ushort)nIDTemplate, pParentWnd);
	}

	internal unsafe static CObject* BackgroundCreateObject()
	{
		CBackground* ptr = (CBackground*)@new(1472u);
		bool constructed = false;
		CBackground* result;
		try
		{
			result = (ptr != null) ? qk(ptr) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteAllocation), (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* BackgroundGetBaseClass()
	{
		return FrameWndGetThisClass();
	}

	internal unsafe static AFX_MSGMAP* BackgroundGetMessageMap(CBackground* o)
	{
		return qj();
	}

	internal static void AppendAssemblySearchPath()
	{
		AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Resolver.MyResolveEventHandler);
	}

	internal unsafe static void BackgroundInitializeDefaults(CBackground* o)
	{
		*(int*)((byte*)o + 352) = 0;
		*(int*)((byte*)o + 364) = 0;
		*(int*)((byte*)o + 360) = 128;
		*(int*)((byte*)o + 1400) = 256;
		*(int*)((byte*)o + 1396) = 0;
		*(int*)((byte*)o + 356) = 256;
		*(int*)((byte*)o + 1392) = 256;
	}

	internal unsafe static void BackgroundAttachPluginWindow(CBackground* o)
	{
		int hwnd = (o == null) ? 0 : *(int*)((byte*)o + 32);
		IntPtr handle = (IntPtr)hwnd;
		GetCalciumScoringPlugin(*(CCalciumScoringView**)((byte*)o + 272)).SetHwnd(handle);
	}

	internal unsafe static void PBStringRelease(CPBString* o)
	{
		PBFree(*(void**)o);
	}

	internal unsafe static void StatePropertyRelease(CStateProperty* o)
	{
		tn((al*)o);
	}

	internal unsafe static void BackgroundOnDestroy(CBackground* o)
	{
		sk(o);
		WndOnDestroy((CWnd*)o);
	}

	internal unsafe static void BackgroundSetImageNumber(CBackground* o, int nImageNum)
	{
		*(int*)((byte*)o + 232) = nImageNum;
	}

	internal unsafe static int BackgroundOnControlMessage(CBackground* o, uint wParam, int lParam)
	{
		return CallControlHandle((CWnd*)o, wParam, lParam);
	}

	internal unsafe static void BackgroundOnClose(CBackground* o)
	{
		if (PBHasCollaborationControl() != 0)
		{
			qs(o, 0);
			PBDestroyPluginWindow(*(HWND__**)((byte*)o + 32));
		}
	}

	internal unsafe static void BackgroundOnSize(CBackground* o, uint nType, int cx, int cy)
	{
		if (cx != 0 || cy != 0)
		{
			FrameWndOnSize((CFrameWnd*)o, nType, cx, cy);
		}
	}

	internal unsafe static void BackgroundOnLButtonDown(CBackground* o, uint nFlags, CPoint point)
	{
		sd(o);
	}

	internal unsafe static void BackgroundOnMouseMove(CBackground* o, uint nFlags, CPoint point)
	{
	}

	internal unsafe static void BackgroundOnKeyDown(CBackground* o, uint nChar, uint nRepCnt, uint nFlags)
	{
		if (PBHasCollaborationControl() != 0)
		{
			WndDefault((CWnd*)o);
		}
	}

	internal unsafe static void BackgroundOnKeyUp(CBackground* o, uint nChar, uint nRepCnt, uint nFlags)
	{
		if (PBHasCollaborationControl() != 0)
		{
			WndDefault((CWnd*)o);
		}
	}

	internal unsafe static void BackgroundOnLButtonUp(CBackground* o, uint nFlags, CPoint point)
	{
		ReleaseCapture();
		if (*(int*)((byte*)o + 256) != 0)
		{
			rw(o);
			*(int*)((byte*)o + 256) = 0;
		}
		*(int*)((byte*)o + 252) = 0;
		WndDefault((CWnd*)o);
	}

	internal unsafe static int BackgroundOnSetCursor(CBackground* o, CWnd* pWnd, uint nHitTest, uint message)
	{
		return FrameWndOnSetCursor((CFrameWnd*)o, pWnd, nHitTest, message);
	}

	internal unsafe static void BackgroundOnCommand1(CBackground* o)
	{
	}

	internal unsafe static void BackgroundOnCommand2(CBackground* o)
	{
	}

	internal unsafe static void BackgroundOnCommand3(CBackground* o)
	{
	}

	internal unsafe static void BackgroundOnCommand4(CBackground* o)
	{
	}

	internal unsafe static void BackgroundOnCommand5(CBackground* o)
	{
	}

	internal unsafe static void BackgroundOnCommand6(CBackground* o)
	{
	}

	internal unsafe static int BackgroundOnToolTipText(CBackground* o, uint nID, tagNMHDR* pNMHDR, int* pResult)
	{
		return 0;
	}

	internal unsafe static void BackgroundEnsureFocus(CBackground* o)
	{
		CWnd* ptr = WndFromHandle(GetFocus());
		if (ptr == null || *(int*)((byte*)ptr + 32) != *(int*)((byte*)o + 32))
		{
			WndSetFocus((CWnd*)o);
		}
	}

	internal unsafe static void ColorDialogRelease(CColorDialog* o)
	{
		DialogDestruct((CDialog*)o);
	}

	internal unsafe static void TextEditorDlgDoDataExchange(CTextEditorDlg* o, CDataExchange* pDX)
	{
		DDX_Text(pDX, 203, (ah*)((byte*)o + 116));
	}

	internal unsafe static AFX_MSGMAP* TextEditorDlgGetMessageMap(CTextEditorDlg* o)
	{
		return sx();
	}

	internal unsafe static void BackgroundResetDescription(CBackground* o)
	{
		CalciumScoringPlugin obj = GetCalciumScoringPlugin(*(CCalciumScoringView**)((byte*)o + 272));
		obj.ReportManager.ResetDescriptionText();
		SimpleStringEmpty((am*)((byte*)o + 344));
		th(o);
	}

	internal unsafe static void BackgroundSetMediastinumWindow(CBackground* o)
	{
		CalciumScoringPlugin calciumScoringPlugin = GetCalciumScoringPlugin(*(CCalciumScoringView**)((byte*)o + 272));
		calciumScoringPlugin.ViewController.WindowWidth = 400f;
		calciumScoringPlugin.ViewController.WindowCenter = 40f;
	}

	internal unsafe static void BackgroundSetLungWindow(CBackground* o)
	{
		CalciumScoringPlugin calciumScoringPlugin = GetCalciumScoringPlugin(*(CCalciumScoringView**)((byte*)o + 272));
		calciumScoringPlugin.ViewController.WindowWidth = 1500f;
		calciumScoringPlugin.ViewController.WindowCenter = -600f;
	}

	internal unsafe static void BackgroundToggleCalciumHighlighting(CBackground* o)
	{
		CalciumScoringPlugin calciumScoringPlugin = GetCalciumScoringPlugin(*(CCalciumScoringView**)((byte*)o + 272));
		bool enableCalciumHighlighting = !calciumScoringPlugin.ViewController.EnableCalciumHighlighting;
		calciumScoringPlugin.ViewController.EnableCalciumHighlighting = enableCalciumHighlighting;
	}

	internal unsafe static void BackgroundConfigureImageDetails(CBackground* o)
	{
		CalciumScoringPlugin calciumScoringPlugin = GetCalciumScoringPlugin(*(CCalciumScoringView**)((byte*)o + 272));
		calciumScoringPlugin.AnalysisControl.ConfigureImageDetails();
	}

	internal unsafe static void PBBufferRelease(ao* o)
	{
		PBFree(*(void**)o);
	}

	/// <summary>
	/// Each node's string at node offset 8 is destroyed before the block chain that holds the nodes
	/// is freed. The walk reads the next pointer from node offset 0, so it must finish before that
	/// memory goes away. Afterwards the count, the free list and the list ends are all zero, which
	/// leaves the list valid and empty.
	/// </summary>
	internal unsafe static void StringListRemoveAll(al* o)
	{
		al.CNode* next = *(al.CNode**)((byte*)o + 4);
		if (next != null)
		{
			do
			{
				StringDestruct((ah*)((byte*)next + 8));
				next = *(al.CNode**)next;
			}
			while (next != null);
		}
		*(int*)((byte*)o + 12) = 0;
		*(int*)((byte*)o + 16) = 0;
		*(int*)((byte*)o + 8) = 0;
		*(int*)((byte*)o + 4) = 0;
		// Frees every block the nodes were carved from, including the nodes on the free list. That
		// is why the free-list field at offset 16 is cleared above.
		PlexFreeDataChain(*(CPlex**)((byte*)o + 20));
		*(int*)((byte*)o + 20) = 0;
	}

	internal unsafe static void ConfigureRelease(CConfigure* o)
	{
		DialogDestruct((CDialog*)o);
	}

	internal unsafe static void ConfigureDoDataExchange(CConfigure* o, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* ConfigureGetMessageMap(CConfigure* o)
	{
		return tw();
	}

	internal unsafe static void CallbackOnError(CSIAPI_Callback* o, ak* strErrMsg)
	{
		StdStringDestruct(strErrMsg);
	}

	internal unsafe static CRuntimeClass* ProgressDialogGetBaseClass()
	{
		return DialogGetThisClass();
	}

	internal unsafe static AFX_MSGMAP* ProgressDialogGetMessageMap(CSIAPI_ProgressDialog* o)
	{
		return ug();
	}

	internal unsafe static void ProgressDialogDoDataExchange(CSIAPI_ProgressDialog* o, CDataExchange* pDX)
	{
		DDX_Control(pDX, 4013, (CWnd*)((byte*)o + 120));
		DDX_Control(pDX, 4012, (CWnd*)((byte*)o + 204));
	}

	internal unsafe static AFX_MSGMAP* PluginAppGetMessageMap(CPbPluginApp* o)
	{
		return us();
	}

	internal unsafe static void PluginAppRegisterBackground(CPbPluginApp* o, CBackground* pBackground)
	{
		if (pBackground != null)
		{
			ap* ptr = (ap*)((byte*)o + 168);
			if (vi(ptr, pBackground, null) == null)
			{
				vg(ptr, pBackground);
			}
		}
	}

	internal unsafe static int PluginAppInitInstance(CPbPluginApp* o)
	{
		return 1;
	}

	internal unsafe static sbyte* PBPluginGetUniquePluginID()
	{
		return pluginID;
	}

	internal unsafe static int PBPluginNewViewSession(void* pData)
	{
		return 0;
	}

	internal unsafe static int PBPluginCloseViewSession(void* pData)
	{
		return 0;
	}

	internal unsafe static void PBPluginFree(void* pData)
	{
		free(pData);
	}

	internal unsafe static void BackgroundListRemoveAll(ap* o)
	{
		ap.CNode* next = *(ap.CNode**)((byte*)o + 4);
		if (next != null)
		{
			do
			{
				next = *(ap.CNode**)next;
			}
			while (next != null);
		}
		*(int*)((byte*)o + 12) = 0;
		*(int*)((byte*)o + 16) = 0;
		*(int*)((byte*)o + 8) = 0;
		*(int*)((byte*)o + 4) = 0;
		PlexFreeDataChain(*(CPlex**)((byte*)o + 20));
		*(int*)((byte*)o + 20) = 0;
	}

	internal unsafe static void BackgroundListFreeNode(ap* o, ap.CNode* p)
	{
		*(ap.CNode**)p = *(ap.CNode**)((byte*)o + 16);
		*(ap.CNode**)((byte*)o + 16) = p;
		*(int*)((byte*)o + 12) = *(int*)((byte*)o + 12) - 1;
		if (*(int*)((byte*)o + 12) == 0)
		{
			BackgroundListRemoveAll(o);
		}
	}

	internal unsafe static int CompareBackgroundElements(CBackground** pElement1, CBackground** pElement2)
	{
		if (pElement1 == null || pElement2 == null)
		{
			AfxThrowInvalidArgException();
		}
		return (*(int*)pElement1 == *(int*)pElement2) ? 1 : 0;
	}

	/// <summary>
	/// Bit 0 of the archive flags at offset 24 selects the direction: clear means storing, set
	/// means loading. Each element is written or read as its raw 4-byte pointer value. A count of 0
	/// with a null array is accepted and moves no data.
	/// </summary>
	internal unsafe static void SerializeBackgroundElements(CArchive* ar, CBackground** pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			uint num = (uint)nCount;
			CBackground** ptr = pElements;
			if (num > 0u)
			{
				uint num3;
				do
				{
					// The work is done in chunks of at most 536870911 elements, so the byte count
					// stays within a 32-bit value. 536870911 * 4 = 2147483644, which is below
					// int.MaxValue. Example: 600000000 elements go out as 536870911 and then
					// 63129089.
					num3 = ((num < 536870911u) ? num : 536870911u);
					ArchiveWrite(ar, ptr, num3 * 4u);
					num -= num3;
					ptr += num3;
				}
				while (num > 0u);
			}
		}
		else
		{
			uint num2 = (uint)nCount;
			CBackground** ptr2 = pElements;
			if (num2 == 0u)
			{
				return;
			}
			uint num4;
			do
			{
				num4 = ((num2 < 536870911u) ? num2 : 536870911u);
				uint num5 = num4 * 4u;
				// A short read raises an archive exception with cause 3 instead of returning a
				// partly filled array.
				if (ArchiveRead(ar, ptr2, num5) != num5)
				{
					AfxThrowArchiveException(3, null);
					break;
				}
				num2 -= num4;
				ptr2 += num4;
			}
			while (num2 > 0u);
		}
	}

	internal unsafe static void WinFormsViewOnDraw(CWinFormsView* o, CDC* p)
	{
	}

	internal unsafe static Control ControlSiteGetControl(CWinFormsControlSite* o)
	{
		GCHandle helperHandle = (GCHandle)new IntPtr(*(int*)((byte*)o + 240));
		Control control = ((CWinFormsEventsHelper)helperHandle.Target).m_pControl;
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)((byte*)o + 240));
		if (gCHandle.Target == null || control == null)
		{
			AfxThrowInvalidArgException();
		}
		return control;
	}

	internal unsafe static void ControlWndRelease(ai* o)
	{
		WndDestruct((CWnd*)o);
	}

	internal unsafe static void CalciumScoringViewRelease(CCalciumScoringView* o)
	{
		vw((CWinFormsView*)o);
	}

	internal unsafe static CalciumScoringPlugin GetCalciumScoringPlugin(CCalciumScoringView* o)
	{
		CWinFormsControlSite* ptr = *(CWinFormsControlSite**)((byte*)o + 172);
		Control obj = null;
		if (ptr != null)
		{
			obj = ControlSiteGetControl(ptr);
		}
		return (CalciumScoringPlugin)(object)obj;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CalciumScoringViewSetData(CCalciumScoringView* o, ImageSeries3D pVolume)
	{
		GetCalciumScoringPlugin(o).Component.SetData(pVolume);
		return true;
	}

	internal unsafe static CObject* CalciumScoringViewCreateObject()
	{
		CCalciumScoringView* ptr = (CCalciumScoringView*)@new(180u);
		bool constructed = false;
		CCalciumScoringView* result;
		try
		{
			result = (ptr != null) ? vx(ptr) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteAllocation), (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* CalciumScoringViewGetBaseClass()
	{
		return WinFormsViewGetThisClass();
	}

	[DebuggerStepThrough]
	internal unsafe static void GCHandleRelease(an* o)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)o);
		gCHandle.Free();
		*(int*)o = 0;
	}

	internal unsafe static CObject* MessageCreateObject()
	{
		CMessage* ptr = (CMessage*)@new(84u);
		bool constructed = false;
		CMessage* result;
		try
		{
			result = (ptr != null) ? wm(ptr) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteAllocation), (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* MessageGetBaseClass()
	{
		return WndGetThisClass();
	}

	internal unsafe static AFX_MSGMAP* MessageGetMessageMap(CMessage* o)
	{
		return wq();
	}

	internal unsafe static int MessageOnControlMessage(CMessage* o, uint wParam, int lParam)
	{
		return CallControlHandle((CWnd*)o, wParam, lParam);
	}

	internal unsafe static void MessageOnPrepareMenu(CMessage* o, CMenu* menu, CPoint cursorpos)
	{
	}

	internal unsafe static void StringListFreeNode(al* o, al.CNode* p)
	{
		StringDestruct((ah*)((byte*)p + 8));
		*(al.CNode**)p = *(al.CNode**)((byte*)o + 16);
		*(al.CNode**)((byte*)o + 16) = p;
		*(int*)((byte*)o + 12) = *(int*)((byte*)o + 12) - 1;
		if (*(int*)((byte*)o + 12) == 0)
		{
			StringListRemoveAll(o);
		}
	}

	internal unsafe static int PBStringEquals(CPBString* o, sbyte* pStr)
	{
		sbyte* ptr = *(sbyte**)o;
		if (ptr == null)
		{
			return (pStr == null) ? 1 : 0;
		}
		if (pStr == null)
		{
			return 0;
		}
		sbyte* ptr2 = pStr;
		while (*ptr == *ptr2)
		{
			if (*ptr == 0)
			{
				return 1;
			}
			ptr++;
			ptr2++;
		}
		return 0;
	}

	internal unsafe static int PBStringNotEquals(CPBString* o, sbyte* pStr)
	{
		return (PBStringEquals(o, pStr) == 0) ? 1 : 0;
	}

	internal unsafe static PostDllMain* PostDllMainConstruct(PostDllMain* o)
	{
		*(int*)o = 0;
		*(int*)o = AfxIsModuleDll();
		HINSTANCE__* ptr = AfxGetInstanceHandleHelper();
		*(HINSTANCE__**)((byte*)o + 4) = ptr;
		if (*(int*)o != 0)
		{
			InternalDllMain(ptr, 1u, null);
		}
		return o;
	}

	internal unsafe static void PostDllMainRelease(PostDllMain* o)
	{
		if (*(int*)o != 0)
		{
			InternalDllMain(*(HINSTANCE__**)((byte*)o + 4), 0u, null);
		}
	}

	internal unsafe static PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* o)
	{
		RawDllMain(null, 1u, null);
		return o;
	}

	internal unsafe static void RawDllMainAttach()
	{
		RawDllMain(null, 1u, null);
		_atexit_m((delegate*<void>)(&RawDllMainDetach));
	}

	internal unsafe static void RawDllMainDetach()
	{
		RawDllMain(null, 0u, null);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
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

	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		return (xv() && !ow) || (xw() && !oy && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	internal static void ResetInitialized()
	{
		Initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		Uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		IsDefaultDomain = false;
	}

	internal static void ResetInitializedPerProcess()
	{
		InitializedPerProcess = b.Progress.State.Unitialized;
	}

	internal static void ResetInitializedNative()
	{
		InitializedNative = b.Progress.State.Unitialized;
	}

	internal static void ResetInitializedPerAppDomain()
	{
		InitializedPerAppDomain = b.Progress.State.Unitialized;
	}

	internal static void ResetInitializedVtables()
	{
		InitializedVtables = b.Progress.State.Unitialized;
	}

	internal unsafe static void InitializeDefaultAppDomain(b.LanguageSupport* o)
	{
		GCHandleSetTarget((cs*)o, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		xy();
	}

	[DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(b.LanguageSupport* o)
	{
		GCHandleSetTarget((cs*)o, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	internal static void RunAppDomainExitCallbacks()
	{
		_app_exit_callback();
	}

	internal unsafe static int NativeExitCallback(void* cookie)
	{
		_exit_callback();
		ow = false;
		if (pc)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			pc = false;
		}
		oy = false;
		return 0;
	}

	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (Initialized != 0 && Interlocked.Exchange(ref Uninitialized, 1) == 0)
		{
			// The decrement happens before the exit callbacks run, but the shared step after them
			// runs only in the domain that brought the count to zero. Example: two domains loaded
			// give a count of 2, so the first unload leaves 1 and skips it.
			bool flag = Interlocked.Decrement(ref oz) == 0;
			_app_exit_callback();
			if (flag)
			{
				yp();
			}
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void LanguageSupportCleanup(b.LanguageSupport* o, Exception innerException)
	{
		try
		{
			// Same order as in DomainUnload: decrement, run the domain's exit callbacks, then run
			// the shared step only for the last reference.
			bool lastReference = Interlocked.Decrement(ref oz) == 0;
			RunAppDomainExitCallbacks();
			if (lastReference)
			{
				yp();
			}
		}
		catch (Exception ex)
		{
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void LanguageSupportInitialize(b.LanguageSupport* o)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			GCHandleSetTarget((cs*)o, "The C++ module failed to load.\n");
			// The increment runs in the finally block of an empty try inside a constrained region.
			// That way the counter and the flag always change together: an asynchronous abort
			// cannot leave the count raised with the flag still false.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref oz);
				flag = true;
			}
			ym(o);
		}
		catch (Exception t)
		{
			// The cleanup runs only when the count was raised, so a failure before the increment
			// never decrements a count this call did not take.
			if (flag)
			{
				LanguageSupportCleanup(o, t);
			}
			// The string read back here is whichever message was set last before the failure, so
			// it names the stage that failed.
			ThrowModuleLoadException(GCHandleGetString((cs*)o), t);
		}
		catch
		{
			if (flag)
			{
				LanguageSupportCleanup(o, null);
			}
			ThrowModuleLoadException(GCHandleGetString((cs*)o), (Exception)null);
		}
	}

	internal unsafe static b.LanguageSupport* LanguageSupportConstruct(b.LanguageSupport* o)
	{
		GCHandleConstruct((cs*)o);
		return o;
	}

	internal unsafe static void LanguageSupportRelease(b.LanguageSupport* o)
	{
		GCHandleFree((cs*)o);
	}

	[DebuggerStepThrough]
	internal unsafe static cs* GCHandleConstruct(cs* o)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)o = (int)intPtr;
		return o;
	}

	[DebuggerStepThrough]
	internal unsafe static void GCHandleFree(cs* o)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)o);
		gCHandle.Free();
		*(int*)o = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static cs* GCHandleSetTarget(cs* o, string t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)o);
		gCHandle.Target = t;
		return o;
	}

	internal unsafe static string GCHandleGetString(cs* o)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)o);
		return (string)gCHandle.Target;
	}

	internal unsafe static void RegisterAppDomainExit()
	{
		_atexit_m_appdomain((delegate*<void>)(&zd));
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAtExitLock()
	{
		if (!zb())
		{
			za();
		}
		return zb();
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (EnsureAtExitLock())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			pj = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			pk = pj;
			pi = 32u;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (EnsureAtExitLock())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			// The stored pointer is encoded, so it can only be used after _decode_pointer. Begin
			// and end start equal, which means an empty list.
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType GetAtExitLockHandle(b.cw* o)
	{
		uint num = (uint)(*(int*)o);
		if (num != 0u)
		{
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(num));
		}
		return null;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken)
	{
		RuntimeMethodHandle handle = GetThisModuleHandle().ResolveMethodHandle((int)methodToken);
		return (delegate*<void*>)handle.GetFunctionPointer().ToPointer();
	}
}
