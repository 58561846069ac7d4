/*
 * Stand-in for the Windows system DLLs (kernel32, user32, gdi32) that DeviceUtilityLibrary calls,
 * for running under Mono on Linux; DeviceUtilityLibrary.dll.config maps the DLL names here.
 * GetDiskFreeSpaceEx and GetLastInputInfo do the real work with statvfs and the X server's idle
 * time. Window drawing is not rebuilt: the user32 and gdi32 drawing calls and SendMessage hand
 * back handles and success and draw nothing.
 */
#include <stdint.h>
#include <time.h>
#include <sys/statvfs.h>
#include <X11/Xlib.h>
#include <X11/extensions/scrnsaver.h>

typedef int BOOL;

/* kernel32 */

BOOL GetDiskFreeSpaceEx(const char *lpDirectoryName, uint64_t *lpFreeBytesAvailable,
                        uint64_t *lpTotalNumberOfBytes, uint64_t *lpTotalNumberOfFreeBytes)
{
    struct statvfs st;
    if (statvfs(lpDirectoryName, &st) != 0)
        return 0;
    *lpFreeBytesAvailable = (uint64_t)st.f_bavail * st.f_frsize;
    *lpTotalNumberOfBytes = (uint64_t)st.f_blocks * st.f_frsize;
    *lpTotalNumberOfFreeBytes = (uint64_t)st.f_bfree * st.f_frsize;
    return 1;
}

/* user32 */

typedef struct
{
    uint32_t cbSize;
    uint32_t dwTime;
} LASTINPUTINFO;

/* The tick of the last input, on Mono's Environment.TickCount clock: CLOCK_MONOTONIC_COARSE in ms. */
BOOL GetLastInputInfo(LASTINPUTINFO *plii)
{
    static Display *display = NULL;
    XScreenSaverInfo info;
    struct timespec now;

    if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
        return 0;
    if (!XScreenSaverQueryInfo(display, DefaultRootWindow(display), &info))
        return 0;
    clock_gettime(CLOCK_MONOTONIC_COARSE, &now);
    plii->dwTime = (uint32_t)((uint64_t)now.tv_sec * 1000 + now.tv_nsec / 1000000 - info.idle);
    return 1;
}

intptr_t GetCapture(void) { return 1; }
intptr_t GetDC(intptr_t hWnd) { return 1; }
intptr_t ReleaseDC(intptr_t hWnd, intptr_t hDC) { return 1; }
uint32_t SendMessage(intptr_t hwnd, uint32_t msg, uint32_t wparam, uint32_t lparam) { return 0; }

/* gdi32 */

intptr_t CreatePen(int fnPenStyle, int nWidth, int crColor) { return 1; }
intptr_t CreateSolidBrush(int crColor) { return 1; }
intptr_t SetROP2(intptr_t hDC, int rop) { return rop; }
BOOL Polyline(intptr_t hdc, const int *points, int cPoints) { return 1; }
BOOL MoveToEx(intptr_t hdc, int X, int Y, void *lpPoint) { return 1; }
BOOL LineTo(intptr_t hdc, int X, int Y) { return 1; }
BOOL Ellipse(intptr_t hdc, int left, int top, int right, int bottom) { return 1; }
intptr_t SelectObject(intptr_t hDC, intptr_t hObject) { return hObject; }
intptr_t DeleteObject(intptr_t hObject) { return 1; }
