/* Shared helper for the SDK stand-ins (not an SDK itself): posts a Win32-style
 * window message to a Mono Windows Forms window. Under Mono on X11 a window
 * handle is the X window id, and Mono turns a ClientMessage of type
 * _SWF_PostMessageAtom into a posted message (msg, wParam, lParam). */
#include <pthread.h>
#include <X11/Xlib.h>
#include "postmsg.h"

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static Atom post_atom;

int post_window_message(unsigned long hwnd, unsigned int msg, long wparam, long lparam)
{
    XEvent ev = {0};
    int ok = 0;

    if (hwnd == 0)
        return 0;
    pthread_mutex_lock(&lock);
    if (!dpy) {
        dpy = XOpenDisplay(NULL);
        if (dpy)
            post_atom = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    }
    if (dpy) {
        ev.xclient.type = ClientMessage;
        ev.xclient.display = dpy;
        ev.xclient.window = hwnd;
        ev.xclient.message_type = post_atom;
        ev.xclient.format = 32;
        ev.xclient.data.l[0] = (long)hwnd;
        ev.xclient.data.l[1] = (long)msg;
        ev.xclient.data.l[2] = wparam;
        ev.xclient.data.l[3] = lparam;
        ok = XSendEvent(dpy, hwnd, False, 0, &ev) != 0;
        XFlush(dpy);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}
