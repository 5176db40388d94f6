/*
 * Drives the plug-in module in-process through its exported entry points. The tests open windows,
 * send them messages and commands, create dialogs and lists, and check the effects on the managed
 * control and on native memory read at fixed byte offsets. All tests share one module and
 * application object through Plugin.Host, so a test that needs a known state, such as the
 * application's window list, clears it first. Native objects are allocated with the module's new
 * and strings with _strdup or Plugin.Ansi, and the module's own release functions then free them.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ResolutionMD.AVT;
using ResolutionMD.AVT.CalciumScoring;
using Xunit;

public unsafe class PluginTests
{
	/// <summary>
	/// m_lpszClassName is a char pointer, turned into a managed string through the sbyte*
	/// constructor.
	/// </summary>
	private static string ClassName(CRuntimeClass* runtimeClass) => new string(runtimeClass->m_lpszClassName);

	[Fact]
	public void PlugInIdViewSessionsAndHostBuffers()
	{
		Assert.Equal("CalciumScoringPlugin", Plugin.Host.UniqueId);
		// Two calls return the same pointer, so the id is one string and not a fresh copy per
		// call.
		Assert.True(Module1.PBPluginGetUniquePluginID() == Module1.PBPluginGetUniquePluginID());
		Assert.Equal(0, Plugin.Host.NewViewSession());
		Assert.Equal(0, Plugin.Host.CloseViewSession());
		// A buffer from the module's _strdup goes back through PBPluginFree; the test only checks
		// that the call completes.
		Module1.PBPluginFree(Module1._strdup(Plugin.Ansi("host buffer")));
	}

	[Fact]
	public void ApplicationKeepsEachWindowOnce()
	{
		CPbPluginApp* app = (CPbPluginApp*)Module1.AfxGetApp();
		// The application's window list sits 168 bytes into the application object.
		ap* list = (ap*)((byte*)app + 168);
		// The list is shared across tests, so it is emptied first; otherwise the count below would
		// include windows opened elsewhere.
		Module1.BackgroundListRemoveAll(list);
		CBackground* first = Plugin.Open(); // registers it, as the host does
		CBackground* second = (CBackground*)Module1.BackgroundCreateObject();
		Module1.PluginAppRegisterBackground(app, second);
		// Registering null and registering first a second time both leave the list alone, so the
		// count checked next is 2 and not 4.
		Module1.PluginAppRegisterBackground(app, null);
		Module1.PluginAppRegisterBackground(app, first);
		// The list's element count is the 32-bit field at byte 12.
		Assert.Equal(2, *(int*)((byte*)list + 12));
		// vi searches for a window after the given node, or from the head when that node is null;
		// each node holds its window pointer at byte 8.
		ap.CNode* node = Module1.vi(list, first, null);
		Assert.True(*(CBackground**)((byte*)node + 8) == first);
		// Searching past first's own node finds no second copy of first, which confirms it is held
		// once.
		Assert.True(Module1.vi(list, first, node) == null);
		Assert.True(*(CBackground**)((byte*)Module1.vi(list, second, node) + 8) == second);
		// InitInstance reports success (1) with the list in this state.
		Assert.Equal(1, Module1.PluginAppInitInstance(app));
		// The list is cleared again, so later tests start empty and hold no pointers into these
		// windows.
		Module1.BackgroundListRemoveAll(list);
		Assert.Equal(0, *(int*)((byte*)list + 12));
		Assert.True(Module1.vi(list, first, null) == null);
	}

	[Fact]
	public void OpeningTheWindowBuildsFrameViewAndControl()
	{
		CBackground* window = Plugin.Open();
		IntPtr hwnd = Plugin.Hwnd(window);
		Assert.NotEqual(IntPtr.Zero, hwnd);
		Assert.Equal(hwnd, Plugin.Control(window).Hwnd);
		// The viewer maps the handle back to the native window object that owns it.
		Assert.True(Plugin.Info(hwnd).Object == (IntPtr)window);
		// Fields of a freshly opened window, read as 32-bit integers; each offset is paired with
		// the value at the same index.
		int[] offsets = { 232, 352, 356, 360, 364, 1392, 1396, 1400 }, values = { 0, 0, 256, 128, 0, 256, 0, 256 };
		for (int i = 0; i < offsets.Length; i++)
		{
			Assert.Equal(values[i], *(int*)((byte*)window + offsets[i]));
		}
		// The image number lands in the field at byte 232, which held 0 before.
		Module1.BackgroundSetImageNumber(window, 7);
		Assert.Equal(7, *(int*)((byte*)window + 232));
		// Each class's runtime information names its base class.
		Assert.Equal("CFrameWnd", ClassName(Module1.BackgroundGetBaseClass()));
		Assert.Equal("CWinFormsView", ClassName(Module1.CalciumScoringViewGetBaseClass()));
		Assert.Equal("CDialog", ClassName(Module1.ProgressDialogGetBaseClass()));
		Assert.Equal("CWnd", ClassName(Module1.MessageGetBaseClass()));
	}

	[Fact]
	public void SetDataHandsTheVolumeToTheControl()
	{
		// The window comes from BackgroundCreateObject and not from the host's open path, yet its
		// view already has a control that SetData can reach.
		CBackground* window = (CBackground*)Module1.BackgroundCreateObject();
		ImageSeries3D volume = Program.Volume();
		Assert.True(Module1.CalciumScoringViewSetData(Plugin.View(window), volume));
		// Same-instance check: the control keeps the very volume object that was passed in.
		Assert.Same(volume, Plugin.Control(window).Component.Data);
	}

	[Fact]
	public void ToolCommandsReachTheControl()
	{
		CBackground* window = Plugin.Open();
		CalciumScoringPlugin control = Plugin.Control(window);
		// The lung preset sets width 1500 and center -600, and the mediastinum preset sets 400 and
		// 40. The highlighting command toggles, so sending it twice returns to off.
		Plugin.Command(window, Resource.ID_LUNG_WINDOW);
		Assert.Equal((1500f, -600f), (control.ViewController.WindowWidth, control.ViewController.WindowCenter));
		Plugin.Command(window, Resource.ID_MEDIASTINUM_WINDOW);
		Assert.Equal((400f, 40f), (control.ViewController.WindowWidth, control.ViewController.WindowCenter));
		Plugin.Command(window, Resource.ID_CALCIUM_HIGHLIGHTING);
		Assert.True(control.ViewController.EnableCalciumHighlighting);
		Plugin.Command(window, Resource.ID_CALCIUM_HIGHLIGHTING);
		Assert.False(control.ViewController.EnableCalciumHighlighting);
		// The description is put both into the control and into the window's own string at byte
		// 344, so the reset has to clear both.
		control.ReportManager.DescriptionText = "LAD 12 mm";
		Module1.StringConstruct((ah*)((byte*)window + 344), Plugin.Ansi("LAD 12 mm"));
		Plugin.Command(window, Resource.ID_RESET_DESCRIPTION);
		Assert.Equal("", control.ReportManager.DescriptionText);
		Assert.Equal("", Plugin.Text((byte*)window + 344));
		// By this point in the sequence, one repaint has been counted.
		Assert.Equal(1, Plugin.Info(window).Repaints);
		Plugin.Command(window, Resource.ID_IMAGE_DETAILS);
		Assert.Equal(1, control.AnalysisControl.ImageDetailsRequests);
		// A high word of 1 marks an accelerator; the command still reaches the handler, and the
		// counter goes from 1 to 2.
		Plugin.Send(window, WinUser.WM_COMMAND, (1ul << 16) | Resource.ID_IMAGE_DETAILS); // from an accelerator
		Assert.Equal(2, control.AnalysisControl.ImageDetailsRequests);
	}

	[Fact]
	public void OtherCommandsAndToolTipsAnswerAsWritten()
	{
		CBackground* window = Plugin.Open();
		// The summary is captured to show that commands 1 to 6 leave the control unchanged.
		string before = Plugin.Control(window).Summary;
		for (uint id = Resource.ID_COMMAND1; id <= Resource.ID_COMMAND6; id++)
		{
			// A 0 result means the command was handled; an unhandled one would come back null.
			Assert.Equal(0L, Plugin.Command(window, id));
		}
		Assert.Equal(before, Plugin.Control(window).Summary);
		tagNMHDR header = new tagNMHDR { idFrom = 7, code = WinUser.TTN_NEEDTEXTA };
		// A tool-tip text request with TTN_NEEDTEXTA has no handler, so Send returns null.
		Assert.Null(Plugin.Send(window, WinUser.WM_NOTIFY, 7, (long)&header));
	}

	[Fact]
	public void ClickTakesFocusAndCaptureAndActivatesTheCellOnce()
	{
		CBackground* window = Plugin.Open();
		IntPtr hwnd = Plugin.Hwnd(window);
		// wParam 1 is MK_LBUTTON; lParam 0x000A000A packs x = 10 in the low word and y = 10 in the
		// high word.
		Plugin.Send(window, WinUser.WM_LBUTTONDOWN, 1, 0x000A000A);
		Assert.Equal((hwnd, hwnd), (Viewer.GetFocus(), Viewer.GetCapture()));
		// While the button is down, the two fields at 252 and 256 are both 1; releasing the button
		// clears them.
		Assert.Equal((1, 1), (*(int*)((byte*)window + 252), *(int*)((byte*)window + 256)));
		Plugin.Send(window, WinUser.WM_LBUTTONUP, 0, 0x000A000A);
		// The second button-up comes after capture is released; the cell is still activated only
		// once, while the default handler is reached twice across the three messages.
		Plugin.Send(window, WinUser.WM_LBUTTONUP, 0, 0x000A000A);
		Assert.Equal(IntPtr.Zero, Viewer.GetCapture());
		Assert.Equal((0, 0), (*(int*)((byte*)window + 252), *(int*)((byte*)window + 256)));
		Assert.Equal((1, 2), (Plugin.Info(hwnd).Activations, Plugin.Info(hwnd).Defaults));
		// Ensuring focus counts one focusing on the window.
		Module1.BackgroundEnsureFocus(window);
		Assert.Equal(1, Plugin.Info(hwnd).Focusings);
	}

	[Fact]
	public void KeysGoToTheDefaultHandlerOnlyUnderCollaboration()
	{
		CBackground* window = Plugin.Open();
		// Space key down (0x20) outside collaboration never reaches the default handler; inside
		// it, both the key-down and the key-up do, giving 2.
		Plugin.Send(window, WinUser.WM_KEYDOWN, 0x20, 1);
		Assert.Equal(0, Plugin.Info(window).Defaults);
		Plugin.Collaborating(() =>
		{
			Plugin.Send(window, WinUser.WM_KEYDOWN, 0x20, 1);
			// 0xC0000001 sets the previous-state and transition bits with a repeat count of 1, the
			// usual key-up form.
			Plugin.Send(window, WinUser.WM_KEYUP, 0x20, 0xC0000001L);
		});
		Assert.Equal(2, Plugin.Info(window).Defaults);
		// WM_SETCURSOR returns 0 and counts one cursor set on the window.
		Assert.Equal(0L, Plugin.Send(window, WinUser.WM_SETCURSOR, (ulong)Plugin.Hwnd(window), 1));
		Assert.Equal(1, Plugin.Info(window).SetCursors);
	}

	[Fact]
	public void SizeForwardsAllButAnEmptySize()
	{
		CBackground* window = Plugin.Open();
		// lParam packs height 200 in the high word and width 300 in the low word; the following
		// all-zero size is not forwarded, so 300 x 200 remains.
		Plugin.Send(window, WinUser.WM_SIZE, 0, (200L << 16) | 300);
		Plugin.Send(window, WinUser.WM_SIZE, 0, 0);
		Assert.Equal((300, 200), (Plugin.Info(window).Width, Plugin.Info(window).Height));
	}

	[Fact]
	public void CloseHidesAndDestroysOnlyUnderCollaboration()
	{
		CBackground* window = Plugin.Open();
		IntPtr hwnd = Plugin.Hwnd(window);
		// Without collaboration, close leaves the window visible and undestroyed; under
		// collaboration it hides the window and destroys it.
		Plugin.Send(window, WinUser.WM_CLOSE);
		Assert.Equal((1, 0), (Plugin.Info(hwnd).Visible, Plugin.Info(hwnd).Destroyed));
		Plugin.Collaborating(() => Plugin.Send(window, WinUser.WM_CLOSE));
		Assert.Equal((0, 1), (Plugin.Info(hwnd).Visible, Plugin.Info(hwnd).Destroyed));
	}

	[Fact]
	public void DestroyDetachesTheControlAndReleaseDisposesIt()
	{
		CBackground* window = Plugin.Open();
		CalciumScoringPlugin control = Plugin.Control(window);
		// Destroying clears the control's handle and passes the message on to default handling
		// once.
		Plugin.Send(window, WinUser.WM_DESTROY);
		Assert.Equal(IntPtr.Zero, control.Hwnd);
		Assert.Equal(1, Plugin.Info(window).Defaults);
		CCalciumScoringView* view = Plugin.View(window);
		// The view's own handle, 32 bytes in, is saved before Release clears the view.
		IntPtr viewHwnd = *(IntPtr*)((byte*)view + 32);
		Module1.CalciumScoringViewRelease(view);
		Assert.True(control.IsDisposed);
		// Release disposes the control, zeroes the pointer at byte 172 and destroys the view's
		// window.
		Assert.True(*(IntPtr*)((byte*)view + 172) == IntPtr.Zero);
		Assert.Equal(1, Plugin.Info(viewHwnd).Destroyed);
	}

	[Fact]
	public void PostedDelegatesRunThroughFrameAndMessageWindow()
	{
		int runs = 0;
		Action run = () => runs++;
		CBackground* window = Plugin.Open();
		// wParam carries a GCHandle to an Action; the handler runs it and returns 1, while wParam
		// 0 returns 0 without running anything.
		Assert.Equal(1L, Plugin.Send(window, Resource.WM_CONTROL_MESSAGE, (ulong)GCHandle.ToIntPtr(GCHandle.Alloc(run))));
		Assert.Equal(0L, Plugin.Send(window, Resource.WM_CONTROL_MESSAGE, 0));
		CMessage* message = (CMessage*)Module1.MessageCreateObject();
		// The message window gets its handle as soon as it is created.
		Assert.NotEqual(IntPtr.Zero, *(IntPtr*)((byte*)message + 32));
		long result;
		Assert.True(PluginHost.Dispatch(message, Module1.MessageGetMessageMap(message), Resource.WM_CONTROL_MESSAGE, (ulong)GCHandle.ToIntPtr(GCHandle.Alloc(run)), 0, out result));
		// The message window runs the same kind of delegate, bringing the run count to 2 after the
		// frame's run.
		Assert.Equal((1L, 2), (result, runs));
	}

	[Fact]
	public void DialogsExchangeTextSubclassControlsAndRelease()
	{
		CTextEditorDlg* editor = (CTextEditorDlg*)Module1.@new(124u);
		// DialogCreate returns 1 for the text editor.
		Assert.Equal(1, Module1.DialogCreate((CDialog*)editor, 203u, null));
		IntPtr editorHwnd = *(IntPtr*)((byte*)editor + 32);
		// The editor's string at byte 116 is the member exchanged with control 203.
		Module1.StringConstruct((ah*)((byte*)editor + 116), Plugin.Ansi("plaque"));
		// m_bSaveAndValidate 0 copies the member into the control; set to 1 below, it reads the
		// control back into the member.
		CDataExchange exchange = new CDataExchange { m_bSaveAndValidate = 0, m_pDlgWnd = (CWnd*)editor };
		Module1.TextEditorDlgDoDataExchange(editor, &exchange);
		Assert.Equal("plaque", PbHostApi.DlgItemText(editorHwnd, 203));
		PbHostApi.SetDlgItemTextA(editorHwnd, 203, "soft plaque");
		exchange.m_bSaveAndValidate = 1;
		Module1.TextEditorDlgDoDataExchange(editor, &exchange);
		Assert.Equal("soft plaque", Plugin.Text((byte*)editor + 116));

		CSIAPI_ProgressDialog* progress = (CSIAPI_ProgressDialog*)Module1.@new(288u);
		Module1.DialogCreate((CDialog*)progress, 4011u, null);
		IntPtr progressHwnd = *(IntPtr*)((byte*)progress + 32);
		exchange = new CDataExchange { m_pDlgWnd = (CWnd*)progress };
		// The progress dialog's exchange ties controls 4013 and 4012 to its embedded control
		// objects at bytes 120 and 204, each with its handle 32 bytes in.
		Module1.ProgressDialogDoDataExchange(progress, &exchange);
		Assert.Equal(PbHostApi.GetDlgItem(progressHwnd, 4013), *(IntPtr*)((byte*)progress + 120 + 32));
		Assert.Equal(PbHostApi.GetDlgItem(progressHwnd, 4012), *(IntPtr*)((byte*)progress + 204 + 32));

		CConfigure* configure = (CConfigure*)Module1.@new(120u);
		CColorDialog* colour = (CColorDialog*)Module1.@new(120u);
		Module1.DialogCreate((CDialog*)configure, 4020u, null);
		Module1.DialogCreate((CDialog*)colour, 4021u, null);
		IntPtr configureHwnd = *(IntPtr*)((byte*)configure + 32), colourHwnd = *(IntPtr*)((byte*)colour + 32);
		// Each release destroys its dialog window and zeroes the handle field.
		Module1.ConfigureRelease(configure);
		Module1.ColorDialogRelease(colour);
		Assert.Equal((1, 1), (Plugin.Info(configureHwnd).Destroyed, Plugin.Info(colourHwnd).Destroyed));
		Assert.Equal((IntPtr.Zero, IntPtr.Zero), (*(IntPtr*)((byte*)configure + 32), *(IntPtr*)((byte*)colour + 32)));

		ak* error = (ak*)Module1.@new(8u);
		*(sbyte**)error = Module1._strdup(Plugin.Ansi("no series"));
		// The error's message is freed and its pointer set to null; a null first argument is
		// accepted.
		Module1.CallbackOnError(null, error);
		Assert.True(*(sbyte**)error == null);
	}

	[Fact]
	public void DialogAndApplicationMapsHoldOnlyTheEnd()
	{
		// Each map starts with its end entry (message or signature 0), so these maps handle no
		// messages of their own.
		Assert.Equal(0u, Module1.TextEditorDlgGetMessageMap(null)->lpEntries->nMessage);
		Assert.Equal((nuint)0, Module1.ConfigureGetMessageMap(null)->lpEntries->nSig);
		Assert.Equal((nuint)0, Module1.ProgressDialogGetMessageMap(null)->lpEntries->nSig);
		Assert.Equal((nuint)0, Module1.PluginAppGetMessageMap(null)->lpEntries->nSig);
		// The frame's map is the same pointer on each call.
		Assert.True(Module1.BackgroundGetMessageMap(null) == Module1.BackgroundGetMessageMap(null));
	}

	[Fact]
	public void WindowListsCompareFreeAndEmpty()
	{
		CBackground* first = (CBackground*)Module1.@new(8u), second = (CBackground*)Module1.@new(8u);
		// The comparison looks at the stored pointers: 1 for the same window, 0 for different
		// ones.
		Assert.Equal((1, 0), (Module1.CompareBackgroundElements(&first, &first), Module1.CompareBackgroundElements(&first, &second)));
		ap* list = (ap*)Module1.@new(36u);
		ap.CNode* firstNode = Module1.vg(list, first), secondNode = Module1.vg(list, second);
		// vg appends a node holding the window; the first node's pointer at 0 leads to the second
		// node, and the second's pointer at 16 leads back to the first.
		Assert.True(*(ap.CNode**)firstNode == secondNode && *(ap.CNode**)((byte*)secondNode + 16) == firstNode);
		Module1.BackgroundListFreeNode(list, firstNode);
		// A freed node is kept in the list's field at byte 16, and the next vg reuses it,
		// returning the same node.
		Assert.True(*(ap.CNode**)((byte*)list + 16) == firstNode);
		Assert.True(Module1.vg(list, first) == firstNode);
		Module1.BackgroundListFreeNode(list, firstNode);
		Module1.BackgroundListFreeNode(list, secondNode);
		Assert.Equal(0, *(int*)((byte*)list + 12));
		// Once the count falls to zero, the head at byte 4 and the field at 16 are both null.
		Assert.True(*(ap.CNode**)((byte*)list + 4) == null && *(ap.CNode**)((byte*)list + 16) == null);
	}

	[Fact]
	public void StringListsDestroyTheirStrings()
	{
		// Three ways to drop a one-node string list; each must destroy the node's string and leave
		// the head null and the count zero.
		foreach (int release in new[] { 0, 1, 2 })
		{
			al* list = (al*)Module1.@new(36u);
			al.CNode* node = (al.CNode*)Module1.@new(24u);
			Module1.StringConstruct((ah*)((byte*)node + 8), Plugin.Ansi("Agatston"));
			*(al.CNode**)((byte*)list + 4) = node;
			*(int*)((byte*)list + 12) = 1;
			if (release == 0)
			{
				Module1.StringListFreeNode(list, node);
			}
			else if (release == 1)
			{
				// The state property is released through the same memory as the list, and it
				// empties the list the same way.
				Module1.StatePropertyRelease((CStateProperty*)list);
			}
			else
			{
				Module1.StringListRemoveAll(list);
			}
			Assert.Equal("", Plugin.Text((byte*)node + 8));
			Assert.True(*(al.CNode**)((byte*)list + 4) == null && *(int*)((byte*)list + 12) == 0);
		}
	}

	[Fact]
	public void SerializeWritesAndReadsBackOneWindow()
	{
		string path = Path.GetTempFileName();
		CBackground* window = (CBackground*)Module1.@new(8u), readBack = null;
		// Mode 0 stores and 1 loads; the value loaded back equals the window pointer that was
		// stored.
		CArchive* archive = PbHostApi.PBOpenArchive(path, 0);
		Module1.SerializeBackgroundElements(archive, &window, 1);
		PbHostApi.PBCloseArchive(archive);
		archive = PbHostApi.PBOpenArchive(path, 1);
		Module1.SerializeBackgroundElements(archive, &readBack, 1);
		PbHostApi.PBCloseArchive(archive);
		File.Delete(path);
		Assert.True(readBack == window);
	}

	[Fact]
	public void PBStringComparesWholeStrings()
	{
		CPBString* text = (CPBString*)Module1.@new(8u), empty = (CPBString*)Module1.@new(8u);
		*(sbyte**)text = Module1._strdup(Plugin.Ansi("abc"));
		// Equality needs the whole string: "abd" differs and the prefix "ab" is not equal.
		Assert.Equal(1, Module1.PBStringEquals(text, Plugin.Ansi("abc")));
		Assert.Equal(0, Module1.PBStringEquals(text, Plugin.Ansi("abd")));
		Assert.Equal(0, Module1.PBStringEquals(text, Plugin.Ansi("ab")));
		Assert.Equal(0, Module1.PBStringEquals(text, null));
		// A string with no buffer equals only a null argument; it does not equal an empty C
		// string.
		Assert.Equal(1, Module1.PBStringEquals(empty, null));
		Assert.Equal(0, Module1.PBStringEquals(empty, Plugin.Ansi("")));
		Assert.Equal(1, Module1.PBStringNotEquals(text, Plugin.Ansi("abd")));
		Assert.Equal(0, Module1.PBStringNotEquals(text, Plugin.Ansi("abc")));
	}

	[Fact]
	public void ReleasesFreeBuffersHandlesAndWindows()
	{
		CPBString* text = (CPBString*)Module1.@new(8u);
		*(sbyte**)text = Module1._strdup(Plugin.Ansi("study"));
		Module1.PBStringRelease(text);
		ao* buffer = (ao*)Module1.@new(8u);
		*(sbyte**)buffer = Module1._strdup(Plugin.Ansi("pixels"));
		Module1.PBBufferRelease(buffer);
		an* root = (an*)Module1.@new(4u);
		*(int*)root = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new object()));
		// The handle was stored as a 32-bit value; release frees it and zeroes the slot.
		Module1.GCHandleRelease(root);
		Assert.Equal(0, *(int*)root);
		// wm builds a control window on a fresh message object; its handle is 32 bytes in, and
		// release destroys that window.
		ai* control = (ai*)Module1.wm((CMessage*)Module1.@new(84u));
		IntPtr hwnd = *(IntPtr*)((byte*)control + 32);
		Module1.ControlWndRelease(control);
		Assert.Equal(1, Plugin.Info(hwnd).Destroyed);
	}
}
