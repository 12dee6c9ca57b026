/* Replaces: kernel32.dll's GetPrivateProfileIntW and WritePrivateProfileStringW. They read and
   write Windows INI files ([section] lines, then key=value lines, CRLF line ends), matching
   section and key names without regard to case. WinApiUtil passes the path with backslashes
   (startup + "\\TCOverlay.ini"); they are read as '/'. */
#define _GNU_SOURCE
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "winapi.h"

enum { OTHER, SECTION, KEY };

static char *to_path(const WCHAR *file)
{
    char *p = utf16_to_utf8(file), *c;
    if (p) for (c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

/* The whole file, NUL-terminated; NULL when it can't be read. */
static char *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    char *buf = NULL;
    size_t n = 0, r;
    if (!f) return NULL;
    do {
        buf = realloc(buf, n + 4097);
        r = fread(buf + n, 1, 4096, f);
        n += r;
    } while (r > 0);
    fclose(f);
    buf[n] = 0;
    *len = n;
    return buf;
}

static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s)) (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
    return strlen(name) == (size_t)(e - s) && strncasecmp(s, name, e - s) == 0;
}

/* A section header gives its name in [*a,*b); a key line its key in [*a,*b) and its value in [*v,*w). */
static int parse_line(const char *s, const char *e, const char **a, const char **b, const char **v, const char **w)
{
    const char *q;
    trim(&s, &e);
    if (s < e && *s == '[') {
        for (q = s + 1; q < e && *q != ']'; q++) ;
        *a = s + 1; *b = q; trim(a, b);
        return SECTION;
    }
    for (q = s; q < e && *q != '='; q++) ;
    if (q == e) return OTHER;
    *a = s; *b = q; trim(a, b);
    *v = q + 1; *w = e; trim(v, w);
    return KEY;
}

/* The first value of key in section, unquoted, in [*v,*w); 0 when there is none. */
static int find_value(const char *text, size_t len, const char *sect, const char *key, const char **v, const char **w)
{
    const char *p = text, *end = text + len, *a, *b, *nl;
    int in = 0, kind;
    for (; p < end; p = nl ? nl + 1 : end) {
        nl = memchr(p, '\n', end - p);
        kind = parse_line(p, nl ? nl : end, &a, &b, v, w);
        if (kind == SECTION) in = same(a, b, sect);
        else if (kind == KEY && in && same(a, b, key)) {
            if (*w - *v >= 2 && (**v == '"' || **v == '\'') && (*w)[-1] == **v) { (*v)++; (*w)--; }
            return 1;
        }
    }
    return 0;
}

/* The number at the start of [s,e) as Windows reads it: a sign, then decimal digits or 0x and
   hex digits, up to the first other character; 0 when there are none. */
static unsigned int to_uint(const char *s, const char *e)
{
    unsigned int n = 0, base = 10;
    int neg = 0, d;
    if (s < e && (*s == '-' || *s == '+')) neg = *s++ == '-';
    if (e - s > 2 && s[0] == '0' && (s[1] == 'x' || s[1] == 'X')) { base = 16; s += 2; }
    for (; s < e; s++) {
        d = isdigit((unsigned char)*s) ? *s - '0'
          : base == 16 && isxdigit((unsigned char)*s) ? tolower((unsigned char)*s) - 'a' + 10 : -1;
        if (d < 0) break;
        n = n * base + d;
    }
    return neg ? 0u - n : n;
}

/* nDefault when the file, the section or the key is missing or the value is empty. */
unsigned int GetPrivateProfileInt(const WCHAR *lpAppName, const WCHAR *lpKeyName, int nDefault, const WCHAR *lpFileName)
{
    char *sect = utf16_to_utf8(lpAppName), *key = utf16_to_utf8(lpKeyName), *path = to_path(lpFileName), *text = NULL;
    const char *v, *w;
    unsigned int result = nDefault;
    size_t len;
    if (sect && key && path && (text = read_all(path, &len)) && find_value(text, len, sect, key, &v, &w) && v < w)
        result = to_uint(v, w);
    free(sect); free(key); free(path); free(text);
    return result;
}

/* Sets key=value in the section, adding the section at the end and the key after the section's
   last line when missing; a NULL key deletes the section, a NULL value the key. The file is
   created when missing. Nonzero on success. */
int WritePrivateProfileString(const WCHAR *lpAppName, const WCHAR *lpKeyName, const WCHAR *lpString, const WCHAR *lpFileName)
{
    char *sect = utf16_to_utf8(lpAppName), *key = utf16_to_utf8(lpKeyName), *val = utf16_to_utf8(lpString);
    char *path = to_path(lpFileName), *text = NULL, *out = NULL, *line = NULL;
    const char *p, *end, *nl, *le, *a, *b, *v, *w;
    size_t len = 0, n = 0, ins = 0, k = 0;
    int ok = 0, in = 0, found = 0, done = 0, kind;
    FILE *f;
    if (!sect || !path) goto end;
    text = read_all(path, &len);
    if (!text && (!key || !val)) { ok = 1; goto end; }
    if (!text) text = calloc(1, 1);
    if (key && val) k = asprintf(&line, "%s=%s\r\n", key, val);
    out = malloc(len + k + strlen(sect) + 8);
    for (p = text, end = text + len; p < end; p = nl ? nl + 1 : end) {
        nl = memchr(p, '\n', end - p);
        le = nl ? nl + 1 : end;
        kind = parse_line(p, le, &a, &b, &v, &w);
        if (kind == SECTION) { in = same(a, b, sect); found |= in; }
        if (in && !key) continue;
        if (in && kind == KEY && !done && same(a, b, key)) {
            done = 1;
            if (val) { memcpy(out + n, line, k); n += k; ins = n; }
            continue;
        }
        memcpy(out + n, p, le - p);
        n += le - p;
        if (!nl) { memcpy(out + n, "\r\n", 2); n += 2; }
        if (in && kind != OTHER) ins = n;
    }
    if (key && val && !done) {
        if (found) {
            memmove(out + ins + k, out + ins, n - ins);
            memcpy(out + ins, line, k);
            n += k;
        } else {
            n += sprintf(out + n, "[%s]\r\n", sect);
            memcpy(out + n, line, k);
            n += k;
        }
    }
    if ((f = fopen(path, "wb"))) {
        ok = fwrite(out, 1, n, f) == n;
        ok = fclose(f) == 0 && ok;
    }
end:
    free(sect); free(key); free(val); free(path); free(text); free(out); free(line);
    return ok;
}
