/*
 * Stand-in for Windows' user32, so the declarations of src/WindowsAPI/Routines.cs run on Linux as
 * libuser32.so. There is no window system: it hands out handles, numbers registered messages
 * and checks TrackMouseEvent's cbSize. Built for the tests only; it is never copied beside the
 * library itself.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int cbSize, dwFlags; intptr_t hwndTrack; int dwHoverTime; } TRACKMOUSEEVENT;

#define DESKTOP_WINDOW ((intptr_t)0x20000)

static intptr_t next_dc = 0x40000000;
static char **messages;
static int message_count;

intptr_t GetDC(intptr_t hwnd) { return next_dc++; }
intptr_t GetDesktopWindow(void) { return DESKTOP_WINDOW; }
intptr_t GetFocus(void) { return DESKTOP_WINDOW; }
intptr_t SetCapture(intptr_t hwnd) { return DESKTOP_WINDOW; }
int KillTimer(intptr_t hwnd, int nIDEvent) { return 1; }
int ReleaseCapture(void) { return 1; }
intptr_t ReleaseDC(intptr_t hwnd, intptr_t hdc) { return 1; }
intptr_t SendMessageA(intptr_t hwnd, int wMsg, intptr_t wParam, intptr_t lParam) { return 0; }
int SetTimer(intptr_t hWnd, int nIDEvent, int uElapse, intptr_t lpTimerFunc) { return nIDEvent; }
int SetWindowPos(intptr_t hwnd, intptr_t hWndInsertAfter, int x, int y, int cx, int cy, int wFlags) { return 1; }

/* The same message number, from 0xC000 up, for the same string. */
unsigned RegisterWindowMessageA(const char *lpString)
{
    int i;
    for (i = 0; i < message_count; i++)
        if (strcmp(messages[i], lpString) == 0)
            return 0xC000 + i;
    messages = realloc(messages, (message_count + 1) * sizeof(char *));
    messages[message_count] = strdup(lpString);
    return 0xC000 + message_count++;
}

/* Non-zero only when cbSize holds the structure's size. */
int TrackMouseEvent(TRACKMOUSEEVENT *lpEventTrack)
{
    return lpEventTrack->cbSize == (int)sizeof(TRACKMOUSEEVENT);
}
