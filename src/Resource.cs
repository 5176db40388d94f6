// The calcium scoring window's command identifiers and control message (the plug-in's resource.h).
internal static class Resource
{
	internal const uint ID_LUNG_WINDOW = 32771;
	internal const uint ID_MEDIASTINUM_WINDOW = 32772;
	internal const uint ID_CALCIUM_HIGHLIGHTING = 32773;
	internal const uint ID_RESET_DESCRIPTION = 32774;
	internal const uint ID_IMAGE_DETAILS = 32775;
	internal const uint ID_COMMAND1 = 32776;
	internal const uint ID_COMMAND2 = 32777;
	internal const uint ID_COMMAND3 = 32778;
	internal const uint ID_COMMAND4 = 32779;
	internal const uint ID_COMMAND5 = 32780;
	internal const uint ID_COMMAND6 = 32781;
	// A delegate posted to a window: wParam is its GCHandle.
	internal const uint WM_CONTROL_MESSAGE = WinUser.WM_APP;
}
