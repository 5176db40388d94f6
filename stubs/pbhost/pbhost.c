/* Stand-in for the PB viewer's C API and for the MFC/Win32/CRT calls that the calcium scoring plug-in makes
 * (libpbhost.so, loaded through the plug-in's DllImport("pbhost") lines). It keeps the state those calls
 * work on, in this process: memory below 4 GiB for `new`, a window handle table (focus, capture, enabled,
 * visible, client size, repaints, default handling, destruction), CString and std::string buffers, the
 * module state, runtime class records, archives over files, dialog item texts for DDX, and the viewer's
 * collaboration switch and grid. The functions only the host example and tests call (setters and readers)
 * have Win32- or PB-style names. Start-up and shut-down calls are kept in an event log, also appended to
 * the file named by the environment variable PBHOST_LOG when it is set. */
#define _GNU_SOURCE
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>

/* ---- event log ---- */
static char event_log[16384];

static void note(const char *format, ...)
{
	char line[256];
	va_list args;
	va_start(args, format);
	vsnprintf(line, sizeof line - 1, format, args);
	va_end(args);
	strcat(line, "\n");
	if (strlen(event_log) + strlen(line) < sizeof event_log)
		strcat(event_log, line);
	const char *path = getenv("PBHOST_LOG");
	FILE *file = path ? fopen(path, "a") : NULL;
	if (file) {
		fputs(line, file);
		fclose(file);
	}
}

const char *PBGetEventLog(void) { return event_log; }

/* ---- operator new / delete: 32-bit addresses, as in the process the plug-in was built for ---- */
#define ARENA_SIZE (256u << 20)
#define BINS 4096
static unsigned char *arena, *arena_top;
static void *free_bins[BINS];

void *new(unsigned int size)
{
	size_t rounded = size ? (size + 15u) & ~(size_t)15u : 16u, bin = rounded / 16u;
	unsigned char *block;
	if (bin < BINS && free_bins[bin]) {
		block = free_bins[bin];
		free_bins[bin] = *(void **)block;
	} else {
		for (uintptr_t hint = 1u << 28; !arena && hint + ARENA_SIZE <= (uintptr_t)1 << 32; hint += 1u << 28) {
			arena = mmap((void *)hint, ARENA_SIZE, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, 0);
			if (arena == MAP_FAILED)
				arena = NULL;
			arena_top = arena;
		}
		if (!arena) {
			fputs("pbhost: new: no room below 4 GiB\n", stderr);
			abort();
		}
		if (arena_top + 16 + rounded > arena + ARENA_SIZE) {
			fputs("pbhost: new: out of memory\n", stderr);
			abort();
		}
		*(size_t *)arena_top = rounded;
		block = arena_top + 16;
		arena_top += 16 + rounded;
	}
	memset(block, 0, rounded);
	return block;
}

void delete(void *block)
{
	if (!block)
		return;
	size_t bin = ((size_t *)block)[-2] / 16u;
	if (bin < BINS) {
		*(void **)block = free_bins[bin];
		free_bins[bin] = block;
	}
}

/* A CPlex chain: the next block at +0. */
void PlexFreeDataChain(void *plex)
{
	while (plex) {
		void *next = *(void **)plex;
		delete(plex);
		plex = next;
	}
}

/* ---- CString (CSimpleString) and std::string: one pointer to a NUL-terminated buffer, null = empty ---- */
void *StringConstruct(char **string) { *string = NULL; return string; }

void *StringConstructFromString(char **string, const char *text)
{
	*string = text ? strdup(text) : NULL;
	return string;
}

void StringDestruct(char **string)
{
	free(*string);
	*string = NULL;
}

void SimpleStringEmpty(char **string) __attribute__((alias("StringDestruct")));
void StdStringDestruct(char **string) __attribute__((alias("StringDestruct")));

/* ---- MFC exceptions: nothing in the plug-in catches them ---- */
void AfxThrowInvalidArgException(void)
{
	fputs("pbhost: AfxThrowInvalidArgException: an MFC exception nothing catches\n", stderr);
	abort();
}

void AfxThrowArchiveException(int cause, const char *name)
{
	fprintf(stderr, "pbhost: AfxThrowArchiveException(%d, %s): an MFC exception nothing catches\n", cause, name ? name : "");
	abort();
}

/* ---- module state, application, DllMain and CRT start-up ---- */
static unsigned char module_state[16]; /* the current CWinApp* at +4 */

void *AfxGetModuleState(void) { return module_state; }

static void *current_app(void)
{
	void *app;
	memcpy(&app, module_state + 4, sizeof app);
	return app;
}

void *WinAppConstruct(void *app, const char *name)
{
	(void)name;
	memcpy(module_state + 4, &app, sizeof app);
	note("WinAppConstruct");
	return app;
}

void WinAppDestruct(void *app)
{
	if (current_app() == app)
		memset(module_state + 4, 0, sizeof app);
	note("WinAppDestruct");
}

int AfxIsModuleDll(void) { return 1; }
void *AfxGetInstanceHandleHelper(void) { return module_state; }

int InternalDllMain(void *instance, unsigned int reason, void *reserved)
{
	(void)instance, (void)reserved;
	note("InternalDllMain(%u)", reason);
	return 1;
}

int RawDllMain(void *instance, unsigned int reason, void *reserved)
{
	(void)instance, (void)reserved;
	note("RawDllMain(%u)", reason);
	return 1;
}

/* Only recorded: the managed module hooks its own unload to process exit. */
void RegisterModuleUninitializer(void (*handler)(void *, void *))
{
	(void)handler;
	note("RegisterModuleUninitializer");
}

void _cexit(void) { note("_cexit"); }

static uintptr_t pointer_cookie(void)
{
	static uintptr_t cookie;
	if (!cookie)
		cookie = ((uintptr_t)&cookie * 0x9E3779B97F4A7C15u) | 1u;
	return cookie;
}

void *_encode_pointer(void *pointer) { return (void *)((uintptr_t)pointer ^ pointer_cookie()); }
void *_decode_pointer(void *pointer) { return (void *)((uintptr_t)pointer ^ pointer_cookie()); }

/* ---- CRuntimeClass records ---- */
typedef struct { const char *name; int size; } runtime_class;
static runtime_class frame_wnd_class = {"CFrameWnd", 232}, dialog_class = {"CDialog", 120},
	win_forms_view_class = {"CWinFormsView", 172}, wnd_class = {"CWnd", 40};

void *FrameWndGetThisClass(void) { return &frame_wnd_class; }
void *DialogGetThisClass(void) { return &dialog_class; }
void *WinFormsViewGetThisClass(void) { return &win_forms_view_class; }
void *WndGetThisClass(void) { return &wnd_class; }

/* ---- windows: HWNDs are indexes into this table; a CWnd keeps its HWND at +32 ---- */
typedef struct {
	void *object;
	int visible, enabled, destroyed, focusings, repaints, defaults, setcursors, activations, cx, cy;
} PBWindowInfo;

typedef struct {
	PBWindowInfo info;
	uintptr_t parent;
	int id;
	char *text;
} window;

#define WINDOWS 8192
static window windows[WINDOWS];
static uintptr_t window_count, focus, capture;
static int collaboration;

static uintptr_t hwnd_of(void *wnd) { return wnd ? *(uintptr_t *)((char *)wnd + 32) : 0; }

static window *lookup(uintptr_t hwnd) { return hwnd && hwnd <= window_count ? &windows[hwnd] : NULL; }

static uintptr_t create_window(void *wnd, uintptr_t parent, int id)
{
	if (++window_count >= WINDOWS) {
		fputs("pbhost: too many windows\n", stderr);
		abort();
	}
	window *w = &windows[window_count];
	w->info.object = wnd;
	w->info.visible = w->info.enabled = 1;
	w->parent = parent;
	w->id = id;
	if (wnd)
		*(uintptr_t *)((char *)wnd + 32) = window_count;
	return window_count;
}

static void destroy_window(uintptr_t hwnd)
{
	window *w = lookup(hwnd);
	if (w)
		w->info.destroyed = 1;
	if (focus == hwnd)
		focus = 0;
	if (capture == hwnd)
		capture = 0;
}

void *WndConstruct(void *wnd) { create_window(wnd, 0, 0); return wnd; }
void *FrameWndConstruct(void *wnd) __attribute__((alias("WndConstruct")));
void *ViewConstruct(void *wnd) __attribute__((alias("WndConstruct")));

void WndDestruct(void *wnd)
{
	destroy_window(hwnd_of(wnd));
	*(uintptr_t *)((char *)wnd + 32) = 0;
}

void ViewDestruct(void *wnd) __attribute__((alias("WndDestruct")));
void DialogDestruct(void *wnd) __attribute__((alias("WndDestruct")));

int DialogCreate(void *dialog, const char *template_name, void *parent)
{
	(void)template_name;
	create_window(dialog, hwnd_of(parent), 0);
	return 1;
}

void *WndFromHandle(uintptr_t hwnd)
{
	window *w = lookup(hwnd);
	return w && !w->info.destroyed ? w->info.object : NULL;
}

uintptr_t GetFocus(void) { return focus; }
uintptr_t GetCapture(void) { return capture; }

void *WndSetFocus(void *wnd)
{
	uintptr_t previous = focus;
	window *w = lookup(focus = hwnd_of(wnd));
	if (w)
		w->info.focusings++;
	return WndFromHandle(previous);
}

uintptr_t SetCapture(uintptr_t hwnd)
{
	uintptr_t previous = capture;
	capture = hwnd;
	return previous;
}

int ReleaseCapture(void) { capture = 0; return 1; }

int EnableWindow(uintptr_t hwnd, int enable)
{
	window *w = lookup(hwnd);
	if (!w)
		return 0;
	int was_disabled = !w->info.enabled;
	w->info.enabled = enable != 0;
	return was_disabled;
}

int WndShowWindow(void *wnd, int show)
{
	window *w = lookup(hwnd_of(wnd));
	if (!w)
		return 0;
	int was_visible = w->info.visible;
	w->info.visible = show != 0;
	return was_visible;
}

int InvalidateRect(uintptr_t hwnd, const void *rect, int erase)
{
	(void)rect, (void)erase;
	window *w = lookup(hwnd);
	if (w)
		w->info.repaints++;
	return w != NULL;
}

/* CWnd::Default: the message goes to the default window procedure, which does nothing here. */
int WndDefault(void *wnd)
{
	window *w = lookup(hwnd_of(wnd));
	if (w)
		w->info.defaults++;
	return 0;
}

void WndOnDestroy(void *wnd) { WndDefault(wnd); }

void FrameWndOnSize(void *frame, unsigned int type, int cx, int cy)
{
	(void)type;
	window *w = lookup(hwnd_of(frame));
	if (w) {
		w->info.cx = cx;
		w->info.cy = cy;
	}
}

int FrameWndOnSetCursor(void *frame, void *wnd, unsigned int hit_test, unsigned int message)
{
	(void)wnd, (void)hit_test, (void)message;
	window *w = lookup(hwnd_of(frame));
	if (w)
		w->info.setcursors++;
	return 0;
}

int PBGetWindowInfo(uintptr_t hwnd, PBWindowInfo *info)
{
	window *w = lookup(hwnd);
	if (!w)
		return 0;
	*info = w->info;
	return 1;
}

/* ---- dialog items and DDX ---- */
uintptr_t GetDlgItem(uintptr_t dialog, int id)
{
	for (uintptr_t hwnd = 1; hwnd <= window_count; hwnd++)
		if (windows[hwnd].parent == dialog && windows[hwnd].id == id && !windows[hwnd].info.destroyed)
			return hwnd;
	return create_window(NULL, dialog, id);
}

int SetDlgItemTextA(uintptr_t dialog, int id, const char *text)
{
	window *item = &windows[GetDlgItem(dialog, id)];
	free(item->text);
	item->text = text ? strdup(text) : NULL;
	return 1;
}

unsigned int GetDlgItemTextA(uintptr_t dialog, int id, char *buffer, int size)
{
	const char *text = windows[GetDlgItem(dialog, id)].text;
	snprintf(buffer, size, "%s", text ? text : "");
	return strlen(buffer);
}

/* CDataExchange: +0 m_bSaveAndValidate, +8 m_pDlgWnd. */
typedef struct { int save_and_validate; void *dialog; } data_exchange;

void DDX_Text(data_exchange *dx, int id, char **string)
{
	uintptr_t dialog = hwnd_of(dx->dialog);
	if (dx->save_and_validate) {
		const char *text = windows[GetDlgItem(dialog, id)].text;
		free(*string);
		*string = text ? strdup(text) : NULL;
	} else {
		SetDlgItemTextA(dialog, id, *string);
	}
}

void DDX_Control(data_exchange *dx, int id, void *control)
{
	if (hwnd_of(control))
		return;
	uintptr_t hwnd = GetDlgItem(hwnd_of(dx->dialog), id);
	windows[hwnd].info.object = control;
	*(uintptr_t *)((char *)control + 32) = hwnd;
}

/* ---- CArchive over a file: the FILE* at +0, the mode at +24 (1 = load, 0 = store) ---- */
void *PBOpenArchive(const char *path, int load)
{
	FILE *file = fopen(path, load ? "rb" : "wb");
	if (!file)
		return NULL;
	unsigned char *archive = calloc(1, 32);
	memcpy(archive, &file, sizeof file);
	*(int *)(archive + 24) = load ? 1 : 0;
	return archive;
}

static FILE *archive_file(void *archive) { return *(FILE **)archive; }

void PBCloseArchive(void *archive)
{
	fclose(archive_file(archive));
	free(archive);
}

unsigned int ArchiveRead(void *archive, void *buffer, unsigned int size) { return fread(buffer, 1, size, archive_file(archive)); }
void ArchiveWrite(void *archive, const void *buffer, unsigned int size) { fwrite(buffer, 1, size, archive_file(archive)); }

/* ---- the viewer ---- */
int PBHasCollaborationControl(void) { return collaboration; }
void PBSetCollaborationControl(int on) { collaboration = on != 0; }

void PBActivateInGrid(uintptr_t hwnd)
{
	window *w = lookup(hwnd);
	if (w)
		w->info.activations++;
}

void PBDestroyPluginWindow(uintptr_t hwnd) { destroy_window(hwnd); }
