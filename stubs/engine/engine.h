/* Shared helpers of the report engine stand-in (ll19.c, ls19.c): UTF-16 strings as the engine's
 * callers pass them (2-byte WCHAR, so uint16_t, never the 4-byte Linux wchar_t), kept as UTF-8. */
#ifndef ENGINE_H
#define ENGINE_H

#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
#define LL_ERR_BUFFERTOOSMALL (-44)

/* UTF-16 (may be NULL) to a malloc'd UTF-8 string ("" for NULL). */
static char *u8(const uint16_t *s)
{
    size_t n = 0, i, o = 0;
    char *r;
    while (s && s[n]) n++;
    r = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) r[o++] = (char)c;
        else if (c < 0x800) { r[o++] = (char)(0xC0 | c >> 6); r[o++] = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { r[o++] = (char)(0xE0 | c >> 12); r[o++] = (char)(0x80 | (c >> 6 & 0x3F)); r[o++] = (char)(0x80 | (c & 0x3F)); }
        else { r[o++] = (char)(0xF0 | c >> 18); r[o++] = (char)(0x80 | (c >> 12 & 0x3F)); r[o++] = (char)(0x80 | (c >> 6 & 0x3F)); r[o++] = (char)(0x80 | (c & 0x3F)); }
    }
    r[o] = 0;
    return r;
}

/* UTF-8 to UTF-16 into out (when given); returns the number of UTF-16 units. */
static size_t u16(const char *s, uint16_t *out)
{
    const unsigned char *p = (const unsigned char *)(s ? s : "");
    size_t n = 0;
    while (*p) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = (c & 7) << 18 | (p[0] & 0x3F) << 12 | (p[1] & 0x3F) << 6 | (p[2] & 0x3F); p += 3; }
        else if (c >= 0xE0) { c = (c & 0xF) << 12 | (p[0] & 0x3F) << 6 | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0) { c = (c & 0x1F) << 6 | (p[0] & 0x3F); p += 1; }
        if (c >= 0x10000) {
            if (out) { out[n] = (uint16_t)(0xD800 + ((c - 0x10000) >> 10)); out[n + 1] = (uint16_t)(0xDC00 + ((c - 0x10000) & 0x3FF)); }
            n += 2;
        } else {
            if (out) out[n] = (uint16_t)c;
            n++;
        }
    }
    if (out) out[n] = 0;
    return n;
}

/* Hands a string to the caller's buffer of size characters: NULL or size 0 asks for the size
 * needed (with the terminator), a short buffer gives -44. */
static int give(const char *s, uint16_t *buf, int size)
{
    size_t n = u16(s, NULL);
    if (!buf || size <= 0) return (int)n + 1;
    if ((int)n + 1 > size) return LL_ERR_BUFFERTOOSMALL;
    u16(s, buf);
    return 0;
}

#endif
