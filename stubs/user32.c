/*
 * Stand-in for Windows' user32.dll, which no machine here has: the two calls that
 * Common.CloseWindow makes. FindWindow finds a window by its title on the X display: a title
 * matches when it equals the caller's either as stored (XFetchName) or as converted to UTF-8
 * (a title stored as COMPOUND_TEXT or UTF8_STRING, as a client in a UTF-8 locale stores Chinese);
 * PostMessage turns WM_CLOSE into the X window manager's WM_DELETE_WINDOW request.
 * The test build compiles it with gcc -lX11 into libuser32.dll.so, the name under which
 * net10.0 on Linux finds "user32.dll".
 */
#include <stdint.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

#define WM_CLOSE 0x0010

static int ignore_error(Display *display, XErrorEvent *error)
{
    return 0;
}

static Display *open_display(void)
{
    static Display *display;
    if (!display)
    {
        display = XOpenDisplay(NULL);
        /* A window may go away between FindWindow and PostMessage: that is no reason to end the process. */
        XSetErrorHandler(ignore_error);
    }
    return display;
}

static Window find_window(Display *display, Window window, const char *title)
{
    char *name = NULL, **list = NULL;
    XTextProperty property;
    int same = 0, n;
    Window root, parent, *children = NULL, found = 0;
    unsigned int count, i;

    if (XFetchName(display, window, &name) && name)
    {
        same = strcmp(name, title) == 0;
        XFree(name);
    }
    if (!same && XGetWMName(display, window, &property))
    {
        if (Xutf8TextPropertyToTextList(display, &property, &list, &n) >= Success && list)
        {
            same = n > 0 && strcmp(list[0], title) == 0;
            XFreeStringList(list);
        }
        XFree(property.value);
    }
    if (same)
        return window;
    if (XQueryTree(display, window, &root, &parent, &children, &count))
    {
        for (i = 0; i < count && !found; i++)
            found = find_window(display, children[i], title);
        if (children)
            XFree(children);
    }
    return found;
}

intptr_t FindWindow(const char *lpClassName, const char *lpWindowName)
{
    Display *display = open_display();
    if (!display || !lpWindowName)
        return 0;
    return (intptr_t)find_window(display, DefaultRootWindow(display), lpWindowName);
}

int PostMessage(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    Display *display = open_display();
    XEvent event;

    if (!display || !hWnd || msg != WM_CLOSE)
        return 0;
    memset(&event, 0, sizeof event);
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)hWnd;
    event.xclient.message_type = XInternAtom(display, "WM_PROTOCOLS", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = XInternAtom(display, "WM_DELETE_WINDOW", False);
    event.xclient.data.l[1] = CurrentTime;
    XSendEvent(display, (Window)hWnd, False, NoEventMask, &event);
    XFlush(display);
    return 1;
}
