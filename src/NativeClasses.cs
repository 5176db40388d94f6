using System;
using System.Runtime.InteropServices;

// The plug-in's native classes, seen through pointers at the 64-bit offsets that Module1.cs reads and writes.

// The calcium scoring frame window: +232 image number, +252 button-down flag, +256 activate-on-release flag,
// +272 CCalciumScoringView*, +344 description CString.
[StructLayout(LayoutKind.Sequential, Size = 1472)] internal struct CBackground { }
// The view hosting the CalciumScoringPlugin control: +172 CWinFormsControlSite*.
[StructLayout(LayoutKind.Sequential, Size = 180)] internal struct CCalciumScoringView { }
// Window that runs the delegates posted to it with the control message.
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CMessage { }
// The application: the list of calcium scoring windows (ap) at +168.
[StructLayout(LayoutKind.Sequential, Size = 204)] internal struct CPbPluginApp { }
// Dialogs: the text editor's text CString at +116; the progress dialog's progress control at +120, static at +204.
[StructLayout(LayoutKind.Sequential, Size = 124)] internal struct CTextEditorDlg { }
[StructLayout(LayoutKind.Sequential, Size = 120)] internal struct CConfigure { }
[StructLayout(LayoutKind.Sequential, Size = 288)] internal struct CSIAPI_ProgressDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CSIAPI_Callback { }
// A buffer the viewer allocated, freed with PBFree.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPBString { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ao { }
// A list of CStrings at +0.
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CStateProperty { }
// +0 whether the module is a DLL, +4 its instance handle.
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct PostDllMain { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct PostRawDllMain { }
// CString (ah), its CSimpleString base (am) and std::string (ak): one pointer to a NUL-terminated buffer.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ah { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct am { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ak { }
// A GCHandle kept as an int (an: gcroot; cs: the LanguageSupport message holder).
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct an { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct cs { }
// A control window.
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct ai { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ToolWindowlevel { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _PBVolume { }

// CList<CString> (al) and CList<CBackground*> (ap): +4 head, +12 count, +16 free list, +20 plex blocks, +28 tail.
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct al
{
	// +0 next, +8 data, +16 prev.
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CNode { }
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct ap
{
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CNode { }
}

namespace b
{
	internal class Progress
	{
		internal enum State
		{
			Unitialized,
			Started,
			Completed
		}
	}

	// The at-exit lock: a GCHandle (as int) of the lock object.
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct cw { }

	// Holds the message of the start-up step in progress (a cs).
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct LanguageSupport { }

	internal class ThisModule { }

	internal class ModuleLoadException : Exception
	{
		internal ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}

		internal Exception NestedException { get; }
	}
}
