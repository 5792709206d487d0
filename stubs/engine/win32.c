/* Stand-in for the Win32 and C runtime functions that the library imports from kernel32.dll,
 * user32.dll, gdi32.dll and msvcrt.dll (built as libwin32.so; Mono reaches it through the dllmap
 * in evrilix.ListLabel19.dll.config). Modules load through dlopen under their Linux names
 * (x.dll or x.llx as libx.so), first from this library's folder (the application's, as on
 * Windows), then from the library path; there are no windows, and the floating-point control word and the
 * error mode are kept as values, so nothing here depends on the processor. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

/* "cxll19xl.dll" -> dlopen("libcxll19xl.so"); a module that is not there gives 0. */
EXPORT void *LoadLibraryW(const uint16_t *name)
{
    char n[512], so[4096], *dot;
    size_t i;
    Dl_info self;
    void *h;
    for (i = 0; name && name[i] && i < sizeof n - 1; i++) n[i] = (char)(name[i] < 128 ? name[i] : '_');
    n[i] = 0;
    if ((dot = strrchr(n, '.'))) *dot = 0;
    if (dladdr((void *)LoadLibraryW, &self) && self.dli_fname && (dot = strrchr(self.dli_fname, '/'))) {
        snprintf(so, sizeof so, "%.*s/lib%s.so", (int)(dot - self.dli_fname), self.dli_fname, n);
        if ((h = dlopen(so, RTLD_NOW | RTLD_LOCAL))) return h;
    }
    snprintf(so, sizeof so, "lib%s.so", n);
    return dlopen(so, RTLD_NOW | RTLD_LOCAL);
}
EXPORT void *GetProcAddress(void *module, const char *name) { return module && name ? dlsym(module, name) : NULL; }

static uint32_t errormode;
EXPORT uint32_t SetErrorMode(uint32_t mode) { uint32_t old = errormode; errormode = mode; return old; }

/* _controlfp: the control word as a value (_CW_DEFAULT at start); mask selects the bits to set. */
static uint32_t controlword = 0x0009001F;
EXPORT uint32_t _controlfp(uint32_t value, uint32_t mask) { controlword = (controlword & ~mask) | (value & mask); return controlword; }

/* A device context (under Mono a GDI+ graphics) is reported as a memory DC (OBJ_MEMDC). */
EXPORT uint32_t GetObjectType(intptr_t h) { return h ? 10 : 0; }

/* No windows: no active window, and messages reach no one. */
EXPORT intptr_t GetActiveWindow(void) { return 0; }
EXPORT intptr_t SendMessageW(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam) { (void)hwnd; (void)msg; (void)wparam; (void)lparam; return 0; }
EXPORT int PostMessageW(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam) { (void)hwnd; (void)msg; (void)wparam; (void)lparam; return 0; }
