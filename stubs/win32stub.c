/*
 * Stand-in for the Windows API entry points that ClassiNy2 calls and Mono lacks:
 *   kernel32 GetPrivateProfileString: reads a key of the ini file (code page 932, as ConfigManager.Save writes it),
 *   shell32 SHFileOperation: FO_DELETE moves the path into the user's trash folder instead of losing it,
 *   user32 FlashWindowEx: returns without flashing.
 * src/ClassiNy2.csproj builds it on non-Windows into libwin32stub.so; stubs/ClassiNy2.exe.config maps the calls to it.
 */
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

typedef uint16_t WCHAR;

/* Converts len bytes of in from one encoding to another; the result ends with two zero bytes. */
static char *convert(const char *to, const char *from, const char *in, size_t len, size_t *outlen)
{
    iconv_t cd = iconv_open(to, from);
    if (cd == (iconv_t)-1) return NULL;
    size_t cap = len * 4 + 4, left = cap - 2;
    char *out = calloc(cap, 1), *dst = out;
    char *src = (char *)in;
    if (iconv(cd, &src, &len, &dst, &left) == (size_t)-1) { free(out); out = NULL; }
    else *outlen = (size_t)(dst - out);
    iconv_close(cd);
    return out;
}

static size_t wlen(const WCHAR *s) { size_t n = 0; while (s && s[n]) n++; return n; }

static char *to_utf8(const WCHAR *s)
{
    size_t n;
    return convert("UTF-8", "UTF-16LE", (const char *)s, wlen(s) * 2, &n);
}

static WCHAR lower(WCHAR c) { return c >= 'A' && c <= 'Z' ? c + 32 : c; }

static int blank(WCHAR c) { return c == ' ' || c == '\t'; }

/* Trims blanks around text[*b, *e) and compares it, ignoring ASCII case, with name. */
static int same(const WCHAR *text, size_t *b, size_t *e, const WCHAR *name)
{
    while (*b < *e && blank(text[*b])) (*b)++;
    while (*e > *b && blank(text[*e - 1])) (*e)--;
    size_t n = wlen(name);
    if (*e - *b != n) return 0;
    for (size_t i = 0; i < n; i++)
        if (lower(text[*b + i]) != lower(name[i])) return 0;
    return 1;
}

static uint32_t copy_out(const WCHAR *value, size_t n, WCHAR *ret, uint32_t size)
{
    if (size == 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(ret, value, n * sizeof(WCHAR));
    ret[n] = 0;
    return (uint32_t)n;
}

uint32_t GetPrivateProfileString(const WCHAR *section, const WCHAR *key, const WCHAR *def,
                                 WCHAR *ret, uint32_t size, const WCHAR *file)
{
    char *path = to_utf8(file);
    FILE *f = path ? fopen(path, "rb") : NULL;
    free(path);
    WCHAR *text = NULL;
    size_t bytes = 0;
    if (f) {
        fseek(f, 0, SEEK_END);
        long len = ftell(f);
        fseek(f, 0, SEEK_SET);
        char *raw = malloc(len + 1);
        if (fread(raw, 1, len, f) == (size_t)len)
            text = (WCHAR *)convert("UTF-16LE", "CP932", raw, len, &bytes);
        free(raw);
        fclose(f);
    }
    size_t n = bytes / 2, pos = 0;
    int in_section = 0;
    while (text && pos < n) {
        size_t end = pos;
        while (end < n && text[end] != '\n') end++;
        size_t b = pos, e = end;
        if (e > b && text[e - 1] == '\r') e--;
        while (b < e && blank(text[b])) b++;
        if (b < e && text[b] == '[') {
            size_t close = b;
            while (close < e && text[close] != ']') close++;
            size_t sb = b + 1;
            in_section = close < e && same(text, &sb, &close, section);
        } else if (in_section) {
            size_t eq = b;
            while (eq < e && text[eq] != '=') eq++;
            size_t kb = b, ke = eq;
            if (eq < e && same(text, &kb, &ke, key)) {
                size_t vb = eq + 1, ve = e;
                while (vb < ve && blank(text[vb])) vb++;
                while (ve > vb && blank(text[ve - 1])) ve--;
                if (ve - vb >= 2 && text[vb] == '"' && text[ve - 1] == '"') { vb++; ve--; }
                uint32_t copied = copy_out(text + vb, ve - vb, ret, size);
                free(text);
                return copied;
            }
        }
        pos = end + 1;
    }
    free(text);
    return copy_out(def ? def : (const WCHAR *)u"", wlen(def), ret, size);
}

typedef struct {
    void *hwnd;
    uint32_t wFunc;
    const char *pFrom;
    const char *pTo;
    uint16_t fFlags;
    int32_t fAnyOperationsAborted;
    void *hNameMappings;
    const char *lpszProgressTitle;
} SHFILEOPSTRUCT;

#define FO_DELETE 3

static void make_dirs(char *path)
{
    for (char *p = path + 1; *p; p++)
        if (*p == '/') { *p = 0; mkdir(path, 0700); *p = '/'; }
    mkdir(path, 0700);
}

/* FO_DELETE: moves pFrom into the freedesktop trash ($XDG_DATA_HOME/Trash, else ~/.local/share/Trash). */
int SHFileOperation(SHFILEOPSTRUCT *op)
{
    if (op->wFunc != FO_DELETE || !op->pFrom || !*op->pFrom) return 1;
    char trash[4096], files[4200], info[4200], target[8400], record[8400];
    const char *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
    if (data && *data) snprintf(trash, sizeof trash, "%s/Trash", data);
    else snprintf(trash, sizeof trash, "%s/.local/share/Trash", home ? home : "/tmp");
    snprintf(files, sizeof files, "%s/files", trash);
    snprintf(info, sizeof info, "%s/info", trash);
    make_dirs(files);
    make_dirs(info);

    char *full = realpath(op->pFrom, NULL);
    if (!full) return 2;
    const char *name = strrchr(full, '/') + 1;
    char unique[4096];
    struct stat st;
    snprintf(unique, sizeof unique, "%s", name);
    for (int i = 1; snprintf(target, sizeof target, "%s/%s", files, unique), lstat(target, &st) == 0; i++)
        snprintf(unique, sizeof unique, "%s.%d", name, i);
    if (rename(full, target) != 0) { free(full); return 3; }

    snprintf(record, sizeof record, "%s/%s.trashinfo", info, unique);
    FILE *f = fopen(record, "w");
    if (f) {
        char date[32];
        time_t now = time(NULL);
        strftime(date, sizeof date, "%Y-%m-%dT%H:%M:%S", localtime(&now));
        fputs("[Trash Info]\nPath=", f);
        for (const unsigned char *c = (const unsigned char *)full; *c; c++)
            if (strchr("/-_.~", *c) || (*c >= '0' && *c <= '9') || ((*c | 32) >= 'a' && (*c | 32) <= 'z')) fputc(*c, f);
            else fprintf(f, "%%%02X", *c);
        fprintf(f, "\nDeletionDate=%s\n", date);
        fclose(f);
    }
    free(full);
    return 0;
}

int FlashWindowEx(void *info)
{
    (void)info;
    return 0;
}
