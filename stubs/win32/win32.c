/*
 * Stand-in for the Windows API (user32.dll, dwmapi.dll) when Velberex runs under Mono on Linux.
 *
 * Mono finds no user32.dll or dwmapi.dll there. Velberex.Windows.Forms.dll.config maps both to
 * this library, which Mono loads from beside the assembly. The window functions do their work on
 * the X display: a window handle is an X window id. Mono's Form.Handle is the client window, and
 * its parent is the top-level window that carries the title; both are accepted. With no window
 * manager running (plain Xvfb) the library does what a window manager would (iconify by unmapping,
 * maximise by resizing, and the matching WM_STATE and _NET_WM_STATE properties); with one, it asks
 * the window manager through the EWMH messages.
 *
 * ExitWindowsEx only appends one line to a log file ($VELBEREX_WIN32_LOG, else
 * /tmp/velberex-win32-power.log). Nothing in this file may log off, restart or power off the
 * machine.
 *
 * LockWindowUpdate keeps Windows' one-locked-window rule without holding back drawing.
 * SendMessage takes WM_SETREDRAW as handled, and GetScrollPos/SetScrollPos have no native scroll
 * bar to work on (Mono's are managed controls): both answer 0.
 *
 * GetAsyncKeyState reads the keys held from the X server's keyboard state (XQueryKeymap); of the
 * virtual keys it knows Shift and Ctrl (either side), the ones asked at launch.
 *
 * DwmGetColorizationParameters and DwmGetColorizationColor answer with the accent colour
 * $VELBEREX_WIN32_ACCENT (hex AARRGGBB), else 0xFF0078D7.
 *
 * Build (win32.targets does this before a build and copies the result to the output directory):
 *     gcc -shared -fPIC -O2 -Wall -o libvelberexwin32.so win32.c -lX11 -lpthread
 */
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef int32_t BOOL;
typedef uint32_t UINT;
typedef uintptr_t HWND;

typedef struct { int32_t left, top, right, bottom; } RECT;

typedef struct {
    UINT clrColor, clrAfterGlow, nIntensity, clrAfterGlowBalance, clrBlurBalance,
        clrGlassReflectionIntensity;
    BOOL fOpaque;
} DWM_COLORIZATION_PARAMS;

enum { SWP_NOSIZE = 0x1, SWP_NOMOVE = 0x2, SWP_NOZORDER = 0x4, SWP_SHOWWINDOW = 0x40, SWP_HIDEWINDOW = 0x80 };
enum { SW_HIDE = 0, SW_SHOWNORMAL = 1, SW_SHOWMINIMIZED = 2, SW_MAXIMIZE = 3, SW_MINIMIZE = 6,
       SW_SHOWMINNOACTIVE = 7, SW_RESTORE = 9, SW_FORCEMINIMIZE = 11 };
enum { GWL_EXSTYLE = -20, WS_EX_TOPMOST = 0x8 };
enum { HWND_TOP = 0, HWND_BOTTOM = 1, HWND_TOPMOST = -1 };
#define E_POINTER ((int32_t)0x80004003)

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static Window root;
static int x_failed;
static int (*previous_handler)(Display *, XErrorEvent *);

enum { WM_STATE, NET_WM_STATE, HIDDEN, MAX_HORZ, MAX_VERT, ABOVE, NET_WM_NAME,
       ACTIVE_WINDOW, FRAME_EXTENTS, WM_PID, RESTORE_GEOMETRY, ATOM_COUNT };
static char *atom_names[ATOM_COUNT] = {
    "WM_STATE", "_NET_WM_STATE", "_NET_WM_STATE_HIDDEN", "_NET_WM_STATE_MAXIMIZED_HORZ",
    "_NET_WM_STATE_MAXIMIZED_VERT", "_NET_WM_STATE_ABOVE", "_NET_WM_NAME",
    "_NET_ACTIVE_WINDOW", "_NET_FRAME_EXTENTS", "_NET_WM_PID",
    "_VELBEREX_RESTORE_GEOMETRY" };
static Atom atoms[ATOM_COUNT];

/* X errors on this library's connection (e.g. a handle that is no window) make the call fail;
   errors on other connections (Mono's own) go on to the handler that was there before. */
static int on_x_error(Display *d, XErrorEvent *e)
{
    if (d == dpy) {
        x_failed = 1;
        return 0;
    }
    return previous_handler ? previous_handler(d, e) : 0;
}

/* Every call that talks to X runs between begin() and end(): one connection, one call at a time. */
static int begin(void)
{
    pthread_mutex_lock(&lock);
    if (!dpy && (dpy = XOpenDisplay(NULL)) != NULL) {
        root = DefaultRootWindow(dpy);
        XInternAtoms(dpy, atom_names, ATOM_COUNT, False, atoms);
    }
    if (!dpy) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    x_failed = 0;
    previous_handler = XSetErrorHandler(on_x_error);
    return 1;
}

/* Flushes the requests; returns 0 if any of them failed. */
static int end(void)
{
    XSync(dpy, False);
    XSetErrorHandler(previous_handler);
    int ok = !x_failed;
    pthread_mutex_unlock(&lock);
    return ok;
}

/* Reads up to max 32-bit items of a property; returns their number, or -1 if it is not set. */
static int get_longs(Window w, Atom property, long *out, int max)
{
    Atom type;
    int format;
    unsigned long count, after;
    unsigned char *data = NULL;
    if (XGetWindowProperty(dpy, w, property, 0, max, False, AnyPropertyType, &type, &format,
                           &count, &after, &data) != Success || type == None) {
        if (data) XFree(data);
        return -1;
    }
    int n = format == 32 ? (int)count : 0;
    if (n) memcpy(out, data, n * sizeof(long));
    XFree(data);
    return n;
}

static Window parent_of(Window w)
{
    Window root_return, parent = 0, *children = NULL;
    unsigned int count;
    if (!XQueryTree(dpy, w, &root_return, &parent, &children, &count)) return 0;
    if (children) XFree(children);
    return parent;
}

static int has_wm_state(Window w)
{
    long state;
    return get_longs(w, atoms[WM_STATE], &state, 1) >= 0;
}

/* A window manager is the client that redirects the root window's substructure requests. */
static int wm_running(void)
{
    XWindowAttributes a;
    return XGetWindowAttributes(dpy, root, &a) && (a.all_event_masks & SubstructureRedirectMask);
}

/* The window a window manager manages below a frame: the first one with WM_STATE. */
static Window find_client(Window w)
{
    Window root_return, parent, *children = NULL, found = 0;
    unsigned int count;
    if (has_wm_state(w)) return w;
    if (!XQueryTree(dpy, w, &root_return, &parent, &children, &count)) return 0;
    for (unsigned int i = 0; i < count && !found; i++) found = find_client(children[i]);
    if (children) XFree(children);
    return found;
}

/* The application window in a child of the root: with no window manager, that child itself. */
static Window client_of(Window top)
{
    Window client = wm_running() ? find_client(top) : 0;
    return client ? client : top;
}

static int is_top_level(Window w, Window parent)
{
    return parent == root || has_wm_state(w);
}

/*
 * Finds the top-level window a handle stands for. app is the application's top-level window (the
 * one with the title, which a window manager manages); frame is the child of the root that holds
 * it (app itself when no window manager reparents). Returns 0 for child windows and non-windows.
 */
static int resolve(HWND handle, Window *app, Window *frame)
{
    Window w = (Window)handle, parent;
    if (!w || w == root || !(parent = parent_of(w))) return 0;
    if (!is_top_level(w, parent)) {
        /* Mono's Form.Handle: the client window inside the top-level one. */
        w = parent;
        if (!(parent = parent_of(w)) || !is_top_level(w, parent)) return 0;
    }
    if (parent == root) {
        *frame = w;
        *app = client_of(w);
        return 1;
    }
    *app = *frame = w;
    while (parent && parent != root) {
        *frame = parent;
        parent = parent_of(parent);
    }
    return parent == root;
}

static int has_state(Window w, Atom state)
{
    long list[32];
    int n = get_longs(w, atoms[NET_WM_STATE], list, 32);
    for (int i = 0; i < n; i++)
        if ((Atom)list[i] == state) return 1;
    return 0;
}

/*
 * Adds a state to _NET_WM_STATE or removes it, as a window manager does. A new state goes first:
 * Mono 6.8 on 64-bit reads the list in 4-byte steps and so sees only its first half.
 */
static void set_state(Window w, Atom state, int on)
{
    long current[31], list[32];
    int n = get_longs(w, atoms[NET_WM_STATE], current, 31), kept = 0;
    if (on) list[kept++] = (long)state;
    for (int i = 0; i < n; i++)
        if ((Atom)current[i] != state) list[kept++] = current[i];
    if (kept)
        XChangeProperty(dpy, w, atoms[NET_WM_STATE], XA_ATOM, 32, PropModeReplace,
                        (unsigned char *)list, kept);
    else
        XDeleteProperty(dpy, w, atoms[NET_WM_STATE]);
}

static int is_iconic(Window w)
{
    long state[2];
    return (get_longs(w, atoms[WM_STATE], state, 2) >= 1 && state[0] == IconicState)
        || has_state(w, atoms[HIDDEN]);
}

static int is_zoomed(Window w)
{
    return has_state(w, atoms[MAX_HORZ]) && has_state(w, atoms[MAX_VERT]);
}

/* The rectangle of w, border included, in root coordinates. */
static int outer_rect(Window w, RECT *rect, XWindowAttributes *a)
{
    Window child;
    int x, y;
    if (!w || !XGetWindowAttributes(dpy, w, a)
        || !XTranslateCoordinates(dpy, w, root, -a->border_width, -a->border_width, &x, &y, &child))
        return 0;
    rect->left = x;
    rect->top = y;
    rect->right = x + a->width + 2 * a->border_width;
    rect->bottom = y + a->height + 2 * a->border_width;
    return 1;
}

/* An EWMH request to the window manager about window w. */
static void ask_wm(Window w, Atom type, long l0, long l1, long l2)
{
    XEvent e;
    memset(&e, 0, sizeof e);
    e.xclient.type = ClientMessage;
    e.xclient.window = w;
    e.xclient.message_type = type;
    e.xclient.format = 32;
    e.xclient.data.l[0] = l0;
    e.xclient.data.l[1] = l1;
    e.xclient.data.l[2] = l2;
    e.xclient.data.l[3] = 1; /* source: an application */
    XSendEvent(dpy, root, False, SubstructureRedirectMask | SubstructureNotifyMask, &e);
}

/* A window manager answers asynchronously: wait up to half a second until test(w) == want. */
static void wait_for(Window w, int (*test)(Window), int want)
{
    for (int i = 0; i < 50; i++) {
        XSync(dpy, False);
        if (!test(w) == !want) return;
        usleep(10000);
    }
}

static void minimise(Window app, int wm)
{
    XIconifyWindow(dpy, app, DefaultScreen(dpy));
    if (wm) {
        wait_for(app, is_iconic, 1);
        return;
    }
    long state[2] = { IconicState, None };
    XChangeProperty(dpy, app, atoms[WM_STATE], atoms[WM_STATE], 32, PropModeReplace,
                    (unsigned char *)state, 2);
    set_state(app, atoms[HIDDEN], 1);
    XUnmapWindow(dpy, app);
}

/* Back from minimised or maximised, as SW_RESTORE does. */
static void restore(Window app, int wm)
{
    int iconic = is_iconic(app);
    if (wm) {
        if (iconic) {
            XMapWindow(dpy, app);   /* ICCCM: mapping an iconic window de-iconifies it */
            wait_for(app, is_iconic, 0);
        } else if (is_zoomed(app)) {
            ask_wm(app, atoms[NET_WM_STATE], 0, atoms[MAX_VERT], atoms[MAX_HORZ]);
            wait_for(app, is_zoomed, 0);
        }
        return;
    }
    long geometry[4];
    if (iconic) {
        XDeleteProperty(dpy, app, atoms[WM_STATE]);
        set_state(app, atoms[HIDDEN], 0);
    } else if (is_zoomed(app)) {
        if (get_longs(app, atoms[RESTORE_GEOMETRY], geometry, 4) == 4)
            XMoveResizeWindow(dpy, app, geometry[0], geometry[1], geometry[2], geometry[3]);
        XDeleteProperty(dpy, app, atoms[RESTORE_GEOMETRY]);
        set_state(app, atoms[MAX_HORZ], 0);
        set_state(app, atoms[MAX_VERT], 0);
    }
    XMapWindow(dpy, app);
}

static void maximise(Window app, int wm)
{
    if (wm) {
        XMapWindow(dpy, app);
        ask_wm(app, atoms[NET_WM_STATE], 1, atoms[MAX_VERT], atoms[MAX_HORZ]);
        wait_for(app, is_zoomed, 1);
        return;
    }
    if (is_iconic(app)) restore(app, 0);
    XWindowAttributes a;
    RECT r;
    if (!is_zoomed(app) && outer_rect(app, &r, &a)) {
        long geometry[4] = { r.left, r.top, a.width, a.height };
        XChangeProperty(dpy, app, atoms[RESTORE_GEOMETRY], XA_CARDINAL, 32, PropModeReplace,
                        (unsigned char *)geometry, 4);
    }
    XMoveResizeWindow(dpy, app, 0, 0, DisplayWidth(dpy, DefaultScreen(dpy)),
                      DisplayHeight(dpy, DefaultScreen(dpy)));
    set_state(app, atoms[MAX_HORZ], 1);
    set_state(app, atoms[MAX_VERT], 1);
    XMapWindow(dpy, app);
}

/* ---- Window titles ---------------------------------------------------------------------- */

static int property_is(Window w, Atom property, const char *text)
{
    Atom type;
    int format, same = 0;
    unsigned long count, after;
    unsigned char *data = NULL;
    if (XGetWindowProperty(dpy, w, property, 0, 4096, False, AnyPropertyType, &type, &format,
                           &count, &after, &data) != Success || type == None || format != 8) {
        if (data) XFree(data);
        return -1;
    }
    size_t length = strlen(text);
    if (count == length && memcmp(data, text, length) == 0) {
        same = 1;
    } else if (type == XA_STRING) {
        /* WM_NAME of type STRING is Latin-1: widen each byte to UTF-8 while comparing. */
        const unsigned char *t = (const unsigned char *)text;
        same = 1;
        for (unsigned long i = 0; i < count && same; i++) {
            unsigned int c = data[i];
            if (c < 0x80) {
                same = *t++ == c;
            } else {
                same = t[0] == (0xC0 | c >> 6) && t[1] == (0x80 | (c & 0x3F));
                t += 2;
            }
        }
        same = same && !*t;
    }
    XFree(data);
    return same;
}

static int title_is(Window w, const char *title)
{
    int same = property_is(w, atoms[NET_WM_NAME], title);
    return same >= 0 ? same : property_is(w, XA_WM_NAME, title) == 1;
}

static int class_is(Window w, const char *name)
{
    XClassHint hint = { NULL, NULL };
    if (!XGetClassHint(dpy, w, &hint)) return 0;
    int same = (hint.res_class && strcmp(hint.res_class, name) == 0)
            || (hint.res_name && strcmp(hint.res_name, name) == 0);
    XFree(hint.res_name);
    XFree(hint.res_class);
    return same;
}

/* ---- user32 ----------------------------------------------------------------------------- */

/* Top-level windows from the top of the stacking order down; class and title are UTF-8. */
HWND FindWindow(const char *class_name, const char *title)
{
    Window root_return, parent, *children = NULL, found = 0;
    unsigned int count;
    if (!begin()) return 0;
    if (XQueryTree(dpy, root, &root_return, &parent, &children, &count)) {
        for (unsigned int i = count; i-- > 0 && !found;) {
            Window app = client_of(children[i]);
            if ((!title || title_is(app, title)) && (!class_name || !*class_name || class_is(app, class_name)))
                found = app;
        }
        if (children) XFree(children);
    }
    end();
    return found;
}

HWND FindWindowA(const char *class_name, const char *title) { return FindWindow(class_name, title); }

/* The frame's rectangle in root coordinates; for a child window, its own rectangle. */
BOOL GetWindowRect(HWND handle, RECT *rect)
{
    Window app, frame;
    XWindowAttributes a;
    if (!rect || !begin()) return 0;
    int ok = outer_rect(resolve(handle, &app, &frame) ? frame : (Window)handle, rect, &a);
    return end() && ok;
}

/*
 * Moves and sizes a top-level window; cx and cy include the frame. Of the insert-after handles,
 * HWND_TOP and HWND_TOPMOST raise the window and HWND_BOTTOM lowers it; placing it below another
 * window is not stood in for.
 */
BOOL SetWindowPos(HWND handle, HWND insert_after, int x, int y, int cx, int cy, UINT flags)
{
    Window app, frame;
    if (!begin()) return 0;
    int ok = resolve(handle, &app, &frame);
    if (ok) {
        XWindowChanges changes;
        unsigned int mask = 0;
        long extents[4] = { 0, 0, 0, 0 };   /* left, right, top, bottom */
        if (app != frame) get_longs(app, atoms[FRAME_EXTENTS], extents, 4);
        if (!(flags & SWP_NOMOVE)) {
            changes.x = x;
            changes.y = y;
            mask |= CWX | CWY;
        }
        if (!(flags & SWP_NOSIZE)) {
            changes.width = cx - extents[0] - extents[1] > 0 ? cx - extents[0] - extents[1] : 1;
            changes.height = cy - extents[2] - extents[3] > 0 ? cy - extents[2] - extents[3] : 1;
            mask |= CWWidth | CWHeight;
        }
        if (!(flags & SWP_NOZORDER)) {
            intptr_t after = (intptr_t)insert_after;
            if (after == HWND_TOP || after == HWND_TOPMOST || after == HWND_BOTTOM) {
                changes.stack_mode = after == HWND_BOTTOM ? Below : Above;
                mask |= CWStackMode;
            }
        }
        if (mask) XConfigureWindow(dpy, app, mask, &changes);
        if (flags & SWP_SHOWWINDOW) XMapWindow(dpy, app);
        else if (flags & SWP_HIDEWINDOW) XUnmapWindow(dpy, app);
        /* A window manager moves the frame in its own time: wait up to half a second for it. */
        int wait = (mask & (CWX | CWWidth)) && wm_running();
        for (int i = 0; i < 50 && wait; i++) {
            RECT r;
            XWindowAttributes a;
            XSync(dpy, False);
            if (outer_rect(frame, &r, &a) && ((flags & SWP_NOMOVE) || (r.left == x && r.top == y))
                && ((flags & SWP_NOSIZE) || (r.right - r.left == cx && r.bottom - r.top == cy)))
                break;
            usleep(10000);
        }
    }
    return end() && ok;
}

/* Returns whether the window was visible (a minimised window counts) before the call. */
BOOL ShowWindow(HWND handle, int command)
{
    Window app, frame;
    XWindowAttributes a;
    int was_visible = 0;
    if (!begin()) return 0;
    if (resolve(handle, &app, &frame)) {
        int wm = wm_running();
        was_visible = (XGetWindowAttributes(dpy, app, &a) && a.map_state != IsUnmapped) || is_iconic(app);
        switch (command) {
        case SW_HIDE: XUnmapWindow(dpy, app); break;
        case SW_SHOWMINIMIZED: case SW_MINIMIZE: case SW_SHOWMINNOACTIVE: case SW_FORCEMINIMIZE:
            minimise(app, wm);
            break;
        case SW_MAXIMIZE: maximise(app, wm); break;
        case SW_SHOWNORMAL: case SW_RESTORE: restore(app, wm); break;
        default: XMapWindow(dpy, app); break;
        }
    }
    end();
    return was_visible;
}

BOOL IsIconic(HWND handle)
{
    Window app, frame;
    if (!begin()) return 0;
    int iconic = resolve(handle, &app, &frame) && is_iconic(app);
    return end() && iconic;
}

BOOL IsZoomed(HWND handle)
{
    Window app, frame;
    if (!begin()) return 0;
    int zoomed = resolve(handle, &app, &frame) && is_zoomed(app);
    return end() && zoomed;
}

/* Raises the window and gives it the keyboard focus (through the window manager if one runs). */
BOOL SetForegroundWindow(HWND handle)
{
    Window app, frame;
    XWindowAttributes a;
    if (!begin()) return 0;
    int ok = resolve(handle, &app, &frame);
    if (ok && wm_running()) {
        ask_wm(app, atoms[ACTIVE_WINDOW], 1, CurrentTime, 0);
    } else if (ok) {
        XRaiseWindow(dpy, frame);
        if (XGetWindowAttributes(dpy, app, &a) && a.map_state == IsViewable)
            XSetInputFocus(dpy, app, RevertToParent, CurrentTime);
    }
    return end() && ok;
}

BOOL BringWindowToTop(HWND handle)
{
    Window app, frame;
    if (!begin()) return 0;
    int ok = resolve(handle, &app, &frame);
    if (ok) XRaiseWindow(dpy, frame);
    return end() && ok;
}

/* The top-level window that holds the keyboard focus. */
HWND GetForegroundWindow(void)
{
    Window focus, app = 0, frame;
    int revert;
    if (!begin()) return 0;
    XGetInputFocus(dpy, &focus, &revert);
    for (Window w = focus; w > PointerRoot && w != root && !app; w = parent_of(w))
        if (!resolve(w, &app, &frame)) app = 0;
    end();
    return app;
}

/* X knows processes, not threads: the process id (_NET_WM_PID) stands for the thread id too. */
UINT GetWindowThreadProcessId(HWND handle, UINT *process_id)
{
    Window app, frame;
    long pid = 0;
    if (!begin()) return 0;
    if (!resolve(handle, &app, &frame) || get_longs(app, atoms[WM_PID], &pid, 1) != 1) pid = 0;
    end();
    if (process_id) *process_id = (UINT)pid;
    return (UINT)pid;
}

/* X has no per-thread input state to share. */
BOOL AttachThreadInput(UINT thread, UINT to_thread, BOOL attach)
{
    return 1;
}

/* Only GWL_EXSTYLE is read, and of it only WS_EX_TOPMOST (_NET_WM_STATE_ABOVE). */
int32_t GetWindowLong(HWND handle, int index)
{
    Window app, frame;
    if (index != GWL_EXSTYLE || !begin()) return 0;
    int topmost = resolve(handle, &app, &frame) && has_state(app, atoms[ABOVE]);
    end();
    return topmost ? WS_EX_TOPMOST : 0;
}

int32_t GetWindowLongA(HWND handle, int index) { return GetWindowLong(handle, index); }

/* Messages sent to a window. The one a job reaches is WM_SETREDRAW (0x000B, SuspendDrawing/ResumeDrawing): Mono
 * draws its controls itself and has no redraw switch in X, so it is taken as handled (0), as Windows answers it. No
 * other message is understood here: 0. */
intptr_t SendMessage(HWND handle, UINT message, uintptr_t wparam, intptr_t lparam)
{
    return 0;
}

/* Scroll bars of Mono's controls are its own managed controls, not X windows: there is no native position to read or set. */
int32_t GetScrollPos(HWND handle, int bar) { return 0; }
int32_t SetScrollPos(HWND handle, int bar, int position, BOOL redraw) { return 0; }

/*
 * Windows lets one window at a time be locked against drawing: a second lock fails while one is
 * held, and a NULL handle releases it. The stand-in keeps that bookkeeping. Mono paints through its
 * own X11 driver, so drawing into the locked window is not held back.
 */
static HWND locked_window;

BOOL LockWindowUpdate(HWND handle)
{
    Window w = (Window)handle, root_return, parent, *children = NULL;
    unsigned int count;
    int ok;
    if (!begin()) return 0;
    if (!w) {
        ok = 1;
        locked_window = 0;
    } else {
        ok = !locked_window && XQueryTree(dpy, w, &root_return, &parent, &children, &count);
        if (children) XFree(children);
        if (ok) locked_window = handle;
    }
    return end() && ok;
}

/* The high bit is set while the key is held: VK_SHIFT (0x10) or VK_CONTROL (0x11), either side.
   Other keys read as not held. */
int16_t GetAsyncKeyState(int vkey)
{
    KeySym sides[2] = { vkey == 0x10 ? XK_Shift_L : vkey == 0x11 ? XK_Control_L : NoSymbol,
                        vkey == 0x10 ? XK_Shift_R : vkey == 0x11 ? XK_Control_R : NoSymbol };
    char keys[32];
    int held = 0;
    if (!sides[0] || !begin()) return 0;
    XQueryKeymap(dpy, keys);
    for (int i = 0; i < 2; i++) {
        KeyCode code = XKeysymToKeycode(dpy, sides[i]);
        held |= code && (keys[code / 8] & (1 << (code % 8)));
    }
    return end() && held ? (int16_t)0x8000 : 0;
}

/* Stand-in for a log-off, restart or power-off request: it only logs the request. */
BOOL ExitWindowsEx(UINT flags, UINT reason)
{
    const char *path = getenv("VELBEREX_WIN32_LOG");
    FILE *log = fopen(path && *path ? path : "/tmp/velberex-win32-power.log", "a");
    if (!log) return 0;
    int written = fprintf(log, "ExitWindowsEx flags=0x%08X reason=0x%08X\n", flags, reason) > 0;
    return (fclose(log) == 0) && written;
}

/* ---- dwmapi ----------------------------------------------------------------------------- */

static UINT accent_colour(void)
{
    const char *text = getenv("VELBEREX_WIN32_ACCENT");
    return text && *text ? (UINT)strtoul(text, NULL, 16) : 0xFF0078D7u;
}

/* dwmapi ordinal 127; the .dll.config maps "#127" to this name. */
int32_t DwmGetColorizationParameters(DWM_COLORIZATION_PARAMS *parameters)
{
    if (!parameters) return E_POINTER;
    memset(parameters, 0, sizeof *parameters);
    parameters->clrColor = parameters->clrAfterGlow = accent_colour();
    parameters->nIntensity = 50;
    parameters->clrAfterGlowBalance = 10;
    parameters->clrBlurBalance = 1;
    parameters->clrGlassReflectionIntensity = 50;
    return 0;
}

int32_t DwmGetColorizationColor(UINT *colour, BOOL *opaque_blend)
{
    if (!colour || !opaque_blend) return E_POINTER;
    *colour = accent_colour();
    *opaque_blend = 0;
    return 0;
}
