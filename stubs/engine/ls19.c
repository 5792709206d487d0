/* Stand-in for the report engine's storage module cxls19.dll / cmls19.dll (built as libcxls19.so /
 * libcmls19.so): opens the preview files that the engine stand-in (ll19.c) writes as plain text
 * and answers from them: one job, its pages ("page N" lines) and their text. It renders nothing:
 * drawing a page paints nothing, and every page reports an A4 portrait sheet at 600 dpi.
 * Its mailer sends nothing: a mail job writes the message it was handed as a plain text file into
 * a pickup folder ($LL_MAIL_PICKUP, else the temp folder). */
#include "engine.h"
#include <stdio.h>
#include <unistd.h>
#include <strings.h>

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

/* ---- mail: the options handed ("Export.Mail.To", ...), kept by name (any case); sending writes
 * them as a message file "mail<pid>_<n>.eml": a "Name: value" line per option, one
 * "Attachment: path" line per attachment, an empty line and the body. ---- */

#define LL_ERR_NODESTINATION (-47)
#define LL_ERR_PARAMETER (-18)

typedef struct { char **names, **values; int n; } mailjob;

EXPORT intptr_t LsMailJobOpen(int language) { (void)language; return (intptr_t)calloc(1, sizeof(mailjob)); }
EXPORT int LsMailJobClose(intptr_t h)
{
    mailjob *m = (mailjob *)h;
    int k;
    if (!m) return LL_ERR_PARAMETER;
    for (k = 0; k < m->n; k++) { free(m->names[k]); free(m->values[k]); }
    free(m->names); free(m->values); free(m);
    return 0;
}
static const char *mailoption(mailjob *m, const char *name)
{
    int k;
    for (k = 0; k < m->n; k++) if (!strcasecmp(m->names[k], name)) return m->values[k];
    return NULL;
}
EXPORT int LsMailSetOptionString(intptr_t h, const uint16_t *option, const uint16_t *value)
{
    mailjob *m = (mailjob *)h;
    char *n;
    int k;
    if (!m) return LL_ERR_PARAMETER;
    n = u8(option);
    for (k = 0; k < m->n && strcasecmp(m->names[k], n); k++) ;
    if (k == m->n) {
        m->names = realloc(m->names, sizeof(char *) * (m->n + 1)); m->values = realloc(m->values, sizeof(char *) * (m->n + 1));
        m->names[k] = n; m->values[k] = NULL; m->n++;
    } else free(n);
    free(m->values[k]); m->values[k] = u8(value);
    return 0;
}
/* Without a recipient (To, CC or BCC) there is no message. */
EXPORT int LsMailSendFile(intptr_t h, intptr_t hwnd)
{
    static int counter;
    mailjob *m = (mailjob *)h;
    const char *to, *cc, *bcc, *dir = getenv("LL_MAIL_PICKUP"), *a, *body;
    char file[4096];
    FILE *f;
    int k;
    (void)hwnd;
    if (!m) return LL_ERR_PARAMETER;
    to = mailoption(m, "Export.Mail.To"); cc = mailoption(m, "Export.Mail.CC"); bcc = mailoption(m, "Export.Mail.BCC");
    if ((!to || !*to) && (!cc || !*cc) && (!bcc || !*bcc)) return LL_ERR_NODESTINATION;
    if (!dir || !*dir) dir = getenv("TMPDIR");
    snprintf(file, sizeof file, "%s/mail%d_%d.eml", dir && *dir ? dir : "/tmp", (int)getpid(), ++counter);
    if (!(f = fopen(file, "w"))) return -13; /* LL_ERR_EXPORTING */
    for (k = 0; k < m->n; k++) {
        const char *n = m->names[k];
        if (!strncasecmp(n, "Export.Mail.", 12)) n += 12;
        if (!strncasecmp(n, "Body", 4) || !strcasecmp(n, "AttachmentList") || !*m->values[k]) continue;
        fprintf(f, "%s: %s\n", n, m->values[k]);
    }
    for (a = mailoption(m, "Export.Mail.AttachmentList"); a && *a; a += strcspn(a, "\t"), a += *a == '\t')
        if (strcspn(a, "\t")) fprintf(f, "Attachment: %.*s\n", (int)strcspn(a, "\t"), a);
    body = mailoption(m, "Export.Mail.Body");
    if (!body || !*body) body = mailoption(m, "Export.Mail.Body:text/html");
    fprintf(f, "\n%s\n", body ? body : "");
    fclose(f);
    return 0;
}
EXPORT int LsMailConfigurationDialog(intptr_t hwnd, const uint16_t *subkey, int flags, int language) { (void)hwnd; (void)subkey; (void)flags; (void)language; return 0; }
