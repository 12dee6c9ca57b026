/* Replaces: the string conversions Windows does inside the W functions. Mono passes
   CharSet.Unicode strings and StringBuilders as UTF-16; Linux names and files are UTF-8. */
#include <stdlib.h>
#include "winapi.h"

char *utf16_to_utf8(const WCHAR *s)
{
    size_t n = 0, i;
    char *out, *p;
    if (!s) return NULL;
    while (s[n]) n++;
    out = p = malloc(n * 3 + 1);
    if (!out) return NULL;
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        else if (c >= 0xD800 && c < 0xE000)
            c = 0xFFFD;
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

int utf8_to_utf16(const char *s, WCHAR *out, int max)
{
    const unsigned char *p = (const unsigned char *)s;
    int n = 0;
    if (max <= 0) return 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (c >= 0x80 && c < 0xC0) c = 0xFFFD;
        else if (more) c &= 0x3F >> more;
        for (; more && (*p & 0xC0) == 0x80; more--) c = c << 6 | (*p++ & 0x3F);
        if (more) c = 0xFFFD;
        if (c >= 0x10000) {
            if (n + 2 > max - 1) break;
            out[n++] = 0xD800 + ((c - 0x10000) >> 10);
            out[n++] = 0xDC00 + ((c - 0x10000) & 0x3FF);
        } else {
            if (n + 1 > max - 1) break;
            out[n++] = c;
        }
    }
    out[n] = 0;
    return n;
}
