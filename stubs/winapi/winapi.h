/* Replaces: the Win32 headers for the stand-in of kernel32.dll, user32.dll, iphlpapi.dll and
   urlmon.dll (libdalvodexwinapi.so); only what WinApiUtil declares. */
#ifndef DALVODEX_WINAPI_H
#define DALVODEX_WINAPI_H

#include <stddef.h>
#include <stdint.h>

typedef uint16_t WCHAR;

#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_SUPPORTED 50
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122

/* UTF-16 (CharSet.Unicode strings from Mono) to a malloc'd UTF-8 string; NULL for NULL. */
__attribute__((visibility("hidden"))) char *utf16_to_utf8(const WCHAR *s);
/* UTF-8 into a UTF-16 buffer of max units (NUL included); returns the units written before the NUL. */
__attribute__((visibility("hidden"))) int utf8_to_utf16(const char *s, WCHAR *out, int max);

#endif
