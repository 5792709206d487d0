/* Stand-in for the report engine module cxll19.dll / cmll19.dll (built as libcxll19.so /
 * libcmll19.so): a plain engine that renders nothing and checks and grants no licence. Per job it
 * keeps what it is handed (options, option strings, tables, relations, sort orders, variables and
 * fields with their values and types, export parameters, dictionary entries, designer settings)
 * and answers with what it keeps. Where a job's result is a file (export, designed project,
 * preview), it writes what it was handed there as plain text lines:
 *   project file:  one "kind<TAB>..." line per item handed to the designer, and the project's
 *                   objects as set through the DOM ("dom<TAB>..." lines);
 *   export/preview: "page N", the variables as "name=value", then each record as "[table]" with
 *                   its fields as "  name=value", children indented under their parent record.
 * It keeps RTF objects' text, and calls the application back (LlSetNotificationCallback) where the
 * engine would: to draw user objects when printed, and for a drilldown from its (unseen) viewer. */
#include "engine.h"
#include <stdio.h>
#include <unistd.h>
#include <strings.h>
#include <dlfcn.h>

#define LL_WRN_TABLECHANGE (-996)
#define LL_ERR_BAD_JOBHANDLE (-1)
#define LL_ERR_ALREADY_PRINTING (-6)
#define LL_ERR_NOT_YET_PRINTING (-7)
#define LL_ERR_EXPRESSION (-23)
#define LL_ERR_CFG_NOTFOUND (-22)
#define LL_ERR_PARAMETER (-18)
#define MAXJOBS 64
#define MAXDEPTH 32

typedef struct { int key; intptr_t num; char *s[5]; } item;
typedef struct { item *v; int n; } list;
typedef struct { char *p; size_t n, cap; } text;
typedef struct { int table, rel, child; } frame;
typedef struct { int type; char *value, *name; } expr;

typedef struct {
    int open, language;
    list opts, optstrs, popts, poptstrs, tables, relations, sortorders, vars, fields, chartfields, sumvars,
         xparams, dict, lcids, actions, prohibited, dsgopts, params;
    char *master, *temppath, *project, *experror;
    int printing, mode, ptype, page, nroots, depth, rootcur;
    int *roots; /* index into tables (root table) or, under a master table, into relations */
    frame stack[MAXDEPTH];
    text out;
    void *callback;
    struct node *dom;          /* the project opened for the DOM (LlProjectOpen), its file, the */
    char *domfile;             /* file's other lines, and whether it may be saved */
    text domrest;
    int domwrite;
    int ddrel;                 /* drilldown link: 1 + the relation of the first record printed with */
    char *ddkey;               /* a child table, and that record's key value */
    char *roottable;           /* the report's table as its project names it (a drilldown project) */
} job;

static job jobs[MAXJOBS];
static int debugmode, dlgboxmode;

static job *J(int h) { return h > 0 && h < MAXJOBS && jobs[h].open ? &jobs[h] : NULL; }

/* ---- lists of kept items ---- */

static item *add(list *l) { l->v = realloc(l->v, sizeof(item) * (l->n + 1)); memset(&l->v[l->n], 0, sizeof(item)); return &l->v[l->n++]; }
static void clear(list *l) { int i, k; for (i = 0; i < l->n; i++) for (k = 0; k < 5; k++) free(l->v[i].s[k]); free(l->v); l->v = NULL; l->n = 0; }
static void copylist(list *d, const list *s) { int i, k; for (i = 0; i < s->n; i++) { item *t = add(d); *t = s->v[i]; for (k = 0; k < 5; k++) t->s[k] = s->v[i].s[k] ? strdup(s->v[i].s[k]) : NULL; } }
static item *bykey(list *l, int key) { int i; for (i = 0; i < l->n; i++) if (l->v[i].key == key) return &l->v[i]; return NULL; }
static item *byname(list *l, const char *name) { int i; for (i = 0; i < l->n; i++) if (l->v[i].s[0] && !strcmp(l->v[i].s[0], name)) return &l->v[i]; return NULL; }
static int indexof(list *l, const char *name) { item *i = byname(l, name); return i ? (int)(i - l->v) : -1; }
static void setnum(list *l, int key, intptr_t v) { item *i = bykey(l, key); if (!i) { i = add(l); i->key = key; } i->num = v; }
static void setstr(list *l, int key, const uint16_t *v) { item *i = bykey(l, key); if (!i) { i = add(l); i->key = key; } free(i->s[0]); i->s[0] = u8(v); }
static void define(list *l, const uint16_t *name, const char *value, int type)
{
    char *n = u8(name);
    item *i = byname(l, n);
    if (i) free(n); else { i = add(l); i->s[0] = n; }
    free(i->s[1]); i->s[1] = strdup(value); i->key = type;
}

/* ---- text output ---- */

static void put(text *t, const char *s)
{
    size_t n = strlen(s);
    if (t->n + n + 1 > t->cap) { t->cap = (t->n + n + 1) * 2; t->p = realloc(t->p, t->cap); }
    memcpy(t->p + t->n, s, n + 1); t->n += n;
}
static void putesc(text *t, const char *s)   /* a value on one line: \ TAB CR LF escaped */
{
    char c[2] = {0, 0};
    for (; s && *s; s++)
        switch (*s) { case '\\': put(t, "\\\\"); break; case '\t': put(t, "\\t"); break; case '\n': put(t, "\\n"); break; case '\r': put(t, "\\r"); break; default: c[0] = *s; put(t, c); }
}
static void indent(text *t, int d) { while (d-- > 0) put(t, "  "); }
/* Written under a temporary name and renamed, so a reader never sees half a file. */
static int writefile(const char *path, const text *t)
{
    char *part = malloc(strlen(path) + 6);
    FILE *f;
    sprintf(part, "%s.part", path);
    if (!(f = fopen(part, "wb"))) { free(part); return -1; }
    if (t->n) fwrite(t->p, 1, t->n, f);
    fclose(f);
    if (rename(part, path)) { unlink(part); free(part); return -1; }
    free(part);
    return 0;
}
static char *joinpath(const char *dir, const char *file)
{
    char *r = malloc(strlen(dir) + strlen(file) + 2);
    if (!*dir || *file == '/') strcpy(r, file);
    else sprintf(r, "%s%s%s", dir, dir[strlen(dir) - 1] == '/' ? "" : "/", file);
    return r;
}
/* The project's directory and its file name with another extension. */
static char *projectdir(const char *project) { char *d = strdup(project), *s = strrchr(d, '/'); if (s) *s = 0; else strcpy(d, "."); return d; }
static char *renamed(const char *project, const char *ext)
{
    const char *b = strrchr(project, '/'), *dot;
    char *r;
    b = b ? b + 1 : project;
    dot = strrchr(b, '.');
    r = malloc(strlen(b) + strlen(ext) + 2);
    sprintf(r, "%.*s.%s", (int)(dot ? dot - b : (long)strlen(b)), b, ext);
    return r;
}

/* ---- jobs ---- */

static int jobopen(int language)
{
    int h;
    for (h = 1; h < MAXJOBS; h++)
        if (!jobs[h].open) { memset(&jobs[h], 0, sizeof(job)); jobs[h].open = 1; jobs[h].language = language; return h; }
    return -1;
}
EXPORT int LlJobOpen(int language) { return jobopen(language); }
EXPORT int LlJobOpenLCID(int lcid) { return jobopen(lcid); }
/* A copy of another job: its options and option strings. */
EXPORT int LlJobOpenCopy(int hJob)
{
    job *s = J(hJob);
    int h;
    if (!s) return LL_ERR_BAD_JOBHANDLE;
    h = jobopen(s->language);
    if (h > 0) { copylist(&jobs[h].opts, &s->opts); copylist(&jobs[h].optstrs, &s->optstrs); }
    return h;
}
EXPORT int LlProjectClose(int hJob);
EXPORT void LlJobClose(int hJob)
{
    job *j = J(hJob);
    list *l;
    if (!j) return;
    LlProjectClose(hJob);
    for (l = &j->opts; l <= &j->params; l++) clear(l);
    free(j->master); free(j->temppath); free(j->project); free(j->experror); free(j->roots); free(j->out.p); free(j->ddkey); free(j->roottable);
    memset(j, 0, sizeof(job));
}
EXPORT int LlGetVersion(int cmd) { return cmd == 1 ? 19 : 0; }
EXPORT void LlSetDebug(int on) { debugmode = on; }
EXPORT int LlGetDebug(void) { return debugmode; }
EXPORT void LlDebugOutput(int indent, const uint16_t *value) { (void)indent; (void)value; }
EXPORT void LlSetDlgboxMode(int mode) { dlgboxmode = mode; }
EXPORT int LlGetDlgboxMode(void) { return dlgboxmode; }
EXPORT void LlSetNotificationCallback(int hJob, void *cb) { job *j = J(hJob); if (j) j->callback = cb; }

/* Error texts: never fails, a short buffer gets the text cut. */
EXPORT int LlGetErrortext(int code, uint16_t *buf, int size)
{
    static const struct { int code; const char *text; } texts[] = {
        {-1, "bad job handle"}, {-6, "print job already started"}, {-7, "print job not started"},
        {-10, "no project open"}, {-18, "bad parameter"}, {-22, "project file not found"}, {-23, "expression error"},
        {-44, "buffer too small"}, {-47, "no destination (no recipient)"}, {-55, "bad database structure"},
        {-56, "unknown property"}, {-57, "invalid operation"}};
    char t[80];
    uint16_t *w;
    size_t i, n;
    snprintf(t, sizeof t, "error %d", code);
    for (i = 0; i < sizeof texts / sizeof texts[0]; i++)
        if (texts[i].code == code) snprintf(t, sizeof t, "error %d: %s", code, texts[i].text);
    n = u16(t, NULL);
    if (!buf || size <= 0) return (int)n + 1;
    w = malloc((n + 1) * 2);
    u16(t, w);
    if ((int)n >= size) { n = size - 1; w[n] = 0; }
    memcpy(buf, w, (n + 1) * 2);
    free(w);
    return 0;
}

/* ---- options ---- */

#define OPT_LICENSETYPE 184
EXPORT int LlSetOption(int hJob, int option, intptr_t value) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; setnum(&j->opts, option, value); return 0; }
/* The licence type reports no licence, whatever was set. */
EXPORT int LlGetOption(int hJob, int option) { job *j = J(hJob); item *i; if (!j || option == OPT_LICENSETYPE) return 0; i = bykey(&j->opts, option); return i ? (int)i->num : 0; }
/* The licensing text (option string 44) is kept like any other and unlocks nothing. */
EXPORT int LlSetOptionString(int hJob, int option, const uint16_t *value) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; setstr(&j->optstrs, option, value); return 0; }
EXPORT int LlGetOptionString(int hJob, int option, uint16_t *buf, int size) { job *j = J(hJob); item *i; if (!j) return LL_ERR_BAD_JOBHANDLE; i = bykey(&j->optstrs, option); return give(i ? i->s[0] : "", buf, size); }

#define PRNOPT_COPIES 0
#define PRNOPT_FIRSTPAGE 5
#define PRNOPT_LASTPAGE 6
#define PRNOPT_PAGEINDEX 18
#define PRNOPT_DESTINATION 13
#define MODE_PREVIEW 512
#define PRNOPTSTR_EXPORT 2
EXPORT int LlPrintSetOption(int hJob, int option, int value) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; setnum(&j->popts, option, value); return 0; }
EXPORT int LlPrintGetOption(int hJob, int option)
{
    job *j = J(hJob);
    item *i;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (option == PRNOPT_PAGEINDEX) return j->page;
    if ((i = bykey(&j->popts, option))) return (int)i->num;
    /* Unset: one copy, a print range of all pages, and the destination of the job's mode
     * (preview 2, else the printer 0), as the print options dialog would have it. */
    if (option == PRNOPT_DESTINATION) return j->mode & MODE_PREVIEW ? 2 : 0;
    return option == PRNOPT_COPIES || option == PRNOPT_FIRSTPAGE ? 1 : option == PRNOPT_LASTPAGE ? 0x7FFFFFFF : 0;
}
EXPORT int LlPrintSetOptionString(int hJob, int option, const uint16_t *value) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; setstr(&j->poptstrs, option, value); return 0; }
EXPORT int LlPrintGetOptionString(int hJob, int option, uint16_t *buf, int size) { job *j = J(hJob); item *i; if (!j) return LL_ERR_BAD_JOBHANDLE; i = bykey(&j->poptstrs, option); return give(i ? i->s[0] : "", buf, size); }
EXPORT int LlSetPreviewOption(int hJob, int option, int value) { return LlSetOption(hJob, 0x10000 + option, value); }
EXPORT int LlGetPreviewOption(int hJob, int option) { return LlGetOption(hJob, 0x10000 + option); }

/* Export parameters, per export module (extension name); "" holds those set for no module. */
EXPORT int LlXSetParameter(int hJob, int type, const uint16_t *ext, const uint16_t *name, const uint16_t *value)
{
    job *j = J(hJob);
    item *i;
    char *e, *n;
    int k;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    e = u8(ext); n = u8(name);
    for (k = 0; k < j->xparams.n; k++)
        if (j->xparams.v[k].key == type && !strcasecmp(j->xparams.v[k].s[0], e) && !strcasecmp(j->xparams.v[k].s[1], n)) break;
    if (k < j->xparams.n) { i = &j->xparams.v[k]; free(e); free(n); free(i->s[2]); }
    else { i = add(&j->xparams); i->key = type; i->s[0] = e; i->s[1] = n; }
    i->s[2] = u8(value);
    return 0;
}
static const char *xparam(job *j, const char *ext, const char *name)
{
    int k, pass;
    for (pass = 0; pass < 2; pass++)
        for (k = 0; k < j->xparams.n; k++)
            if (!strcasecmp(j->xparams.v[k].s[0], pass ? "" : ext) && !strcasecmp(j->xparams.v[k].s[1], name))
                return j->xparams.v[k].s[2];
    return NULL;
}
EXPORT int LlXGetParameter(int hJob, int type, const uint16_t *ext, const uint16_t *name, uint16_t *buf, int size)
{
    job *j = J(hJob);
    char *e, *n;
    const char *v;
    int r;
    (void)type;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    e = u8(ext); n = u8(name);
    v = xparam(j, e, n);
    r = give(v ? v : "", buf, size);
    free(e); free(n);
    return r;
}

/* ---- data structure: tables, relations, sort orders, variables, fields ---- */

/* An empty table name clears the tables, relations, sort orders and master table. */
EXPORT int LlDbAddTableEx(int hJob, const uint16_t *name, const uint16_t *display, int options)
{
    job *j = J(hJob);
    char *n;
    item *i;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    n = u8(name);
    if (!*n) { free(n); clear(&j->tables); clear(&j->relations); clear(&j->sortorders); free(j->master); j->master = NULL; return 0; }
    if (!(i = byname(&j->tables, n))) { i = add(&j->tables); i->s[0] = n; } else free(n);
    free(i->s[1]); i->s[1] = u8(display); i->key = options;
    return 0;
}
EXPORT int LlDbAddTableRelationEx(int hJob, const uint16_t *table, const uint16_t *parent, const uint16_t *name, const uint16_t *display, const uint16_t *keys, const uint16_t *parentkeys)
{
    job *j = J(hJob);
    item *i;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    i = add(&j->relations);
    i->s[0] = u8(name); i->s[1] = u8(table); i->s[2] = u8(parent); i->s[3] = u8(keys); i->s[4] = u8(parentkeys);
    (void)display;
    return 0;
}
EXPORT int LlDbAddTableSortOrderEx(int hJob, const uint16_t *table, const uint16_t *name, const uint16_t *display, const uint16_t *fields)
{
    job *j = J(hJob);
    item *i;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    i = add(&j->sortorders);
    i->s[0] = u8(table); i->s[1] = u8(name); i->s[2] = u8(fields);
    (void)display;
    return 0;
}
EXPORT int LlDbSetMasterTable(int hJob, const uint16_t *table) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; free(j->master); j->master = u8(table); return 0; }

EXPORT void LlDefineVariableStart(int hJob) { job *j = J(hJob); if (j) clear(&j->vars); }
EXPORT void LlDefineFieldStart(int hJob) { job *j = J(hJob); if (j) clear(&j->fields); }
EXPORT void LlDefineChartFieldStart(int hJob) { job *j = J(hJob); if (j) clear(&j->chartfields); }
static int defineext(list *l, int hJob, const uint16_t *name, const uint16_t *value, int type)
{
    char *v;
    if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE;
    v = u8(value);
    define(l, name, v, type);
    free(v);
    return 0;
}
static int definehandle(list *l, int hJob, const uint16_t *name, intptr_t value, int type)
{
    char v[40];
    if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE;
    snprintf(v, sizeof v, "(handle %#lx)", (unsigned long)value);
    define(l, name, v, type);
    return 0;
}
EXPORT int LlDefineVariableExt(int hJob, const uint16_t *name, const uint16_t *value, int type, intptr_t r) { (void)r; return J(hJob) ? defineext(&J(hJob)->vars, hJob, name, value, type) : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlDefineFieldExt(int hJob, const uint16_t *name, const uint16_t *value, int type, intptr_t r) { (void)r; return J(hJob) ? defineext(&J(hJob)->fields, hJob, name, value, type) : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlDefineChartFieldExt(int hJob, const uint16_t *name, const uint16_t *value, int type, intptr_t r) { (void)r; return J(hJob) ? defineext(&J(hJob)->chartfields, hJob, name, value, type) : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlDefineVariable(int hJob, const uint16_t *name, const uint16_t *value) { return LlDefineVariableExt(hJob, name, value, 1, 0); }
EXPORT int LlDefineField(int hJob, const uint16_t *name, const uint16_t *value) { return LlDefineFieldExt(hJob, name, value, 1, 0); }
EXPORT int LlDefineVariableExtHandle(int hJob, const uint16_t *name, intptr_t value, int type, intptr_t r) { (void)r; return J(hJob) ? definehandle(&J(hJob)->vars, hJob, name, value, type) : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlDefineFieldExtHandle(int hJob, const uint16_t *name, intptr_t value, int type, intptr_t r) { (void)r; return J(hJob) ? definehandle(&J(hJob)->fields, hJob, name, value, type) : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlDefineSumVariable(int hJob, const uint16_t *name, const uint16_t *value) { return J(hJob) ? defineext(&J(hJob)->sumvars, hJob, name, value, 2) : LL_ERR_BAD_JOBHANDLE; }
static int contents(list *l, const uint16_t *name, uint16_t *buf, int size)
{
    char *n = u8(name);
    item *i = byname(l, n);
    free(n);
    return i ? give(i->s[1], buf, size) : -35; /* LL_ERR_UNKNOWNVARIABLE / -FIELD */
}
EXPORT int LlGetVariableContents(int hJob, const uint16_t *name, uint16_t *buf, int size) { return J(hJob) ? contents(&J(hJob)->vars, name, buf, size) : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlGetFieldContents(int hJob, const uint16_t *name, uint16_t *buf, int size) { int r = J(hJob) ? contents(&J(hJob)->fields, name, buf, size) : LL_ERR_BAD_JOBHANDLE; return r == -35 ? -36 : r; }
EXPORT int LlGetSumVariableContents(int hJob, const uint16_t *name, uint16_t *buf, int size) { return J(hJob) ? contents(&J(hJob)->sumvars, name, buf, size) : LL_ERR_BAD_JOBHANDLE; }
static int typeof_(list *l, const uint16_t *name, int err) { char *n = u8(name); item *i = byname(l, n); free(n); return i ? i->key : err; }
EXPORT int LlGetVariableType(int hJob, const uint16_t *name) { return J(hJob) ? typeof_(&J(hJob)->vars, name, -35) : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlGetFieldType(int hJob, const uint16_t *name) { return J(hJob) ? typeof_(&J(hJob)->fields, name, -36) : LL_ERR_BAD_JOBHANDLE; }

/* ---- localisation, project parameters ---- */

EXPORT int LlLocAddDictionaryEntry(int hJob, int lcid, const uint16_t *key, const uint16_t *value, int type)
{
    job *j = J(hJob);
    item *i;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (!key) { /* no key: clears the entries of this type */
        int k;
        for (k = 0; k < j->dict.n; k++)
            if (j->dict.v[k].num == type) { free(j->dict.v[k].s[0]); free(j->dict.v[k].s[1]); j->dict.v[k--] = j->dict.v[--j->dict.n]; }
        return 0;
    }
    i = add(&j->dict);
    i->key = lcid; i->num = type; i->s[0] = u8(key); i->s[1] = u8(value);
    return 0;
}
EXPORT int LlLocAddDesignLCID(int hJob, int lcid) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; if (lcid == 0) clear(&j->lcids); else add(&j->lcids)->key = lcid; return 0; }
EXPORT int LlSetDefaultProjectParameter(int hJob, const uint16_t *name, const uint16_t *value, int flags)
{
    job *j = J(hJob);
    char *n, *v;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    n = u8(name);
    if (!*n) { free(n); clear(&j->params); return 0; }
    free(n); v = u8(value);
    define(&j->params, name, v, flags);
    free(v);
    return 0;
}
EXPORT int LlGetDefaultProjectParameter(int hJob, const uint16_t *name, uint16_t *buf, int size, int *flags)
{
    job *j = J(hJob);
    char *n;
    item *i;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    n = u8(name); i = byname(&j->params, n); free(n);
    if (!i) return LL_ERR_PARAMETER;
    if (flags) *flags = i->key;
    return give(i->s[1], buf, size);
}

/* ---- designer ---- */

EXPORT int LlDesignerAddAction(int hJob, int id, int flags, const uint16_t *text, const uint16_t *hierarchy, const uint16_t *tooltip, int icon, intptr_t r)
{
    job *j = J(hJob);
    item *i;
    (void)r; (void)icon;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (id == 0) { clear(&j->actions); return 0; }
    i = add(&j->actions);
    i->key = id; i->num = flags; i->s[0] = u8(text); i->s[1] = u8(hierarchy); i->s[2] = u8(tooltip);
    return 0;
}
/* Workspace restrictions: kind a(ction), f(unction), o(bject); an empty one clears its kind. */
static int prohibit(int hJob, int kind, int id, const uint16_t *name)
{
    job *j = J(hJob);
    char *n;
    int k;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    n = u8(name);
    if (kind == 'a' ? id == 0 : !*n) {
        for (k = 0; k < j->prohibited.n; k++)
            if (j->prohibited.v[k].key == kind) { free(j->prohibited.v[k].s[0]); j->prohibited.v[k--] = j->prohibited.v[--j->prohibited.n]; }
        free(n);
    } else {
        item *i = add(&j->prohibited);
        i->key = kind; i->num = id; i->s[0] = n;
    }
    return 0;
}
EXPORT int LlDesignerProhibitAction(int hJob, int id) { return prohibit(hJob, 'a', id, NULL); }
EXPORT int LlDesignerProhibitFunction(int hJob, const uint16_t *name) { return prohibit(hJob, 'f', 0, name); }
EXPORT int LlDesignerProhibitEditingObject(int hJob, const uint16_t *name) { return prohibit(hJob, 'o', 0, name); }
/* No file dialog: the file proposed in the buffer is the one chosen. */
EXPORT int LlSelectFileDlgTitleEx(int hJob, intptr_t hwnd, const uint16_t *title, int ptype, uint16_t *buf, int size, intptr_t r) { (void)hwnd; (void)title; (void)ptype; (void)buf; (void)size; (void)r; return J(hJob) ? 0 : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlDesignerSetOptionString(int hJob, int option, const uint16_t *value) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; setstr(&j->dsgopts, option, value); return 0; }
EXPORT int LlDesignerGetOptionString(int hJob, int option, uint16_t *buf, int size) { job *j = J(hJob); item *i; if (!j) return LL_ERR_BAD_JOBHANDLE; i = bykey(&j->dsgopts, option); return give(i ? i->s[0] : "", buf, size); }

static void line(text *t, const char *kind, const char *a, const char *b, const char *c)
{
    put(t, kind);
    if (a) { put(t, "\t"); putesc(t, a); }
    if (b) { put(t, "\t"); putesc(t, b); }
    if (c) { put(t, "\t"); putesc(t, c); }
    put(t, "\n");
}

/* The designer: no window; it writes the project file with all that it was handed. */
EXPORT int LlDefineLayout(int hJob, intptr_t hwnd, const uint16_t *title, int mode, const uint16_t *projectfile)
{
    job *j = J(hJob);
    text t = {0};
    char num[32], num2[32], *file, *s;
    int k, r;
    (void)hwnd;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    file = u8(projectfile);
    if (!*file) { free(file); return LL_ERR_PARAMETER; }
    snprintf(num, sizeof num, "%d", mode);
    s = u8(title);
    line(&t, "project", (mode & 0xF) == 1 ? "label" : (mode & 0xF) == 3 ? "card" : "list", num, s);
    free(s);
    for (k = 0; k < j->tables.n; k++) line(&t, "table", j->tables.v[k].s[0], NULL, NULL);
    for (k = 0; k < j->relations.n; k++) { item *i = &j->relations.v[k]; put(&t, "relation"); line(&t, "", i->s[0], i->s[1], i->s[2]); }
    for (k = 0; k < j->sortorders.n; k++) line(&t, "sortorder", j->sortorders.v[k].s[0], j->sortorders.v[k].s[1], j->sortorders.v[k].s[2]);
    if (j->master) line(&t, "mastertable", j->master, NULL, NULL);
    for (k = 0; k < j->vars.n; k++) { snprintf(num, sizeof num, "%d", j->vars.v[k].key); line(&t, "variable", j->vars.v[k].s[0], num, j->vars.v[k].s[1]); }
    for (k = 0; k < j->fields.n; k++) { snprintf(num, sizeof num, "%d", j->fields.v[k].key); line(&t, "field", j->fields.v[k].s[0], num, j->fields.v[k].s[1]); }
    for (k = 0; k < j->params.n; k++) line(&t, "parameter", j->params.v[k].s[0], j->params.v[k].s[1], NULL);
    for (k = 0; k < j->dict.n; k++) { snprintf(num, sizeof num, "%d", j->dict.v[k].key); snprintf(num2, sizeof num2, "%d", (int)j->dict.v[k].num); put(&t, "dictionary\t"); put(&t, num); line(&t, "", num2, j->dict.v[k].s[0], j->dict.v[k].s[1]); }
    for (k = 0; k < j->lcids.n; k++) { snprintf(num, sizeof num, "%d", j->lcids.v[k].key); line(&t, "designlcid", num, NULL, NULL); }
    for (k = 0; k < j->actions.n; k++) { snprintf(num, sizeof num, "%d", j->actions.v[k].key); line(&t, "action", num, j->actions.v[k].s[0], j->actions.v[k].s[1]); }
    for (k = 0; k < j->prohibited.n; k++) {
        item *i = &j->prohibited.v[k];
        snprintf(num, sizeof num, "%d", (int)i->num);
        line(&t, i->key == 'a' ? "prohibitaction" : i->key == 'f' ? "prohibitfunction" : "readonlyobject", i->key == 'a' ? num : i->s[0], NULL, NULL);
    }
    for (k = 0; k < j->dsgopts.n; k++) { snprintf(num, sizeof num, "%d", j->dsgopts.v[k].key); line(&t, "designeroption", num, j->dsgopts.v[k].s[0], NULL); }
    { /* the project's objects (its DOM lines) stay as they were */
        FILE *f = fopen(file, "r");
        char *l = NULL;
        size_t cap = 0;
        while (f && getline(&l, &cap, f) > 0) if (!strncmp(l, "dom\t", 4)) put(&t, l);
        if (f) fclose(f);
        free(l);
    }
    r = writefile(file, &t) ? -24 : 0; /* LL_ERR_CFG_BADFILE */
    free(file); free(t.p);
    return r;
}

/* Identifiers a project uses: what its designer was handed, joined by ";". */
EXPORT int LlGetUsedIdentifiersEx(int hJob, const uint16_t *projectfile, int types, uint16_t *buf, int size)
{
    char *file = u8(projectfile), l[4096], *tab, *end;
    text t = {0};
    FILE *f;
    int r;
    if (!J(hJob)) { free(file); return LL_ERR_BAD_JOBHANDLE; }
    f = fopen(file, "r");
    free(file);
    if (!f) return LL_ERR_CFG_NOTFOUND;
    put(&t, "");
    while (fgets(l, sizeof l, f)) {
        int type = !strncmp(l, "variable\t", 9) ? 1 : !strncmp(l, "field\t", 6) ? 2 : !strncmp(l, "table\t", 6) ? 8 : !strncmp(l, "relation\t", 9) ? 16 : 0;
        if (!(type & types)) continue;
        tab = strchr(l, '\t') + 1;
        end = tab + strcspn(tab, "\t\n");
        *end = 0;
        put(&t, tab); put(&t, ";");
    }
    fclose(f);
    r = give(t.p, buf, size);
    free(t.p);
    return r;
}

/* ---- printing ---- */

#define MODE_FILE 1024
#define MODE_EXPORT 2048

static int reltable(job *j, int rel, int which) { return indexof(&j->tables, j->relations.v[rel].s[which]); }
static int onstack(job *j, int table) { int d; for (d = 0; d < j->depth; d++) if (j->stack[d].table == table) return 1; return 0; }
static void push(job *j, int table, int rel) { if (j->depth < MAXDEPTH) { frame f = {table, rel, -1}; j->stack[j->depth++] = f; } }

/* The report's root tables: the table its project names ("roottable" line), under a master table
 * its child relations, else the tables handed that have no parent table (LLStaticTable aside).
 * The first root becomes the current table. */
static void resettables(job *j)
{
    int k, r;
    j->depth = 0; j->rootcur = 0; j->nroots = 0;
    j->roots = realloc(j->roots, sizeof(int) * (j->tables.n + j->relations.n + 1));
    if (j->roottable && (k = indexof(&j->tables, j->roottable)) >= 0) {
        j->roots[j->nroots++] = k;
        push(j, k, -1);
        return;
    }
    if (j->master) {
        for (r = 0; r < j->relations.n; r++)
            if (!strcmp(j->relations.v[r].s[2], j->master) && reltable(j, r, 1) >= 0) j->roots[j->nroots++] = r;
    } else
        for (k = 0; k < j->tables.n; k++) {
            int child = 0;
            if (!strcmp(j->tables.v[k].s[0], "LLStaticTable")) continue;
            for (r = 0; r < j->relations.n; r++)
                if (!strcmp(j->relations.v[r].s[1], j->tables.v[k].s[0]) && strcmp(j->relations.v[r].s[2], j->tables.v[k].s[0])) child = 1;
            if (!child) j->roots[j->nroots++] = k;
        }
    if (j->nroots) push(j, j->master ? reltable(j, j->roots[0], 1) : j->roots[0], j->master ? j->roots[0] : -1);
}

static int printstart(int hJob, int ptype, const uint16_t *projectfile, int mode)
{
    job *j = J(hJob);
    char *file;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (j->printing) return LL_ERR_ALREADY_PRINTING;
    file = u8(projectfile);
    if (!*file || access(file, R_OK)) { free(file); return LL_ERR_CFG_NOTFOUND; }
    free(j->project); j->project = file;
    j->ptype = ptype; j->mode = mode; j->page = 0; j->out.n = 0;
    j->ddrel = 0;
    free(j->roottable); j->roottable = NULL;
    {
        FILE *f = fopen(file, "r");
        char *l = NULL;
        size_t cap = 0;
        while (f && getline(&l, &cap, f) > 0)
            if (!strncmp(l, "roottable\t", 10)) { l[strcspn(l, "\r\n")] = 0; j->roottable = strdup(l + 10); }
        if (f) fclose(f);
        free(l);
    }
    put(&j->out, "");
    resettables(j);
    j->printing = 1;
    return 0;
}
EXPORT int LlPrintStart(int hJob, int ptype, const uint16_t *file, int mode, int r) { (void)r; return printstart(hJob, ptype, file, mode); }
EXPORT int LlPrintWithBoxStart(int hJob, int ptype, const uint16_t *file, int mode, int box, intptr_t hwnd, const uint16_t *title) { (void)box; (void)hwnd; (void)title; return printstart(hJob, ptype, file, mode); }

static void putvalues(text *t, list *l, const char *prefix, int depth)
{
    int k;
    for (k = 0; k < l->n; k++) {
        const char *n = l->v[k].s[0];
        if (prefix && (strncmp(n, prefix, strlen(prefix)) || n[strlen(prefix)] != '.')) continue;
        indent(t, depth); putesc(t, n); put(t, "="); putesc(t, l->v[k].s[1]); put(t, "\n");
    }
}

/* ---- notifications to the application (LlSetNotificationCallback) ---- */

typedef int (*notify)(int16_t msg, intptr_t lparam, int32_t user);
#define LL_CMND_DRAW_USEROBJ 0
#define LL_NTFY_DRILLDOWN 67
#define USEROBJECT(type) (((type) & 0xF) == 5 && (((type) & 0x7000) == 0x5000 || ((type) & 0x7000) == 0x6000))

static uint16_t *wide(const char *s) { uint16_t *r = malloc((u16(s, NULL) + 1) * 2); u16(s, r); return r; }

/* The device context handed to drawing callbacks. The engine renders nothing, so it is a blank
 * bitmap that is thrown away afterwards; under Mono a device context is a GDI+ graphics, taken
 * from libgdiplus. 0 where libgdiplus is not there. */
static intptr_t pagedc(int width, int height, void **bitmap)
{
    static void *gdip;
    static int (*startup)(uintptr_t *, const void *, void *), (*frombits)(int, int, int, int, void *, void **), (*graphics)(void *, void **);
    struct { uint32_t version; void *callback; int nothread, nocodecs; } input = {1, NULL, 0, 0};
    uintptr_t token;
    void *g = NULL;
    if (!gdip && (gdip = dlopen("libgdiplus.so.0", RTLD_NOW)) == NULL && (gdip = dlopen("libgdiplus.so", RTLD_NOW)) == NULL) return 0;
    if (!startup) {
        startup = (int (*)(uintptr_t *, const void *, void *))dlsym(gdip, "GdiplusStartup");
        frombits = (int (*)(int, int, int, int, void *, void **))dlsym(gdip, "GdipCreateBitmapFromScan0");
        graphics = (int (*)(void *, void **))dlsym(gdip, "GdipGetImageGraphicsContext");
        if (!startup || !frombits || !graphics || startup(&token, &input, NULL)) { startup = NULL; return 0; }
    }
    *bitmap = NULL;
    if (frombits(width, height, 0, 0x26200A /* 32bpp ARGB */, NULL, bitmap) || graphics(*bitmap, &g)) return 0;
    return (intptr_t)g;
}
static void freedc(intptr_t dc, void *bitmap)
{
    void *gdip = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_NOLOAD);
    int (*delg)(void *), (*deli)(void *);
    if (!gdip && !(gdip = dlopen("libgdiplus.so", RTLD_NOW | RTLD_NOLOAD))) return;
    delg = (int (*)(void *))dlsym(gdip, "GdipDeleteGraphics");
    deli = (int (*)(void *))dlsym(gdip, "GdipDisposeImage");
    if (dc && delg) delg((void *)dc);
    if (bitmap && deli) deli(bitmap);
    dlclose(gdip);
}

/* A user object printed: the application draws it (LL_CMND_DRAW_USEROBJ) into a 400 x 200 area. */
typedef struct { int32_t size; uint16_t *name, *contents, *parameters; intptr_t refdc, paintdc; int32_t rc[4]; } drawuserobj;
static void drawuserobject(job *j, const char *name, const char *contents)
{
    drawuserobj d;
    uint16_t *n = wide(name), *c = wide(contents), *p = wide("");
    void *bitmap = NULL;
    if (!j->callback) return;
    memset(&d, 0, sizeof d);
    d.size = sizeof d; d.name = n; d.contents = c; d.parameters = p;
    d.paintdc = d.refdc = pagedc(400, 200, &bitmap);
    d.rc[2] = 400; d.rc[3] = 200;
    if (d.paintdc) ((notify)j->callback)(LL_CMND_DRAW_USEROBJ, (intptr_t)&d, 0);
    freedc(d.paintdc, bitmap);
    free(n); free(c); free(p);
}

/* A page: its number and the variables. Never "page full", so each call ends a page. */
EXPORT int LlPrint(int hJob)
{
    job *j = J(hJob);
    char p[32];
    int k;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (!j->printing) return LL_ERR_NOT_YET_PRINTING;
    snprintf(p, sizeof p, "page %d\n", ++j->page);
    put(&j->out, p);
    putvalues(&j->out, &j->vars, NULL, 0);
    for (k = 0; k < j->vars.n; k++)
        if (USEROBJECT(j->vars.v[k].key)) drawuserobject(j, j->vars.v[k].s[0], j->vars.v[k].s[1]);
    return 0;
}

/* Next child relation of the current record after the one last printed, or -1. */
static int nextchild(job *j, frame *f)
{
    int r;
    for (r = f->child + 1; r < j->relations.n; r++) {
        int t = reltable(j, r, 1);
        if (t >= 0 && !strcmp(j->relations.v[r].s[2], j->tables.v[f->table].s[0]) && !onstack(j, t)) return r;
    }
    return -1;
}

/* A record of the current table (or, with no tables, of all fields); a table change (-996) when
 * the record has child tables to print under it. */
EXPORT int LlPrintFields(int hJob)
{
    job *j = J(hJob);
    frame *f;
    int r;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (!j->printing) return LL_ERR_NOT_YET_PRINTING;
    if (!j->depth) { put(&j->out, "[record]\n"); putvalues(&j->out, &j->fields, NULL, 1); return 0; }
    f = &j->stack[j->depth - 1];
    {
        /* a field belongs to the longest table name it starts with */
        const char *name = j->tables.v[f->table].s[0];
        int k, d = j->depth - 1;
        indent(&j->out, d); put(&j->out, "["); put(&j->out, name); put(&j->out, "]\n");
        for (k = 0; k < j->fields.n; k++) {
            const char *n = j->fields.v[k].s[0];
            int t, best = -1;
            size_t bl = 0;
            for (t = 0; t < j->tables.n; t++) {
                size_t l = strlen(j->tables.v[t].s[0]);
                if (l > bl && !strncmp(n, j->tables.v[t].s[0], l) && n[l] == '.') { best = t; bl = l; }
            }
            if (best != f->table) continue;
            indent(&j->out, d + 1); putesc(&j->out, n); put(&j->out, "="); putesc(&j->out, j->fields.v[k].s[1]); put(&j->out, "\n");
        }
    }
    f->child = -1;
    if ((r = nextchild(j, f)) < 0) return 0;
    if (!j->ddrel) { /* the drilldown link of the report: this record to its child table */
        const char *key = j->relations.v[r].s[4], *dot = strrchr(key, '.');
        char *field = malloc(strlen(j->tables.v[f->table].s[0]) + strlen(key) + 2);
        item *i;
        sprintf(field, "%s.%.*s", j->tables.v[f->table].s[0], (int)strcspn(dot ? dot + 1 : key, "\t"), dot ? dot + 1 : key);
        i = byname(&j->fields, field);
        j->ddrel = r + 1; free(j->ddkey); j->ddkey = strdup(i ? i->s[1] : "");
        free(field);
    }
    f->child = r;
    push(j, reltable(j, r, 1), r);
    return LL_WRN_TABLECHANGE;
}

/* End of the current table: back to the parent record's next child table, or the next root
 * table, with -996; else 0. */
EXPORT int LlPrintFieldsEnd(int hJob)
{
    job *j = J(hJob);
    int r;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (!j->printing) return LL_ERR_NOT_YET_PRINTING;
    if (!j->depth) return 0;
    j->depth--;
    if (j->depth) {
        frame *f = &j->stack[j->depth - 1];
        if ((r = nextchild(j, f)) < 0) return 0;
        f->child = r;
        push(j, reltable(j, r, 1), r);
        return LL_WRN_TABLECHANGE;
    }
    if (++j->rootcur >= j->nroots) return 0;
    r = j->roots[j->rootcur];
    push(j, j->master ? reltable(j, r, 1) : r, j->master ? r : -1);
    return LL_WRN_TABLECHANGE;
}

EXPORT int LlPrintDbGetRootTableCount(int hJob) { job *j = J(hJob); return j ? j->nroots : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlPrintDbGetCurrentTable(int hJob, uint16_t *buf, int size, int complete) { job *j = J(hJob); (void)complete; if (!j) return LL_ERR_BAD_JOBHANDLE; return give(j->depth ? j->tables.v[j->stack[j->depth - 1].table].s[0] : "", buf, size); }
EXPORT int LlPrintDbGetCurrentTableRelation(int hJob, uint16_t *buf, int size) { job *j = J(hJob); int r; if (!j) return LL_ERR_BAD_JOBHANDLE; r = j->depth ? j->stack[j->depth - 1].rel : -1; return give(r >= 0 ? j->relations.v[r].s[0] : "", buf, size); }
EXPORT int LlPrintDbGetCurrentTableSortOrder(int hJob, uint16_t *buf, int size) { return J(hJob) ? give("", buf, size) : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlPrintResetProjectState(int hJob) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; resettables(j); return 0; }
EXPORT int LlPrintIsFieldUsed(int hJob, const uint16_t *name) { (void)name; return J(hJob) ? 1 : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlPrintIsVariableUsed(int hJob, const uint16_t *name) { (void)name; return J(hJob) ? 1 : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlPrintGetCurrentPage(int hJob) { job *j = J(hJob); return j ? j->page : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlPrintSetBoxText(int hJob, const uint16_t *text, int percent) { (void)text; (void)percent; return J(hJob) ? 0 : LL_ERR_BAD_JOBHANDLE; }
/* No printer: empty printer name and port. */
EXPORT int LlPrintGetPrinterInfo(int hJob, uint16_t *name, int namesize, uint16_t *port, int portsize)
{
    if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE;
    if (give("", name, namesize) < 0 || give("", port, portsize) < 0) return LL_ERR_BUFFERTOOSMALL;
    return 0;
}
/* No print options dialog: the options stay as they are set. */
EXPORT int LlPrintOptionsDialog(int hJob, intptr_t hwnd, const uint16_t *text) { (void)hwnd; (void)text; return J(hJob) ? 0 : LL_ERR_BAD_JOBHANDLE; }
EXPORT int LlPreviewSetTempPath(int hJob, const uint16_t *path) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; free(j->temppath); j->temppath = u8(path); return 0; }

#define OPTSTR_PREVIEWFILENAME 46
/* The preview file: option string 46 if set, else the project's name with ".ll", in the temp
 * path if one was set, else beside the project. */
static char *previewfile(job *j, const char *project, const char *path)
{
    item *i = bykey(&j->optstrs, OPTSTR_PREVIEWFILENAME);
    const char *xdir = xparam(j, "PRV", "Export.Path"), *xname = xparam(j, "PRV", "Export.File");
    char *dir, *name, *r;
    if (xname && *xname) return joinpath(xdir ? xdir : "", xname); /* the preview export's file (as a drilldown job sets it) */
    dir = path && *path ? strdup(path) : projectdir(project); name = i && *i->s[0] ? strdup(i->s[0]) : renamed(project, "ll");
    r = joinpath(dir, name);
    free(dir); free(name);
    return r;
}

/* Ends the print job and writes its file: the export target's file from the export parameters,
 * the preview file, or the destination file; printing to a printer writes none. */
EXPORT int LlPrintEnd(int hJob, int pages)
{
    job *j = J(hJob);
    char *file = NULL;
    int r = 0;
    (void)pages;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (!j->printing) return 0;
    j->printing = 0;
    if (j->mode & MODE_EXPORT) {
        item *t = bykey(&j->poptstrs, PRNOPTSTR_EXPORT);
        const char *target = t ? t->s[0] : "", *dir = xparam(j, target, "Export.Path"), *name = xparam(j, target, "Export.File");
        char *def = NULL, *ext = strdup(*target ? target : "txt"), *p;
        for (p = ext; *p; p++) *p = (char)(*p >= 'A' && *p <= 'Z' ? *p + 32 : *p);
        if (!name || !*name) name = def = renamed(j->project, !strcmp(ext, "prv") ? "ll" : ext);
        file = joinpath(dir ? dir : "", name);
        free(def); free(ext);
    } else if (j->mode & MODE_PREVIEW) {
        file = previewfile(j, j->project, j->temppath);
    } else if (j->mode & MODE_FILE) {
        item *t = bykey(&j->poptstrs, 0);
        if (t && *t->s[0]) file = strdup(t->s[0]);
    }
    if (file && writefile(file, &j->out)) r = -13; /* LL_ERR_EXPORTING */
    free(file);
    return r;
}
EXPORT int LlPrintAbort(int hJob) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; j->printing = 0; return 0; }

/* A drilldown job, as the viewer starts one when its link is clicked: the report's first record
 * with a child table (ddrel, ddkey) opens the child table's report, its project ("name.drilldown.lst"
 * beside the project: the project with the child table as its table), printed by the application
 * into a preview file ("name.drilldown.ll", in the temp path or beside the project). The viewer
 * shows that file when it is there, then closes, which ends the job. */
typedef struct {
    int32_t size, function, userparameter;
    uint16_t *table, *relation, *parenttable, *parentkey, *childkey, *keyvalue, *project, *preview, *tooltip, *tab;
    intptr_t hwnd;
    int32_t jobid;
    intptr_t attachinfo;
} drilldowninfo;
#define OPT_DRILLDOWNPARAMETER 162
static void drilldown(job *j, intptr_t hwnd)
{
    item *o = bykey(&j->opts, OPT_DRILLDOWNPARAMETER), *rel;
    drilldowninfo d;
    char *dir, *name, *file, *pdir, *pname, *project, *l = NULL;
    size_t cap = 0;
    text t = {0};
    FILE *f;
    int wait;
    if (!o || !o->num || !j->callback || !j->ddrel || !j->project) return;
    rel = &j->relations.v[j->ddrel - 1];
    pdir = projectdir(j->project); pname = renamed(j->project, "drilldown.lst");
    project = joinpath(pdir, pname);
    put(&t, "");
    for (f = fopen(j->project, "r"); f && getline(&l, &cap, f) > 0; ) if (strncmp(l, "roottable\t", 10)) put(&t, l);
    if (f) fclose(f);
    free(l);
    line(&t, "roottable", rel->s[1], NULL, NULL);
    writefile(project, &t);
    free(t.p);
    dir = j->temppath && *j->temppath ? strdup(j->temppath) : projectdir(j->project);
    name = renamed(j->project, "drilldown.ll");
    file = joinpath(dir, name);
    unlink(file);
    memset(&d, 0, sizeof d);
    d.size = sizeof d; d.function = 1; /* Start */
    d.table = wide(rel->s[1]); d.relation = wide(rel->s[0]); d.parenttable = wide(rel->s[2]);
    d.childkey = wide(rel->s[3]); d.parentkey = wide(rel->s[4]); d.keyvalue = wide(j->ddkey);
    d.project = wide(project); d.preview = wide(file); d.tooltip = wide(rel->s[0]); d.tab = wide(rel->s[0]);
    d.hwnd = hwnd;
    d.jobid = ((notify)j->callback)(LL_NTFY_DRILLDOWN, (intptr_t)&d, 0);
    for (wait = 0; wait < 200 && access(file, F_OK); wait++) usleep(50000);
    d.function = 2; /* Finalize */
    ((notify)j->callback)(LL_NTFY_DRILLDOWN, (intptr_t)&d, 0);
    free(d.table); free(d.relation); free(d.parenttable); free(d.childkey); free(d.parentkey); free(d.keyvalue);
    free(d.project); free(d.preview); free(d.tooltip); free(d.tab);
    free(dir); free(name); free(file); free(pdir); free(pname); free(project);
}

/* The viewer window is not shown (a drilldown link in it is followed); deleting removes the preview file. */
EXPORT int LlPreviewDisplay(int hJob, const uint16_t *project, const uint16_t *path, intptr_t hwnd)
{
    job *j = J(hJob);
    (void)project; (void)path;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    drilldown(j, hwnd);
    return 0;
}
/* A preview control is kept as a value; nothing is shown in it. */
EXPORT int LlAssociatePreviewControl(int hJob, intptr_t hwnd, int flags) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; setnum(&j->opts, 0x20000, hwnd); setnum(&j->opts, 0x20001, flags); return 0; }
EXPORT int LlPreviewDisplayEx(int hJob, const uint16_t *project, const uint16_t *path, intptr_t hwnd, int o, intptr_t po) { (void)o; (void)po; return LlPreviewDisplay(hJob, project, path, hwnd); }
EXPORT int LlPreviewDeleteFiles(int hJob, const uint16_t *project, const uint16_t *path)
{
    job *j = J(hJob);
    char *p, *d, *f;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    p = u8(project); d = u8(path);
    f = previewfile(j, p, d);
    unlink(f);
    free(p); free(d); free(f);
    return 0;
}

EXPORT int LlGetTempFileName(const uint16_t *prefix, const uint16_t *ext, uint16_t *buf, int size, int options)
{
    static int counter;
    const char *dir = getenv("TMPDIR");
    char *p = u8(prefix), *e = u8(ext), name[4096];
    (void)options;
    snprintf(name, sizeof name, "%s/%s%d_%d.%s", dir && *dir ? dir : "/tmp", p, (int)getpid(), ++counter, e);
    free(p); free(e);
    return give(name, buf, size);
}

/* ---- expressions: a number, a "text", True/False, or the name of a variable (or field) ---- */

EXPORT intptr_t LlExprParse(int hJob, const uint16_t *expression, int includefields)
{
    job *j = J(hJob);
    char *s, *b, *e, *end;
    expr *x;
    item *i;
    if (!j) return 0;
    s = u8(expression);
    for (b = s; *b == ' ' || *b == '\t'; b++) ;
    for (e = b + strlen(b); e > b && (e[-1] == ' ' || e[-1] == '\t'); ) *--e = 0;
    free(j->experror); j->experror = NULL;
    x = calloc(1, sizeof(expr));
    if (!*b) { free(x); x = NULL; j->experror = strdup("empty expression"); }
    else if (*b == '"' && e - b >= 2 && e[-1] == '"' && !memchr(b + 1, '"', e - b - 2)) { x->type = 1; x->value = strndup(b + 1, e - b - 2); }
    else if (!strcasecmp(b, "True") || !strcasecmp(b, "False")) { x->type = 4; x->value = strdup(*b == 'T' || *b == 't' ? "True" : "False"); }
    else if ((strtod(b, &end), end == e)) { x->type = 2; x->value = strdup(b); }
    else if ((i = byname(&j->vars, b)) || (includefields && (i = byname(&j->fields, b)))) { x->type = i->key & 0xFF; x->value = strdup(i->s[1]); x->name = strdup(b); }
    else {
        size_t n = strlen(b) + 40;
        free(x); x = NULL;
        j->experror = malloc(n);
        snprintf(j->experror, n, "unknown identifier or syntax error: %s", b);
    }
    free(s);
    return (intptr_t)x;
}
EXPORT int LlExprError(int hJob, uint16_t *buf, int size) { job *j = J(hJob); if (!j) return LL_ERR_BAD_JOBHANDLE; return give(j->experror ? j->experror : "", buf, size); }
EXPORT void LlExprFree(int hJob, intptr_t h) { expr *x = (expr *)h; (void)hJob; if (x) { free(x->value); free(x->name); free(x); } }
EXPORT int LlExprType(int hJob, intptr_t h) { (void)hJob; return h ? ((expr *)h)->type : LL_ERR_EXPRESSION; }
EXPORT int LlExprEvaluate(int hJob, intptr_t h, uint16_t *buf, int size) { (void)hJob; return h ? give(((expr *)h)->value, buf, size) : LL_ERR_EXPRESSION; }
EXPORT int LlExprGetUsedVarsExt(int hJob, intptr_t h, uint16_t *buf, int size, int original) { (void)hJob; (void)original; return h ? give(((expr *)h)->name ? ((expr *)h)->name : "", buf, size) : LL_ERR_EXPRESSION; }

/* The value as an OLE VARIANT: text as VT_BSTR, numbers as VT_R8, booleans as VT_BOOL, dates
 * (Julian day numbers) as VT_DATE. */
typedef struct { uint16_t vt, r1, r2, r3; union { double d; int16_t b; void *p; } v; } variant;
EXPORT int LlExprEvaluateVar(int hJob, intptr_t h, variant *result, intptr_t r)
{
    expr *x = (expr *)h;
    char *end;
    double d;
    (void)hJob; (void)r;
    if (!x) return LL_ERR_EXPRESSION;
    memset(result, 0, sizeof(variant));
    d = strtod(x->value, &end);
    if (x->type == 2 && *end == 0) { result->vt = 5; result->v.d = d; }
    else if (x->type == 3 && *end == 0) { result->vt = 7; result->v.d = d - 2415018.0; }
    else if (x->type == 4) { result->vt = 11; result->v.b = (int16_t)(!strcasecmp(x->value, "True") || !strcmp(x->value, "1") ? -1 : 0); }
    else {
        size_t n = u16(x->value, NULL);
        uint32_t *bstr = malloc(4 + (n + 1) * 2);
        bstr[0] = (uint32_t)(n * 2);
        u16(x->value, (uint16_t *)(bstr + 1));
        result->vt = 8; result->v.p = bstr + 1;
    }
    return 0;
}

/* ---- project DOM: the project's objects as a tree. A node has properties (name=value), named
 * sub-objects (made when first asked for, as "Objects" or "Paragraphs") and a list of sub-objects.
 * In the project file each node is a line "dom<TAB>path" and each property a line
 * "dom<TAB>path<TAB>name<TAB>value"; a path is "/" or "/Objects/0/Paragraphs/1" (a number is an
 * index into the list). The file's other lines are kept as they are. ---- */

#define LL_ERR_NO_PROJECT (-10)
#define LL_ERR_UNKNOWNPROPERTY (-56)
#define LL_ERR_INVALIDOPERATION (-57)
#define DOM_CREATE 0x10000000
#define DOM_CREATENEW 0x20000000
#define DOM_READWRITE 0x40000000

typedef struct node { char *name; list props; struct node **kids, **items; int nkids, nitems; } node;

static node *newnode(const char *name) { node *n = calloc(1, sizeof(node)); n->name = name ? strdup(name) : NULL; return n; }
static void freenode(node *n)
{
    int k;
    if (!n) return;
    for (k = 0; k < n->nkids; k++) freenode(n->kids[k]);
    for (k = 0; k < n->nitems; k++) freenode(n->items[k]);
    clear(&n->props); free(n->kids); free(n->items); free(n->name); free(n);
}
static node *kid(node *n, const char *name)
{
    int k;
    for (k = 0; k < n->nkids; k++) if (!strcmp(n->kids[k]->name, name)) return n->kids[k];
    n->kids = realloc(n->kids, sizeof(node *) * (n->nkids + 1));
    return n->kids[n->nkids++] = newnode(name);
}
static node *insertitem(node *n, int index)
{
    if (index < 0 || index > n->nitems) index = n->nitems;
    n->items = realloc(n->items, sizeof(node *) * (n->nitems + 1));
    memmove(n->items + index + 1, n->items + index, sizeof(node *) * (n->nitems - index));
    n->nitems++;
    return n->items[index] = newnode(NULL);
}
static void setprop(node *n, const char *name, const char *value)
{
    item *i = byname(&n->props, name);
    if (!i) { i = add(&n->props); i->s[0] = strdup(name); }
    free(i->s[1]); i->s[1] = strdup(value);
}
/* A node is written when it or a node below it holds something; list items always are. */
static int hascontent(node *n)
{
    int k;
    if (n->props.n || n->nitems) return 1;
    for (k = 0; k < n->nkids; k++) if (hascontent(n->kids[k])) return 1;
    return 0;
}
static void writenode(text *t, node *n, const char *path, int item)
{
    char *sub;
    int k;
    if (!item && !hascontent(n)) return;
    line(t, "dom", path, NULL, NULL);
    for (k = 0; k < n->props.n; k++) line(t, "dom", path, n->props.v[k].s[0], n->props.v[k].s[1]);
    sub = malloc(strlen(path) + 4096);
    for (k = 0; k < n->nkids; k++) { sprintf(sub, "%s%s%.4000s", path, path[1] ? "/" : "", n->kids[k]->name); writenode(t, n->kids[k], sub, 0); }
    for (k = 0; k < n->nitems; k++) { sprintf(sub, "%s%s%d", path, path[1] ? "/" : "", k); writenode(t, n->items[k], sub, 1); }
    free(sub);
}
/* The node of a path, made as needed (an index one past the end appends an item). */
static node *bypath(node *root, char *path)
{
    node *n = root;
    char *seg, *save = NULL;
    for (seg = strtok_r(path, "/", &save); seg && n; seg = strtok_r(NULL, "/", &save)) {
        char *end;
        long k = strtol(seg, &end, 10);
        if (*end) n = kid(n, seg);
        else n = k < n->nitems ? n->items[k] : k == n->nitems ? insertitem(n, (int)k) : NULL;
    }
    return n;
}
static char *unesc(char *s)   /* undoes putesc in place */
{
    char *r = s, *w = s;
    for (; *r; r++) {
        if (*r != '\\' || !r[1]) { *w++ = *r; continue; }
        r++;
        *w++ = *r == 't' ? '\t' : *r == 'n' ? '\n' : *r == 'r' ? '\r' : *r;
    }
    *w = 0;
    return s;
}
/* Reads a project file: its "dom" lines into the tree, the others into rest. */
static int readproject(const char *file, node *root, text *rest)
{
    FILE *f = fopen(file, "r");
    char *l = NULL;
    size_t cap = 0;
    ssize_t n;
    if (!f) return -1;
    while ((n = getline(&l, &cap, f)) > 0) {
        char *path, *name, *value;
        node *d;
        if (strncmp(l, "dom\t", 4)) { if (rest) put(rest, l); continue; }
        if (l[n - 1] == '\n') l[n - 1] = 0;
        path = l + 4;
        name = strchr(path, '\t');
        if (name) *name++ = 0;
        value = name ? strchr(name, '\t') : NULL;
        if (value) *value++ = 0;
        d = bypath(root, unesc(path));
        if (d && name && value) setprop(d, unesc(name), unesc(value));
    }
    free(l);
    fclose(f);
    return 0;
}

EXPORT int LlProjectOpen(int hJob, int ptype, const uint16_t *projectfile, int flags)
{
    job *j = J(hJob);
    char *file, num[32];
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    LlProjectClose(hJob);
    file = u8(projectfile);
    j->dom = newnode(NULL);
    put(&j->domrest, "");
    if ((flags & DOM_CREATENEW) || readproject(file, j->dom, &j->domrest)) {
        if (!(flags & (DOM_CREATE | DOM_CREATENEW))) { free(file); LlProjectClose(hJob); return LL_ERR_CFG_NOTFOUND; }
        snprintf(num, sizeof num, "%d", ptype);
        j->domrest.n = 0;
        line(&j->domrest, "project", (ptype & 0xF) == 1 ? "label" : (ptype & 0xF) == 3 ? "card" : "list", num, NULL);
    }
    j->domfile = file;
    j->domwrite = (flags & DOM_READWRITE) != 0;
    return 0;
}
/* Saves under the given name, or (none given) the one it was opened with; not when read-only. */
EXPORT int LlProjectSave(int hJob, const uint16_t *projectfile)
{
    job *j = J(hJob);
    char *file;
    text t = {0};
    int r;
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (!j->dom) return LL_ERR_NO_PROJECT;
    if (!j->domwrite) return LL_ERR_INVALIDOPERATION;
    file = u8(projectfile);
    put(&t, j->domrest.p);
    writenode(&t, j->dom, "/", 0);
    r = writefile(*file ? file : j->domfile, &t) ? -24 : 0;
    free(file); free(t.p);
    return r;
}
EXPORT int LlProjectClose(int hJob)
{
    job *j = J(hJob);
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    freenode(j->dom); free(j->domfile); free(j->domrest.p);
    j->dom = NULL; j->domfile = NULL; j->domrest.p = NULL; j->domrest.n = j->domrest.cap = 0;
    return 0;
}
EXPORT int LlDomGetProject(int hJob, intptr_t *result)
{
    job *j = J(hJob);
    if (!j) return LL_ERR_BAD_JOBHANDLE;
    if (!j->dom) return LL_ERR_NO_PROJECT;
    *result = (intptr_t)j->dom;
    return 0;
}
EXPORT int LlDomGetObject(intptr_t h, const uint16_t *name, intptr_t *result)
{
    char *n;
    if (!h) return LL_ERR_PARAMETER;
    n = u8(name);
    *result = (intptr_t)kid((node *)h, n);
    free(n);
    return 0;
}
EXPORT int LlDomGetProperty(intptr_t h, const uint16_t *name, uint16_t *buf, int size)
{
    char *n;
    item *i;
    if (!h) return LL_ERR_PARAMETER;
    n = u8(name); i = byname(&((node *)h)->props, n); free(n);
    return i ? give(i->s[1], buf, size) : LL_ERR_UNKNOWNPROPERTY;
}
EXPORT int LlDomSetProperty(intptr_t h, const uint16_t *name, const uint16_t *value)
{
    char *n, *v;
    if (!h) return LL_ERR_PARAMETER;
    n = u8(name); v = u8(value);
    setprop((node *)h, n, v);
    free(n); free(v);
    return 0;
}
EXPORT int LlDomGetSubObjectCount(intptr_t h, int *count) { if (!h) return LL_ERR_PARAMETER; *count = ((node *)h)->nitems; return 0; }
EXPORT int LlDomGetSubObject(intptr_t h, int index, intptr_t *result)
{
    node *n = (node *)h;
    if (!n) return LL_ERR_PARAMETER;
    if (index < 0 || index >= n->nitems) return LL_ERR_UNKNOWNPROPERTY;
    *result = (intptr_t)n->items[index];
    return 0;
}
/* A new sub-object at the index, of the type given (its ObjectType). */
EXPORT int LlDomCreateSubObject(intptr_t h, int index, const uint16_t *type, intptr_t *result)
{
    node *n;
    char *t;
    if (!h) return LL_ERR_PARAMETER;
    n = insertitem((node *)h, index);
    t = u8(type);
    if (*t) setprop(n, "ObjectType", t);
    free(t);
    *result = (intptr_t)n;
    return 0;
}
EXPORT int LlDomDeleteSubObject(intptr_t h, int index)
{
    node *n = (node *)h;
    if (!n) return LL_ERR_PARAMETER;
    if (index < 0 || index >= n->nitems) return LL_ERR_UNKNOWNPROPERTY;
    freenode(n->items[index]);
    memmove(n->items + index, n->items + index + 1, sizeof(node *) * (n->nitems - index - 1));
    n->nitems--;
    return 0;
}

/* ---- RTF objects: the text handed, kept as given (RTF or plain) and answered in the mode asked
 * for: as RTF (plain text wrapped) or as plain text (RTF control words and groups dropped). There
 * is no editor window and no selection; the actions Undo and Redo step back and forth between the
 * texts set, the others change nothing, a prohibited one is not carried out. ---- */

#define RTF_PLAIN 1
#define RTF_SELECTION 4
#define RTFACTION_UNDO 82
#define RTFACTION_REDO 172

typedef struct { char *text, *undo, *redo; list prohibited; intptr_t sink; } rtfobj;

EXPORT intptr_t LlRTFCreateObject(int hJob) { rtfobj *o; if (!J(hJob)) return 0; o = calloc(1, sizeof(rtfobj)); o->text = strdup(""); return (intptr_t)o; }
EXPORT int LlRTFDeleteObject(int hJob, intptr_t h)
{
    rtfobj *o = (rtfobj *)h;
    if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE;
    if (!o) return LL_ERR_PARAMETER;
    free(o->text); free(o->undo); free(o->redo); clear(&o->prohibited); free(o);
    return 0;
}
/* Text set into the selection goes where the caret is: at the end. */
EXPORT int LlRTFSetTextEx(int hJob, intptr_t h, int flags, const uint16_t *value)
{
    rtfobj *o = (rtfobj *)h;
    char *v;
    if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE;
    if (!o) return LL_ERR_PARAMETER;
    v = u8(value);
    if (flags & RTF_SELECTION) { char *t = malloc(strlen(o->text) + strlen(v) + 1); sprintf(t, "%s%s", o->text, v); free(v); v = t; }
    free(o->undo); free(o->redo);
    o->undo = o->text; o->redo = NULL; o->text = v;
    return 0;
}
static char *rtftext(rtfobj *o, int flags)
{
    text t = {0};
    const char *p = o->text;
    int isrtf = !strncmp(p, "{\\rtf", 5);
    put(&t, "");
    if (flags & RTF_SELECTION) return t.p;
    if (!(flags & RTF_PLAIN)) {
        if (isrtf) { put(&t, p); return t.p; }
        put(&t, "{\\rtf1\\ansi ");
        for (; *p; p++) {
            char c[2] = {*p, 0};
            put(&t, *p == '\n' ? "\\par\n" : *p == '\\' ? "\\\\" : *p == '{' ? "\\{" : *p == '}' ? "\\}" : *p == '\r' ? "" : c);
        }
        put(&t, "}");
        return t.p;
    }
    if (!isrtf) { put(&t, p); return t.p; }
    /* plain: text outside control words; groups starting with \* or a font/colour/style table skipped; \par and \line as line breaks */
    {
        int depth = 0, skip = 0;
        for (; *p; p++) {
            if (*p == '{') { depth++; if (!skip && (!strncmp(p, "{\\*", 3) || !strncmp(p, "{\\fonttbl", 9) || !strncmp(p, "{\\colortbl", 10) || !strncmp(p, "{\\stylesheet", 12) || !strncmp(p, "{\\info", 6))) skip = depth; }
            else if (*p == '}') { if (skip == depth) skip = 0; depth--; }
            else if (*p == '\\' && (p[1] == '\\' || p[1] == '{' || p[1] == '}')) { if (!skip) { char c[2] = {p[1], 0}; put(&t, c); } p++; }
            else if (*p == '\\') {
                const char *w = ++p;
                while (*p >= 'a' && *p <= 'z') p++;
                if (!skip && ((p - w == 3 && !strncmp(w, "par", 3)) || (p - w == 4 && !strncmp(w, "line", 4)))) put(&t, "\n");
                if (*p == '-') p++;
                while (*p >= '0' && *p <= '9') p++;
                if (*p != ' ') p--;
            }
            else if (!skip && *p != '\r' && *p != '\n') { char c[2] = {*p, 0}; put(&t, c); }
        }
        while (t.n && t.p[t.n - 1] == '\n') t.p[--t.n] = 0;
    }
    return t.p;
}
EXPORT int LlRTFGetTextLength(int hJob, intptr_t h, int flags)
{
    char *t;
    int n;
    if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE;
    if (!h) return LL_ERR_PARAMETER;
    t = rtftext((rtfobj *)h, flags); n = (int)u16(t, NULL); free(t);
    return n;
}
EXPORT int LlRTFGetText(int hJob, intptr_t h, int flags, uint16_t *buf, int size)
{
    char *t;
    int r;
    if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE;
    if (!h) return LL_ERR_PARAMETER;
    t = rtftext((rtfobj *)h, flags); r = give(t, buf, size); free(t);
    return r;
}
EXPORT int LlRTFEditObject(int hJob, intptr_t h, intptr_t hwnd, intptr_t hdc, int ptype, int modal) { (void)hwnd; (void)hdc; (void)ptype; (void)modal; return !J(hJob) ? LL_ERR_BAD_JOBHANDLE : h ? 0 : LL_ERR_PARAMETER; }
EXPORT int LlRTFEditorSetEventSink(int hJob, intptr_t h, intptr_t sink) { if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE; if (!h) return LL_ERR_PARAMETER; ((rtfobj *)h)->sink = sink; return 0; }
EXPORT intptr_t LlRTFEditorGetRTFControlHandle(int hJob, intptr_t h) { (void)hJob; (void)h; return 0; }
EXPORT int LlRTFCopyToClipboard(int hJob, intptr_t h) { return !J(hJob) ? LL_ERR_BAD_JOBHANDLE : h ? 0 : LL_ERR_PARAMETER; }
EXPORT int LlRTFEditorProhibitAction(int hJob, intptr_t h, int id) { if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE; if (!h) return LL_ERR_PARAMETER; add(&((rtfobj *)h)->prohibited)->key = id; return 0; }
EXPORT int LlRTFEditorInvokeAction(int hJob, intptr_t h, int id)
{
    rtfobj *o = (rtfobj *)h;
    char *t;
    if (!J(hJob)) return LL_ERR_BAD_JOBHANDLE;
    if (!o) return LL_ERR_PARAMETER;
    if (bykey(&o->prohibited, id) || bykey(&o->prohibited, 0x7FFFFFFF)) return 0;
    if (id == RTFACTION_UNDO && o->undo) { t = o->text; o->text = o->undo; o->undo = NULL; free(o->redo); o->redo = t; }
    else if (id == RTFACTION_REDO && o->redo) { t = o->text; o->text = o->redo; o->redo = NULL; free(o->undo); o->undo = t; }
    return 0;
}
