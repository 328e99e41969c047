/*
 * Stand-in for the Windows shell (shell32.dll, user32.dll) that src/Win32.cs declares, so that
 * FolderSizeMan runs under Mono on Linux. Only the calls that src/CIconMan.cs makes are served.
 * Every icon is a blank 16x16 placeholder: under Mono an HICON is a libgdiplus bitmap.
 * src/App.config maps the DLL names to this library (libshell32.so, built beside the exe).
 */
#include <stdint.h>
#include <stdlib.h>
#include <sys/stat.h>

#define SHGFI_PIDL 0x8
#define PixelFormat32bppARGB 0x26200A

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipDisposeImage(void *image);

/* SHFILEINFO begins with hIcon, the only field that the callers read. */
typedef struct { void *hIcon; } SHFILEINFO;

/* pszPath is a path, or with SHGFI_PIDL an id list from SHGetSpecialFolderLocation.
   Returns 0 when the item doesn't exist. */
uintptr_t SHGetFileInfo(const void *pszPath, uint32_t dwFileAttributes, SHFILEINFO *psfi,
                        uint32_t cbSizeFileInfo, uint32_t uFlags)
{
    struct stat st;
    void *icon = NULL;
    if (pszPath == NULL || (!(uFlags & SHGFI_PIDL) && stat(pszPath, &st) != 0))
        return 0;
    if (GdipCreateBitmapFromScan0(16, 16, 0, PixelFormat32bppARGB, NULL, &icon) != 0)
        return 0;
    psfi->hIcon = icon;
    return 1;
}

/* Frees an icon that SHGetFileInfo made. */
int32_t DestroyIcon(void *hIcon)
{
    return GdipDisposeImage(hIcon) == 0;
}

/* The id list holds just the folder id; it is freed through SHGetMalloc's Free. */
int32_t SHGetSpecialFolderLocation(void *hwndOwner, int32_t nFolder, void **ppidl)
{
    int32_t *pidl = malloc(sizeof(int32_t));
    *pidl = nFolder;
    *ppidl = pidl;
    return 0;
}

/* IMalloc as a COM object: IUnknown, then Alloc, Realloc, Free, GetSize, DidAlloc, HeapMinimize.
   Only Free is called; the one object is static, so AddRef and Release count nothing. */
typedef struct IMalloc { const void *const *lpVtbl; } IMalloc;

static int32_t QueryInterface(IMalloc *self, const void *riid, void **ppv)
{
    *ppv = self;
    return 0;
}

static uint32_t AddRefRelease(IMalloc *self)
{
    return 1;
}

static void Free(IMalloc *self, void *pv)
{
    free(pv);
}

static const void *const malloc_vtbl[] = {
    QueryInterface, AddRefRelease, AddRefRelease, NULL, NULL, Free, NULL, NULL, NULL
};
static IMalloc shell_malloc = { malloc_vtbl };

int32_t SHGetMalloc(IMalloc **ppMalloc)
{
    *ppMalloc = &shell_malloc;
    return 0;
}

/* There is no Win32 window here. */
void *GetActiveWindow(void)
{
    return NULL;
}
