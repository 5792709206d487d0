/* Stand-in for the report engine's storage module cxls19.dll / cmls19.dll (built as libcxls19.so /
 * libcmls19.so): opens the preview files that the engine stand-in (ll19.c) writes as plain text
 * and answers from them: one job, its pages ("page N" lines) and their text. It renders nothing:
 * drawing a page paints nothing, and every page reports an A4 portrait sheet at 600 dpi. */
#include "engine.h"
#include <stdio.h>
#include <unistd.h>

typedef struct { char *file, *data; char **pages; int npages; } storage;

#define LL_ERR_STG_NOSTORAGE (-1000)
#define DPI 600

EXPORT intptr_t LlStgsysStorageOpen(const uint16_t *filename, const uint16_t *temppath, int readonly, int onejob)
{
    storage *s;
    FILE *f;
    long n;
    char *p, *file = u8(filename);
    (void)temppath; (void)readonly; (void)onejob;
    if (!(f = fopen(file, "rb"))) { free(file); return 0; }
    s = calloc(1, sizeof(storage));
    s->file = file;
    fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
    s->data = malloc(n + 1);
    n = (long)fread(s->data, 1, n, f);
    s->data[n] = 0;
    fclose(f);
    /* a page starts at each "page N" line and runs to the next */
    for (p = s->data; p && *p; p = strchr(p, '\n') ? strchr(p, '\n') + 1 : NULL)
        if (!strncmp(p, "page ", 5)) { s->pages = realloc(s->pages, sizeof(char *) * (s->npages + 1)); s->pages[s->npages++] = p; }
    return (intptr_t)s;
}
EXPORT void LlStgsysStorageClose(intptr_t h) { storage *s = (storage *)h; if (s) { free(s->file); free(s->data); free(s->pages); free(s); } }
EXPORT int LlStgsysGetAPIVersion(intptr_t h) { (void)h; return 19; }
EXPORT int LlStgsysGetFileVersion(intptr_t h) { return h ? 19 : LL_ERR_STG_NOSTORAGE; }
EXPORT int LlStgsysGetLastError(intptr_t h) { (void)h; return 0; }
EXPORT int LlStgsysGetJobCount(intptr_t h) { return h ? 1 : LL_ERR_STG_NOSTORAGE; }
EXPORT int LlStgsysSetJob(intptr_t h, int job) { return !h ? LL_ERR_STG_NOSTORAGE : job == 1 ? 0 : -1003; }
EXPORT int LlStgsysGetPageCount(intptr_t h) { return h ? ((storage *)h)->npages : LL_ERR_STG_NOSTORAGE; }

/* Page options (pages count from 1): its number, portrait, A4 at 600 dpi. */
EXPORT int LlStgsysGetPageOptionValue(intptr_t h, int page, int option)
{
    storage *s = (storage *)h;
    if (!s) return LL_ERR_STG_NOSTORAGE;
    if (page < 1 || page > s->npages) return -1005; /* LL_ERR_STG_BADPAGE */
    switch (option) {
    case 0: return page;          /* PageNumber */
    case 1: return 1;             /* Copies */
    case 2: return 1;             /* Orientation: portrait */
    case 6: case 8: return 4961;  /* printable and physical width, pixels */
    case 7: case 9: return 7016;  /* height */
    case 10: case 11: return DPI;
    default: return 0;
    }
}
/* The text of a page, as the engine wrote it. */
EXPORT int LlStgsysGetPageOptionString(intptr_t h, int page, int option, uint16_t *buf, int size)
{
    storage *s = (storage *)h;
    char *t, *end;
    int r;
    (void)option;
    if (!s) return LL_ERR_STG_NOSTORAGE;
    if (page < 1 || page > s->npages) return -1005;
    end = page < s->npages ? s->pages[page] : s->pages[page - 1] + strlen(s->pages[page - 1]);
    t = strndup(s->pages[page - 1], end - s->pages[page - 1]);
    r = give(t, buf, size);
    free(t);
    return r;
}
EXPORT int LlStgsysDrawPage(intptr_t h, intptr_t hdc, intptr_t hprndc, int ask, intptr_t rect, int page, int fit, intptr_t r)
{
    storage *s = (storage *)h;
    (void)hdc; (void)hprndc; (void)ask; (void)rect; (void)fit; (void)r;
    if (!s) return LL_ERR_STG_NOSTORAGE;
    return page < 1 || page > s->npages ? -1005 : 0;
}
EXPORT int LlStgsysDeleteFiles(intptr_t h) { storage *s = (storage *)h; if (!s) return LL_ERR_STG_NOSTORAGE; return unlink(s->file) ? -1001 : 0; }

/* No viewer control window class. */
EXPORT uint16_t *LsGetViewerControlClassName(void) { return NULL; }
EXPORT int LsSetDebug(int on) { (void)on; return 0; }
