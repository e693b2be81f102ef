/* Stand-in for the window functions of Windows' user32.dll that RDPWin calls, over X11 (Xvfb):
   a window is a top-level X window, its process comes from the X-Resource extension, and
   PrintWindow draws the window's pixels into the GDI+ graphics that Mono hands out as the HDC. */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/extensions/XRes.h>

#define PixelFormat32bppRGB 0x00022009

typedef int (*EnumWindowsProc)(void *hwnd, int lParam);

/* libgdiplus, which Mono's System.Drawing runs on: its HDC is the graphics itself. */
extern int GdipGetDC(void *graphics, void **hdc);
extern int GdipReleaseDC(void *graphics, void *hdc);
extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
extern int GdipDrawImageI(void *graphics, void *image, int x, int y);
extern int GdipDisposeImage(void *image);

static int ignore_error(Display *display, XErrorEvent *error)
{
    return 0;
}

static Display *display(void)
{
    static Display *opened;
    if (!opened && (opened = XOpenDisplay(NULL)))
        XSetErrorHandler(ignore_error);
    return opened;
}

static int attributes(void *hwnd, XWindowAttributes *window)
{
    return display() && XGetWindowAttributes(display(), (Window)hwnd, window);
}

int EnumWindows(EnumWindowsProc enumerationProc, int lParam)
{
    Window root, parent, *children = NULL;
    unsigned int count, i;
    if (!display() || !XQueryTree(display(), DefaultRootWindow(display()), &root, &parent, &children, &count))
        return 0;
    for (i = 0; i < count && enumerationProc((void *)children[i], lParam); i++)
        ;
    if (children)
        XFree(children);
    return 1;
}

int GetWindowThreadProcessId(void *hwnd, int *processId)
{
    XResClientIdSpec spec = { (XID)hwnd, XRES_CLIENT_ID_PID_MASK };
    XResClientIdValue *ids = NULL;
    long count, i;
    *processId = 0;
    if (display() && XResQueryClientIds(display(), 1, &spec, &count, &ids) == Success) {
        for (i = 0; i < count; i++)
            if (XResGetClientPid(&ids[i]) > 0)
                *processId = XResGetClientPid(&ids[i]);
        XResClientIdsDestroy(count, ids);
    }
    return *processId; /* a process's main thread has the process's id */
}

int IsWindow(void *hwnd)
{
    XWindowAttributes window;
    return attributes(hwnd, &window);
}

int IsWindowVisible(void *hwnd)
{
    XWindowAttributes window;
    return attributes(hwnd, &window) && window.map_state == IsViewable;
}

int GetWindowRect(void *hwnd, int *rect)
{
    XWindowAttributes window;
    if (!attributes(hwnd, &window))
        return 0;
    rect[0] = window.x;
    rect[1] = window.y;
    rect[2] = window.x + window.width;
    rect[3] = window.y + window.height;
    return 1;
}

int GetWindowText(void *hwnd, unsigned short *text, int maxCount)
{
    char *name = NULL;
    int length = 0;
    if (maxCount <= 0)
        return 0;
    if (display() && XFetchName(display(), (Window)hwnd, &name) && name) {
        for (; name[length] && length < maxCount - 1; length++)
            text[length] = (unsigned char)name[length];
        XFree(name);
    }
    text[length] = 0;
    return length;
}

int PrintWindow(void *hwnd, void *hdc, unsigned int flags)
{
    XWindowAttributes window;
    XImage *image;
    void *bitmap = NULL;
    if (!attributes(hwnd, &window) ||
        !(image = XGetImage(display(), (Window)hwnd, 0, 0, window.width, window.height, AllPlanes, ZPixmap)))
        return 0;
    /* The graphics is busy while its HDC is out: give it back, draw, then take it again. */
    GdipReleaseDC(hdc, hdc);
    if (GdipCreateBitmapFromScan0(image->width, image->height, image->bytes_per_line, PixelFormat32bppRGB,
                                  (unsigned char *)image->data, &bitmap) == 0) {
        GdipDrawImageI(hdc, bitmap, 0, 0);
        GdipDisposeImage(bitmap);
    }
    GdipGetDC(hdc, &hdc);
    XDestroyImage(image);
    return bitmap != NULL;
}
