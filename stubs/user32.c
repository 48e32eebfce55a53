/* Stand-in for user32.dll, the Win32 window calls that the program reaches under Mono/X11
 * (src/DVCiHD/DVCi2HDmain.Members.cs, PelnoVoHelpers.cs, setup_ipsrc2's Util).
 * Windows are X windows: FindWindow looks a title up among the top-level X windows, and
 * SendMessage / PostThreadMessage post the message as postmsg.c does. The shell and power
 * calls (shutdown block, flash, foreground, show) have nothing to do here and succeed;
 * the desktop window is the X root window. */
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include "postmsg.h"

static Window find_title(Display *dpy, Window w, const char *title, int depth)
{
    char *name = NULL;
    if (XFetchName(dpy, w, &name) && name) {
        int same = strcmp(name, title) == 0;
        XFree(name);
        if (same) return w;
    }
    Window root, parent, *kids = NULL, found = 0;
    unsigned int n = 0;
    if (depth < 3 && XQueryTree(dpy, w, &root, &parent, &kids, &n)) {
        for (unsigned int i = 0; i < n && !found; i++) found = find_title(dpy, kids[i], title, depth + 1);
        if (kids) XFree(kids);
    }
    return found;
}

void *FindWindow(const char *cls, const char *title)
{
    (void)cls;
    if (!title) return 0;
    Display *dpy = XOpenDisplay(NULL);
    if (!dpy) return 0;
    Window w = find_title(dpy, DefaultRootWindow(dpy), title, 0);
    XCloseDisplay(dpy);
    return (void *)w;
}

long SendMessage(void *hwnd, int msg, long wparam, long lparam)
{
    post_window_message((unsigned long)hwnd, (unsigned int)msg, wparam, lparam);
    return 0;
}

/* A thread id is no X window: there is nothing to post to. */
int PostThreadMessage(unsigned int thread, unsigned int msg, long wparam, long lparam)
{
    (void)thread; (void)msg; (void)wparam; (void)lparam;
    return 0;
}

void *GetDesktopWindow(void)
{
    Display *dpy = XOpenDisplay(NULL);
    if (!dpy) return 0;
    Window root = DefaultRootWindow(dpy);
    XCloseDisplay(dpy);
    return (void *)root;
}

int ShowWindow(void *hwnd, int cmd) { (void)hwnd; (void)cmd; return 1; }
int ShutdownBlockReasonCreate(void *hwnd, const void *reason) { (void)hwnd; (void)reason; return 1; }
int ShutdownBlockReasonDestroy(void *hwnd) { (void)hwnd; return 1; }
int FlashWindow(void *hwnd, int invert) { (void)hwnd; (void)invert; return 1; }
int SetForegroundWindow(void *hwnd) { (void)hwnd; return 1; }
