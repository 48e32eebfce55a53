/* Shared helper for the SDK stand-ins: posts a window message to a Mono
 * Windows Forms window (an X window id) as an X11 ClientMessage. */
#ifndef POSTMSG_H
#define POSTMSG_H

/* Returns 1 when the message was sent, 0 when hwnd is 0 or there is no display. */
int post_window_message(unsigned long hwnd, unsigned int msg, long wparam, long lparam);

#endif
