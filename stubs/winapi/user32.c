/* Replaces: user32.dll's window functions that WinApiUtil declares, over X11 (the display named by
   $DISPLAY; with none they fail as Win32 does for a bad window). An HWND is an X window id: Mono's
   X11 WinForms driver gives a Form's Handle as the X id of its client window, whose parent (the
   "whole" window) holds the title, and WindowFromPoint returns the top-level
   client (the window with WM_STATE, or the top window itself where no window manager runs).
   Cross-process SendMessage (WM_COPYDATA) is not supported: it returns 0, as an unhandled
   message does. Global hooks (TCMouseHook's WH_MOUSE_LL) are not supported either:
   SetWindowsHookEx fails and sets the last error (errno, which Mono reports as it). */
#include <errno.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/Xlibint.h>
#include <X11/extensions/XResproto.h>
#include "winapi.h"

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { int x, y; } POINT;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static int x_failed;
static int (*old_handler)(Display *, XErrorEvent *);

/* Errors on our connection (a window that is gone) make the call fail instead of ending the process. */
static int on_error(Display *d, XErrorEvent *e)
{
    if (d == dpy) { x_failed = 1; return 0; }
    return old_handler ? old_handler(d, e) : 0;
}

static Display *x_begin(void)
{
    pthread_mutex_lock(&lock);
    if (!dpy) dpy = XOpenDisplay(NULL);
    if (!dpy) { pthread_mutex_unlock(&lock); return NULL; }
    x_failed = 0;
    old_handler = XSetErrorHandler(on_error);
    return dpy;
}

/* Nonzero when no request since x_begin failed. */
static int x_end(void)
{
    int ok;
    XSync(dpy, False);
    XSetErrorHandler(old_handler);
    ok = !x_failed;
    pthread_mutex_unlock(&lock);
    return ok;
}

static Window parent_of(Window w)
{
    Window root, parent = 0, *children = NULL;
    unsigned int n;
    if (!XQueryTree(dpy, w, &root, &parent, &children, &n)) return 0;
    if (children) XFree(children);
    return parent;
}

/* The child of the root that holds w (the window manager's frame, if any); w for the root. */
static Window top_of(Window w)
{
    Window root = DefaultRootWindow(dpy), p = 0;
    while (w != root && (p = parent_of(w)) && p != root) w = p;
    return p || w == root ? w : 0;
}

static int has_prop(Window w, Atom a)
{
    int n = 0, i;
    Atom *props = XListProperties(dpy, w, &n);
    for (i = 0; i < n && props[i] != a; i++) ;
    if (props) XFree(props);
    return i < n;
}

/* w or its nearest ancestor below the root that has the property; 0 when none has it. */
static Window with_prop(Window w, Atom a)
{
    Window root = DefaultRootWindow(dpy);
    for (; w && w != root; w = parent_of(w)) if (has_prop(w, a)) return w;
    return 0;
}

/* The window with WM_STATE inside a top window (the application's own top-level window). */
static Window client_of(Window w, Atom wm_state)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int n, i;
    if (has_prop(w, wm_state)) return w;
    if (!XQueryTree(dpy, w, &root, &parent, &children, &n)) return 0;
    for (i = 0; i < n && !found; i++) found = client_of(children[i], wm_state);
    if (children) XFree(children);
    return found;
}

/* The property's bytes (NUL-terminated, for XFree) and its type; NULL when absent. */
static unsigned char *get_prop(Window w, Atom a, Atom *type, unsigned long *n)
{
    int format;
    unsigned long after;
    unsigned char *data = NULL;
    if (XGetWindowProperty(dpy, w, a, 0, 65536, False, AnyPropertyType, type, &format, n, &after, &data) != Success || !data) return NULL;
    return data;
}

/* Copies UTF-8 (or Latin-1) text into a UTF-16 buffer of max units; the units copied. */
static int copy_text(const char *s, int latin1, WCHAR *out, int max)
{
    int n = 0;
    if (!latin1) return utf8_to_utf16(s, out, max);
    for (; s[n] && n < max - 1; n++) out[n] = (unsigned char)s[n];
    out[n] = 0;
    return n;
}

/* The frame of the top-level window that holds hWnd, in root coordinates; nonzero on success. */
int GetWindowRect(void *hWnd, RECT *lpRect)
{
    XWindowAttributes at;
    Window top;
    int ok = 0;
    if (!hWnd || !lpRect || !x_begin()) return 0;
    if ((top = top_of((Window)hWnd)) && XGetWindowAttributes(dpy, top, &at)) {
        lpRect->left = at.x;
        lpRect->top = at.y;
        lpRect->right = at.x + at.width + 2 * at.border_width;
        lpRect->bottom = at.y + at.height + 2 * at.border_width;
        ok = 1;
    }
    return x_end() && ok;
}

/* The title (_NET_WM_NAME, else WM_NAME); the characters copied, 0 when there is none. */
int GetWindowText(void *hWnd, WCHAR *lpString, int nMaxCount)
{
    Atom net_name, type;
    Window w;
    unsigned long n;
    unsigned char *data = NULL;
    int len = 0;
    if (!lpString || nMaxCount <= 0) return 0;
    lpString[0] = 0;
    if (!hWnd || !x_begin()) return 0;
    net_name = XInternAtom(dpy, "_NET_WM_NAME", False);
    if ((w = with_prop((Window)hWnd, net_name)) && (data = get_prop(w, net_name, &type, &n)))
        len = copy_text((char *)data, 0, lpString, nMaxCount);
    else if ((w = with_prop((Window)hWnd, XA_WM_NAME)) && (data = get_prop(w, XA_WM_NAME, &type, &n)))
        len = copy_text((char *)data, type == XA_STRING, lpString, nMaxCount);
    if (data) XFree(data);
    return x_end() ? len : 0;
}

/* The class part of WM_CLASS; the characters copied, 0 when there is none. */
int GetClassName(void *hWnd, WCHAR *lpClassName, int nMaxCount)
{
    XClassHint hint = { NULL, NULL };
    Window w;
    int len = 0;
    if (!lpClassName || nMaxCount <= 0) return 0;
    lpClassName[0] = 0;
    if (!hWnd || !x_begin()) return 0;
    if ((w = with_prop((Window)hWnd, XA_WM_CLASS)) && XGetClassHint(dpy, w, &hint) && hint.res_class)
        len = copy_text(hint.res_class, 0, lpClassName, nMaxCount);
    if (hint.res_name) XFree(hint.res_name);
    if (hint.res_class) XFree(hint.res_class);
    return x_end() ? len : 0;
}

/* The process of the X client that made the window, asked of the X-Resource extension (the
   server knows it for local clients); 0 when unknown. For windows without _NET_WM_PID, such as
   Mono's. libXRes is not needed for this one request. */
static int client_pid(Window w)
{
    int opcode, event, error, pid = 0;
    xXResQueryClientIdsReq *req;
    xXResQueryClientIdsReply rep;
    CARD32 spec[2] = { (CARD32)w, X_XResLocalClientPIDMask }, value[4];
    if (!XQueryExtension(dpy, "X-Resource", &opcode, &event, &error)) return 0;
    LockDisplay(dpy);
    GetReq(XResQueryClientIds, req);
    req->reqType = opcode;
    req->XResReqType = X_XResQueryClientIds;
    req->length += 2;
    req->numSpecs = 1;
    Data(dpy, (char *)spec, sizeof spec);
    if (_XReply(dpy, (xReply *)&rep, 0, xFalse)) {
        if (rep.numIds >= 1 && rep.length >= 4) {
            _XRead(dpy, (char *)value, sizeof value);
            if (value[1] == X_XResLocalClientPIDMask) pid = value[3];
            _XEatDataWords(dpy, rep.length - 4);
        } else {
            _XEatDataWords(dpy, rep.length);
        }
    }
    UnlockDisplay(dpy);
    SyncHandle();
    return pid;
}

/* _NET_WM_PID, else the window's X client's process, into *lpdwProcessId; returns the id of the process's main thread (on Linux the
   same number), 0 when the window tells no process. */
unsigned int GetWindowThreadProcessId(void *hWnd, int *lpdwProcessId)
{
    Atom net_pid, type;
    Window w;
    unsigned long n;
    unsigned char *data = NULL;
    int pid = 0;
    if (hWnd && x_begin()) {
        net_pid = XInternAtom(dpy, "_NET_WM_PID", False);
        if ((w = with_prop((Window)hWnd, net_pid)) && (data = get_prop(w, net_pid, &type, &n)) && type == XA_CARDINAL && n == 1)
            pid = (int)*(long *)data;
        else
            pid = client_pid((Window)hWnd);
        if (data) XFree(data);
        if (!x_end()) pid = 0;
    }
    if (lpdwProcessId) *lpdwProcessId = pid;
    return pid;
}

/* The top-level window under the point (topmost first), NULL when there is none. */
void *WindowFromPoint(POINT Point)
{
    Window root, parent, *children = NULL, found = 0;
    XWindowAttributes at;
    unsigned int n, i;
    if (!x_begin()) return NULL;
    if (XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &n)) {
        for (i = n; i-- > 0 && !found;) {
            if (!XGetWindowAttributes(dpy, children[i], &at) || at.map_state != IsViewable || at.class != InputOutput) continue;
            if (Point.x >= at.x && Point.x < at.x + at.width + 2 * at.border_width
                && Point.y >= at.y && Point.y < at.y + at.height + 2 * at.border_width) {
                found = client_of(children[i], XInternAtom(dpy, "WM_STATE", False));
                if (!found) found = children[i];
            }
        }
        if (children) XFree(children);
    }
    return x_end() ? (void *)found : NULL;
}

/* The parent window; NULL for a top-level window (its parent is the root or a frame). */
void *GetParent(void *hWnd)
{
    Window p = 0;
    if (!hWnd || !x_begin()) return NULL;
    if (!has_prop((Window)hWnd, XInternAtom(dpy, "WM_STATE", False))) p = parent_of((Window)hWnd);
    if (p == DefaultRootWindow(dpy)) p = 0;
    return x_end() ? (void *)p : NULL;
}

void *SendMessage(void *hWnd, int Msg, void *wParam, void *lParam)
{
    (void)hWnd; (void)Msg; (void)wParam; (void)lParam;
    return NULL;
}

void *SetWindowsHookEx(int idHook, void *lpfn, void *hMod, unsigned int dwThreadId)
{
    (void)idHook; (void)lpfn; (void)hMod; (void)dwThreadId;
    errno = 120; /* ERROR_CALL_NOT_IMPLEMENTED: Mono reads errno as the Win32 last error */
    return NULL;
}

int UnhookWindowsHookEx(void *hhk)
{
    (void)hhk;
    return 0;
}

void *CallNextHookEx(void *hhk, int nCode, void *wParam, void *lParam)
{
    (void)hhk; (void)nCode; (void)wParam; (void)lParam;
    return NULL;
}
