/* Stands in for user32.dll (the Windows window and keyboard API) as libuser32.so: only the calls
 * the launcher's Win32 class declares. Mono's windows are not Windows' windows, so the window
 * calls do nothing and give the answer for "nothing happened"; MapVirtualKey maps virtual-key
 * codes to characters as MAPVK_VK_TO_CHAR does on a US keyboard layout. */
#include <stdint.h>

typedef int32_t (*EnumWindowsProc)(void *hwnd, int32_t lParam);

int32_t ReleaseCapture(void) { return 0; }
int32_t PostMessage(void *hwnd, int32_t msg, int32_t wParam, int32_t lParam)
{
    (void)hwnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}
void *GetForegroundWindow(void) { return 0; }
int32_t SetForegroundWindow(void *hwnd) { (void)hwnd; return 0; }
int32_t ShowWindow(void *hwnd, int32_t cmdShow) { (void)hwnd; (void)cmdShow; return 0; } /* was hidden */
int32_t EnumWindows(EnumWindowsProc proc, int32_t lParam) { (void)proc; (void)lParam; return 1; } /* no windows: done */
void *FindWindowEx(void *parent, void *after, const uint16_t *cls, const uint16_t *title)
{
    (void)parent; (void)after; (void)cls; (void)title;
    return 0;
}

/* MAPVK_VK_TO_CHAR (2): the unshifted character in the low word, letters in upper case; 0 when
 * the key has no character (US layout, no dead keys). Other map types are not used: 0. */
uint32_t MapVirtualKey(uint32_t code, uint32_t mapType)
{
    static const char kOem1[] = ";=,-./`";  /* VK_OEM_1 0xBA .. VK_OEM_3 0xC0 */
    static const char kOem4[] = "[\\]'";    /* VK_OEM_4 0xDB .. VK_OEM_7 0xDE */
    static const char kNumOps[] = "*+\0-./"; /* VK_MULTIPLY 0x6A .. VK_DIVIDE 0x6F; no VK_SEPARATOR */
    if (mapType != 2) return 0;
    if (code == 0x03 || code == 0x08 || code == 0x09 || code == 0x0D || code == 0x1B || code == 0x20)
        return code; /* cancel, back, tab, return, escape, space */
    if ((code >= '0' && code <= '9') || (code >= 'A' && code <= 'Z')) return code;
    if (code >= 0x60 && code <= 0x69) return '0' + code - 0x60; /* numpad digits */
    if (code >= 0x6A && code <= 0x6F) return (unsigned char)kNumOps[code - 0x6A];
    if (code >= 0xBA && code <= 0xC0) return (unsigned char)kOem1[code - 0xBA];
    if (code >= 0xDB && code <= 0xDE) return (unsigned char)kOem4[code - 0xDB];
    if (code == 0xE2) return '\\'; /* VK_OEM_102 */
    return 0;
}
