/* Replaces: user32.dll's window functions that WinApiUtil and TCMouseHook declare, over X11 (the
   display named by $DISPLAY; with none they fail as Win32 does for a bad window). An HWND is an X
   window id: Mono's X11 WinForms driver gives a Form's Handle as the X id of its client window,
   whose parent (the "whole" window) holds the title; WindowFromPoint and FindWindowEx give the
   top-level client (the window with WM_STATE, or the top window itself where no window manager
   runs). Cross-process SendMessage (WM_COPYDATA) and hooks are not supported: SendMessage returns
   0, as for an unhandled message, and SetWindowsHookEx fails. */
#include <errno.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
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

/* The title (_NET_WM_NAME, else WM_NAME, which may be Latin-1) as malloc'd UTF-8; NULL when none. */
static char *title_of(Window hwnd)
{
    Atom net_name = XInternAtom(dpy, "_NET_WM_NAME", False), type;
    Window w;
    unsigned long n, i;
    unsigned char *data = NULL;
    char *s = NULL, *p;
    if ((w = with_prop(hwnd, net_name)) && (data = get_prop(w, net_name, &type, &n))) {
        s = strdup((char *)data);
    } else if ((w = with_prop(hwnd, XA_WM_NAME)) && (data = get_prop(w, XA_WM_NAME, &type, &n))) {
        if (type != XA_STRING) s = strdup((char *)data);
        else if ((s = p = malloc(n * 2 + 1))) {
            for (i = 0; i < n; i++) {
                if (data[i] < 0x80) *p++ = data[i];
                else { *p++ = 0xC0 | data[i] >> 6; *p++ = 0x80 | (data[i] & 0x3F); }
            }
            *p = 0;
        }
    }
    if (data) XFree(data);
    return s;
}

/* The class part of WM_CLASS as malloc'd text; NULL when none. */
static char *class_of(Window hwnd)
{
    XClassHint hint = { NULL, NULL };
    Window w;
    char *s = NULL;
    if ((w = with_prop(hwnd, XA_WM_CLASS)) && XGetClassHint(dpy, w, &hint) && hint.res_class) s = strdup(hint.res_class);
    if (hint.res_name) XFree(hint.res_name);
    if (hint.res_class) XFree(hint.res_class);
    return s;
}

/* Copies text into a UTF-16 buffer of max units and frees it; the units copied. */
static int copy_text(char *s, WCHAR *out, int max)
{
    int n = s ? utf8_to_utf16(s, out, max) : 0;
    free(s);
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

/* The title; the characters copied, 0 when there is none. */
int GetWindowText(void *hWnd, WCHAR *lpString, int nMaxCount)
{
    char *s;
    if (!lpString || nMaxCount <= 0) return 0;
    lpString[0] = 0;
    if (!hWnd || !x_begin()) return 0;
    s = title_of((Window)hWnd);
    if (!x_end()) { free(s); return 0; }
    return copy_text(s, lpString, nMaxCount);
}

/* The class part of WM_CLASS; the characters copied, 0 when there is none. */
int GetClassName(void *hWnd, WCHAR *lpClassName, int nMaxCount)
{
    char *s;
    if (!lpClassName || nMaxCount <= 0) return 0;
    lpClassName[0] = 0;
    if (!hWnd || !x_begin()) return 0;
    s = class_of((Window)hWnd);
    if (!x_end()) { free(s); return 0; }
    return copy_text(s, lpClassName, nMaxCount);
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

static int matches(Window w, const char *cls, const char *name)
{
    char *c = cls ? class_of(w) : NULL, *t = name ? title_of(w) : NULL;
    int ok = (!cls || (c && !strcasecmp(c, cls))) && (!name || (t && !strcmp(t, name)));
    free(c);
    free(t);
    return ok;
}

/* The next child of hwndParent after hwndChildAfter (the first when NULL), topmost first, whose
   class and title match where given. With no parent, the shown top-level windows, each as
   WindowFromPoint gives it: X keeps unmapped helper windows at the top level that no Windows
   program lists. */
void *FindWindowEx(void *hwndParent, void *hwndChildAfter, const WCHAR *lpszClass, const WCHAR *lpszWindow)
{
    Window root, parent, *children = NULL, w, found = 0;
    XWindowAttributes at;
    unsigned int n, i;
    char *cls = utf16_to_utf8(lpszClass), *name = utf16_to_utf8(lpszWindow);
    int after = !hwndChildAfter;
    if (x_begin()) {
        if (XQueryTree(dpy, hwndParent ? (Window)hwndParent : DefaultRootWindow(dpy), &root, &parent, &children, &n)) {
            for (i = n; i-- > 0 && !found;) {
                w = children[i];
                if (!hwndParent) {
                    if (!XGetWindowAttributes(dpy, w, &at) || at.map_state != IsViewable || at.class != InputOutput) continue;
                    if (!(w = client_of(w, XInternAtom(dpy, "WM_STATE", False)))) w = children[i];
                }
                if (!after) after = w == (Window)hwndChildAfter;
                else if (matches(w, cls, name)) found = w;
            }
            if (children) XFree(children);
        }
        if (!x_end()) found = 0;
    }
    free(cls);
    free(name);
    return (void *)found;
}

/* Hooks are not supported here: SetWindowsHookEx fails with ERROR_NOT_SUPPORTED as its last
   error (Mono reads errno for SetLastError), so no hook handle ever reaches the other two. */
void *SetWindowsHookEx(int idHook, void *lpfn, void *hMod, unsigned int dwThreadId)
{
    (void)idHook; (void)lpfn; (void)hMod; (void)dwThreadId;
    errno = ERROR_NOT_SUPPORTED;
    return NULL;
}

int UnhookWindowsHookEx(void *hhk)
{
    (void)hhk;
    errno = ERROR_INVALID_HANDLE;
    return 0;
}

void *CallNextHookEx(void *hhk, int nCode, void *wParam, void *lParam)
{
    (void)hhk; (void)nCode; (void)wParam; (void)lParam;
    return NULL;
}

void *SendMessage(void *hWnd, int Msg, void *wParam, void *lParam)
{
    (void)hWnd; (void)Msg; (void)wParam; (void)lParam;
    return NULL;
}
