/*
 * winapi.c: a stand-in for kernel32, advapi32, setupapi and the WinIo port driver on Linux, so
 * that WeltaNex (a Windows program) runs unchanged under Mono. It is not Windows: it serves only
 * the functions and IOCTL codes that WeltaNex calls, with Windows' layouts and error codes, on
 * simulated disks. Built by stubs/build.sh; stubs/WeltaNex.exe.config maps the DLLs to it.
 *
 * Disks live in the folder named by WINSTUB_DIR (read on every call; "." when unset):
 * PhysicalDriveN.ini describes drive N and is re-read on every call; PhysicalDriveN.img holds its
 * raw 512-byte sectors and is created (sparse) at the .ini's size when missing or shorter.
 *   [Disk]   Bus=ATA|USB|NVMe  Model Serial Firmware Sectors Letter Label FileSystem
 *            USB: Vendor Product Revision VID PID (hex) Manufacturer ProductName
 *            ATA, optional: PIO (0-4, default 4) UDMA (0-6, default 6) Security (0/1)
 *            NVMe, optional: VID (hex, PCI vendor)
 *   [SMART]  ATA:  id=current,worst,threshold,raw
 *            NVMe: offset=value, a field of the SMART / Health log (page 2) at that byte offset
 * CreateFile paths: \\.\PhysicalDriveN; \\.\X: (the drive with Letter=X, volume = whole image);
 * the USB disk interface path SetupDi lists; \\.\HCD0 and its root hub (when a USB drive
 * exists); any other path is a file relative to the working directory with '\' read as '/'
 * (D:\f is ./D:/f, D:f is ./D:f).
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/sysinfo.h>
#include <unistd.h>

typedef unsigned char u8;
typedef unsigned short u16;
typedef unsigned int u32;
typedef long long i64;
typedef unsigned long long u64;

/* ---- errors: the stand-in's own last error, per thread; errno too, for SetLastError=true ---- */
static __thread u32 lasterr;
static int fail(int e) { lasterr = e; errno = e; return 0; }
u32 GetLastError(void) { return lasterr; }

static void put(u8 *p, u64 v, int w) { while (w-- > 0) *p++ = (u8)v, v >>= 8; }
static u32 get(const u8 *p, int w) { u32 v = 0; while (w-- > 0) v = v << 8 | p[w]; return v; }
static u64 num(const char *s) { return strtoull(s, 0, s[0] == '0' && (s[1] | 32) == 'x' ? 16 : 10); }
static char *trim(char *s)
{
    char *e;
    while (isspace((u8)*s)) s++;
    for (e = s + strlen(s); e > s && isspace((u8)e[-1]);) *--e = 0;
    return s;
}
/* ASCII to UTF-16LE with a terminating 0; returns the characters written. */
static int u16s(u8 *p, const char *s)
{
    int i;
    for (i = 0; s[i]; i++) put(p + 2 * i, (u8)s[i], 2);
    put(p + 2 * i, 0, 2);
    return i;
}

/* ---- INI files: section and key names are case-insensitive, as on Windows ---- */
typedef int (*inifn)(char *key, char *val, void *ctx);
/* Calls fn for each key=value line of [sec] until it returns nonzero; that value, or -1 if the
   file cannot be read. */
static int ini_each(const char *file, const char *sec, inifn fn, void *ctx)
{
    char line[1024], *s, *e;
    int in = 0, r = 0;
    FILE *f = fopen(file, "r");
    if (!f) return -1;
    while (!r && fgets(line, sizeof line, f)) {
        s = trim(line);
        if (*s == '[') {
            if ((e = strchr(s, ']'))) *e = 0;
            in = !strcasecmp(trim(s + 1), sec);
        } else if (in && *s != ';' && (e = strchr(s, '='))) {
            *e = 0;
            r = fn(trim(s), trim(e + 1), ctx);
        }
    }
    fclose(f);
    return r;
}
struct kv { const char *key; char *out; int n; };
static int kv_find(char *k, char *v, void *c)
{
    struct kv *x = c;
    if (strcasecmp(k, x->key)) return 0;
    snprintf(x->out, x->n, "%s", v);
    return 1;
}
static int ini_get(const char *file, const char *sec, const char *key, char *out, int n)
{
    struct kv x = { key, out, n };
    return ini_each(file, sec, kv_find, &x) == 1;
}
static char *winpath(const char *s, char *p)
{
    char *c;
    snprintf(p, 1024, "%s", s);
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

/* ---- the simulated drives ---- */
enum { ATA, USB, NVME };
#define MAXD 32
static char *dfile(int n, const char *ext, char *p)
{
    const char *d = getenv("WINSTUB_DIR");
    snprintf(p, 1024, "%s/PhysicalDrive%d.%s", d && *d ? d : ".", n, ext);
    return p;
}
static int dok(int n) { char p[1024]; return n >= 0 && n < MAXD && access(dfile(n, "ini", p), R_OK) == 0; }
/* A [Disk] value of drive n (out holds 256), an inline "; comment" cut off; "" when missing. */
static char *dget(int n, const char *key, char *out)
{
    char p[1024], *c;
    *out = 0;
    ini_get(dfile(n, "ini", p), "Disk", key, out, 256);
    if ((c = strchr(out, ';'))) *c = 0;
    c = trim(out);
    memmove(out, c, strlen(c) + 1);
    return out;
}
static i64 dnum(int n, const char *key, i64 def) { char b[256]; return *dget(n, key, b) ? (i64)num(b) : def; }
static int dbus(int n)
{
    char b[256];
    dget(n, "Bus", b);
    return !strcasecmp(b, "USB") ? USB : !strcasecmp(b, "NVMe") ? NVME : ATA;
}
static i64 dsec(int n) { return dnum(n, "Sectors", 0); }
static int dletter(int letter)
{
    char b[256];
    for (int n = 0; n < MAXD; n++)
        if (dok(n) && toupper((u8)*dget(n, "Letter", b)) == toupper(letter)) return n;
    return -1;
}
/* The USB drives in drive-number order; returns their count. */
static int usbs(int *v)
{
    int k = 0;
    for (int n = 0; n < MAXD; n++)
        if (dok(n) && dbus(n) == USB) { if (v) v[k] = n; k++; }
    return k;
}
/* A USB drive's disk interface path, lower-case with spaces as '_', as Windows builds it. */
static char *usbpath(int n, char *p)
{
    char v[256], d[256], r[256], s[256], *c;
    snprintf(p, 1024, "\\\\?\\usbstor#disk&ven_%s&prod_%s&rev_%s#%s&0#{53f56307-b6bf-11d0-94f2-00a0c91efb8b}",
             dget(n, "Vendor", v), dget(n, "Product", d), dget(n, "Revision", r), dget(n, "Serial", s));
    for (c = p; *c; c++) *c = *c == ' ' ? '_' : tolower((u8)*c);
    return p;
}
#define ROOTHUB "USB#ROOT_HUB20#4&1a2b3c4d&0#{f18a0e88-c30c-11d0-8815-00a0c906bed8}"
#define HCDKEY "{36fc9e60-c465-11cf-8056-444553540000}\\0000"

/* ---- handles: small positive ints indexing this table ---- */
enum { FREE, KFILE, KDISK, KHCD, KHUB, KSET };
typedef struct { int kind, fd, n, part; i64 pos; } H;
#define NH 256
static H hs[NH];
static intptr_t hnew(int kind, int fd, int n, int part)
{
    for (int i = 0; i < NH; i++)
        if (__sync_bool_compare_and_swap(&hs[i].kind, FREE, -1)) {
            hs[i].fd = fd, hs[i].n = n, hs[i].part = part, hs[i].pos = 0;
            __sync_synchronize();
            hs[i].kind = kind;
            return i + 1;
        }
    if (fd >= 0) close(fd);
    fail(4); /* ERROR_TOO_MANY_OPEN_FILES */
    return -1;
}
static H *hget(intptr_t h, int kind)
{
    if (h < 1 || h > NH || hs[h - 1].kind <= 0 || (kind && hs[h - 1].kind != kind)) return fail(6), (H *)0;
    return &hs[h - 1];
}
int CloseHandle(intptr_t h)
{
    H *x = hget(h, 0);
    if (!x) return 0;
    if (x->fd >= 0) close(x->fd);
    x->kind = FREE;
    return 1;
}

static intptr_t opendisk(int n, int part)
{
    char p[1024];
    struct stat st;
    i64 size = dsec(n) * 512;
    int fd = open(dfile(n, "img", p), O_RDWR | O_CREAT, 0644);
    if (fd >= 0 && fstat(fd, &st) == 0 && st.st_size < size && ftruncate(fd, size) != 0) close(fd), fd = -1;
    if (fd < 0) { fail(errno == EACCES || errno == EROFS ? 5 : 2); return -1; }
    return hnew(KDISK, fd, n, part);
}

intptr_t CreateFile(const char *name, u32 acc, u32 share, int security, u32 disposition, int flags, int tmpl)
{
    static const int how[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC };
    char p[1024], *c;
    int n, fd;
    if (!name) { fail(3); return -1; }
    if (!strncmp(name, "\\\\.\\", 4) || !strncmp(name, "\\\\?\\", 4)) {
        const char *d = name + 4;
        if (!strncasecmp(d, "PhysicalDrive", 13) && isdigit((u8)d[13])) {
            if (dok(n = atoi(d + 13))) return opendisk(n, 0);
        } else if (isalpha((u8)d[0]) && d[1] == ':' && !d[2] && (n = dletter(d[0])) >= 0)
            return opendisk(n, 1);
        else if ((!strcasecmp(d, "HCD0") || !strcasecmp(d, ROOTHUB)) && usbs(0))
            return hnew(!strcasecmp(d, "HCD0") ? KHCD : KHUB, -1, 0, 0);
        else
            for (n = 0; n < MAXD; n++)
                if (dok(n) && dbus(n) == USB && !strcasecmp(name, usbpath(n, p))) return opendisk(n, 0);
        fail(2);
        return -1;
    }
    /* A file: '\' as '/'; a drive-relative "D:name" stays the file "D:name", as Mono opens and
       deletes it. */
    winpath(name, p);
    if (disposition < 1 || disposition > 5) { fail(87); return -1; }
    fd = open(p, (acc & 0x40000000 ? acc & 0x80000000 ? O_RDWR : O_WRONLY : O_RDONLY) | how[disposition], 0644);
    if (fd >= 0) return hnew(KFILE, fd, 0, 0);
    n = errno;
    if (n == ENOENT && (c = strrchr(p, '/'))) *c = 0, n = access(c == p ? "/" : p, F_OK) ? ENOTDIR : ENOENT;
    fail(n == EEXIST ? 80 : n == ENOENT ? 2 : n == ENOTDIR ? 3 : n == EACCES || n == EISDIR || n == EROFS ? 5 : 31);
    return -1;
}

/* ---- reads, writes, file pointers ---- */
typedef struct { uintptr_t Internal, InternalHigh; u32 Offset, OffsetHigh; void *hEvent; } OVL;
/* At the OVERLAPPED offset when one is given (as Windows does), else at the file pointer. */
static int io(intptr_t h, u8 *buf, u32 len, u32 *done, OVL *o, int wr)
{
    H *x = hget(h, 0);
    i64 off;
    ssize_t r = 0;
    u32 got = 0;
    if (done) *done = 0;
    if (!x) return 0;
    if (x->kind != KFILE && x->kind != KDISK) return fail(1);
    off = o ? (i64)o->OffsetHigh << 32 | o->Offset : x->pos;
    if (x->kind == KDISK && off + len > dsec(x->n) * 512) return fail(27); /* ERROR_SECTOR_NOT_FOUND */
    while (got < len && (r = wr ? pwrite(x->fd, buf + got, len - got, off + got) : pread(x->fd, buf + got, len - got, off + got)) > 0)
        got += r;
    if (r < 0) return fail(errno == ENOSPC ? 112 : wr ? 29 : 30);
    x->pos = off + got;
    if (o) o->Internal = 0, o->InternalHigh = got;
    if (done) *done = got;
    if (o && !wr && len && !got) return fail(38); /* ERROR_HANDLE_EOF */
    return 1;
}
int ReadFile(intptr_t h, u8 *buf, u32 len, u32 *done, OVL *o) { return io(h, buf, len, done, o, 0); }
/* lpOverlapped is declared int (always 0) by the caller, so it is taken as int and not used. */
int WriteFile(intptr_t h, u8 *buf, u32 len, u32 *done, int o) { return io(h, buf, len, done, 0, 1); }
/* Done at once; the completion routine (NULL from the caller) is not queued. */
int ReadFileEx(intptr_t h, u8 *buf, u32 len, OVL *o, void *routine) { return io(h, buf, len, 0, o, 0); }
int WriteFileEx(intptr_t h, u8 *buf, u32 len, OVL *o, void *routine) { return io(h, buf, len, 0, o, 1); }
u32 WaitForSingleObjectEx(intptr_t h, u32 ms, int alertable) { return hget(h, 0) ? 0 : 0xFFFFFFFF; }

static int seek(intptr_t h, i64 d, i64 *np, u32 how)
{
    H *x = hget(h, 0);
    struct stat st;
    i64 base;
    if (!x) return 0;
    if (x->kind != KFILE && x->kind != KDISK) return fail(1);
    if (how > 2) return fail(87);
    base = how == 0 ? 0 : how == 1 ? x->pos : x->kind == KDISK ? dsec(x->n) * 512 : fstat(x->fd, &st) ? 0 : st.st_size;
    if (base + d < 0) return fail(131); /* ERROR_NEGATIVE_SEEK */
    x->pos = base + d;
    if (np) *np = x->pos;
    return 1;
}
u32 SetFilePointer(intptr_t h, int lo, int *hi, u32 how)
{
    i64 np;
    if (!seek(h, hi ? (i64)((u64)(u32)*hi << 32 | (u32)lo) : lo, &np, how)) return 0xFFFFFFFF;
    if (hi) *hi = (int)(np >> 32);
    return (u32)np;
}
int SetFilePointerEx(intptr_t h, i64 d, i64 *np, u32 how) { return seek(h, d, np, how); }

/* ---- DeviceIoControl ---- */
static int reply(u8 *out, u32 nout, u32 *ret, const u8 *a, u32 len, u32 min)
{
    if (!out || nout < min) return fail(122); /* ERROR_INSUFFICIENT_BUFFER */
    if (len > nout) len = nout;
    memcpy(out, a, len);
    if (ret) *ret = len;
    return 1;
}
/* ATA string: two characters a word, the first in the high byte; space padded. */
static void atastr(u8 *p, const char *s, int n)
{
    for (int i = 0; i < n; i++) p[i ^ 1] = *s ? *s++ : ' ';
}
/* The 512-byte ATA IDENTIFY DEVICE data of drive n. */
static void identify(int n, i64 sec, u8 *b)
{
    char s[256];
    int pio = (int)dnum(n, "PIO", 4), udma = (int)dnum(n, "UDMA", 6), secu = dnum(n, "Security", 0) != 0;
    i64 cyl = sec / (16 * 63) > 16383 ? 16383 : sec / (16 * 63), l28 = sec > 0x0FFFFFFF ? 0x0FFFFFFF : sec;
    u8 sum = 0;
#define W(i, v) put(b + 2 * (i), (v), 2)
    W(0, 0x0040);                   /* fixed, not removable */
    W(1, cyl), W(3, 16), W(6, 63);  /* default CHS */
    W(49, 0x0300);                  /* LBA, DMA */
    W(51, (pio > 2 ? 2 : pio) << 8);
    W(53, 0x0007);                  /* words 54-58, 64-70 and 88 valid */
    W(54, cyl), W(55, 16), W(56, 63);
    put(b + 114, cyl * 16 * 63, 4); /* words 57-58: current capacity */
    put(b + 120, l28, 4);           /* words 60-61: 28-bit sector count */
    W(64, pio >= 4 ? 3 : pio == 3 ? 1 : 0);
    W(82, 0x0401 | secu << 1);      /* SMART, HPA, security supported */
    W(83, 0x4400), W(84, 0x4000);   /* 48-bit address */
    W(85, 0x0401), W(86, 0x0400), W(87, 0x4000);
    W(88, udma >= 0 && udma <= 6 ? (0x100 << udma) | ((2 << udma) - 1) : 0);
    put(b + 200, sec, 8);           /* words 100-103: 48-bit sector count */
    W(128, secu);
#undef W
    atastr(b + 20, dget(n, "Serial", s), 20);
    atastr(b + 46, dget(n, "Firmware", s), 8);
    atastr(b + 54, dget(n, "Model", s), 40);
    b[510] = 0xA5;
    for (int i = 0; i < 511; i++) sum += b[i];
    b[511] = (u8)-sum;
}
/* SMART READ DATA / READ THRESHOLDS pages: 12-byte entries from offset 2, from [SMART]. */
struct smart { u8 *p; int k, thr; };
static int smart_cb(char *key, char *v, void *c)
{
    struct smart *s = c;
    int id = atoi(key), cur = 0, worst = 0, th = 0;
    char raw[64] = "0";
    u8 *e = s->p + 2 + 12 * s->k;
    if (id < 1 || id > 255 || s->k >= 30) return 0;
    sscanf(v, "%d , %d , %d , %63s", &cur, &worst, &th, raw);
    e[0] = (u8)id;
    if (s->thr) e[1] = (u8)th;
    else e[3] = (u8)cur, e[4] = (u8)worst, put(e + 5, num(raw), 6);
    s->k++;
    return 0;
}
static void smartpage(int n, int thr, u8 *b)
{
    char p[1024];
    struct smart s = { b, 0, thr };
    u8 sum = 0;
    put(b, 0x0010, 2);
    ini_each(dfile(n, "ini", p), "SMART", smart_cb, &s);
    for (int i = 0; i < 511; i++) sum += b[i];
    b[511] = (u8)-sum;
}
/* NVMe SMART / Health log: each [SMART] offset=value goes little-endian into its field. */
static int nvme_cb(char *key, char *v, void *c)
{
    int o = atoi(key), w = o == 0 ? 1 : o < 3 ? 2 : o < 32 ? 1 : o < 192 ? 16 : o < 200 ? 4 : o < 216 ? 2 : 4;
    if (o >= 0 && o + w <= 512) put((u8 *)c + o, num(v), w > 8 ? 8 : w);
    return 0;
}
/* STORAGE_PROTOCOL_DATA_DESCRIPTOR: Version, Size, the request's protocol data, then the data. */
static int nvme(int n, const u8 *in, u32 nin, u8 *out, u32 nout, u32 *ret, u8 *a, u32 asize)
{
    char s[256];
    u32 off, len, size;
    u8 *d;
    if (dbus(n) != NVME) return fail(1);
    if (!in || nin < 48 || get(in + 8, 4) != 3) return fail(87);
    off = get(in + 24, 4), len = get(in + 28, 4);
    if (off < 40 || off + 8 + 4096 > asize) return fail(87);
    d = a + 8 + off;
    if (get(in + 12, 4) == 1) { /* Identify Controller */
        size = 4096;
        put(d, dnum(n, "VID", 0), 2), put(d + 2, dnum(n, "VID", 0), 2);
        snprintf((char *)d + 4, 21, "%-20s", dget(n, "Serial", s));
        snprintf((char *)d + 24, 41, "%-40s", dget(n, "Model", s));
        snprintf((char *)d + 64, 9, "%-8s", dget(n, "Firmware", s));
        put(d + 80, 0x10300, 4); /* version 1.3 */
        put(d + 516, 1, 4); /* one namespace */
    } else if (get(in + 12, 4) == 2 && get(in + 16, 4) == 2) { /* log page 2 */
        size = 512;
        ini_each(dfile(n, "ini", s), "SMART", nvme_cb, d);
    } else
        return fail(87);
    if (len > size) len = size;
    put(a, 48, 4), put(a + 4, 48, 4);
    memcpy(a + 8, in + 8, 40);
    put(a + 28, len, 4);
    return reply(out, nout, ret, a, 8 + off + len, 8 + off + len);
}
/* STORAGE_DEVICE_DESCRIPTOR: vendor, product, revision and serial strings after the header; a
   string the drive lacks has offset 0. */
static int descriptor(int n, int bus, u8 *out, u32 nout, u32 *ret, u8 *a)
{
    const char *keys[4][2] = { { "Vendor", "" }, { "Product", "Model" }, { "Revision", "Firmware" }, { "Serial", "" } };
    char s[256];
    u32 o = 36;
    put(a, 40, 4);
    a[10] = bus == USB;                        /* RemovableMedia */
    put(a + 28, bus == USB ? 7 : bus == NVME ? 17 : 3, 4);
    for (int i = 0; i < 4; i++) {
        if (!*dget(n, keys[i][0], s) && *keys[i][1]) dget(n, keys[i][1], s);
        if (!*s) continue;
        put(a + 12 + 4 * i, o, 4);
        strcpy((char *)a + o, s);
        o += strlen(s) + 1;
    }
    put(a + 4, o, 4);
    return reply(out, nout, ret, a, o, 8);
}
static int usbio(H *x, u32 code, const u8 *in, u32 nin, u8 *out, u32 nout, u32 *ret, u8 *a)
{
    int v[MAXD], cnt = usbs(v), k, n, len;
    char s[256];
    u8 *d = a + 4;
    if (x->kind == KHCD) {
        if (code != 0x220424 && code != 0x220408) return fail(1); /* driver key name, root hub name */
        len = 4 + 2 * u16s(a + 4, code == 0x220424 ? HCDKEY : ROOTHUB) + 2;
        put(a, len, 4);
        return reply(out, nout, ret, a, len, 4);
    }
    if (code == 0x220408) { /* IOCTL_USB_GET_NODE_INFORMATION: a hub with one port per USB drive */
        a[4] = 9, a[5] = 0x29, a[6] = (u8)cnt;
        return reply(out, nout, ret, a, 76, 7);
    }
    if (code != 0x22040C && code != 0x220410) return fail(1);
    if (!in || nin < 12 || (k = (int)get(in, 4)) < 1 || k > cnt) return fail(87);
    n = v[k - 1];
    if (code == 0x22040C) { /* USB_NODE_CONNECTION_INFORMATION with the device descriptor */
        put(a, k, 4);
        d[0] = 18, d[1] = 1, put(d + 2, 0x0200, 2), d[7] = 64;
        put(d + 8, strtoul(dget(n, "VID", s), 0, 16), 2);
        put(d + 10, strtoul(dget(n, "PID", s), 0, 16), 2);
        dget(n, "Revision", s);
        for (char *c = s; *c && get(d + 12, 2) < 0x1000; c++) /* bcdDevice from the revision's digits */
            if (isdigit((u8)*c)) put(d + 12, get(d + 12, 2) << 4 | (*c - '0'), 2);
        d[14] = 1, d[15] = 2, d[16] = 3, d[17] = 1; /* strings: manufacturer, product, serial */
        a[22] = 1, put(a + 25, k + 1, 2), put(a + 31, 1, 4); /* configured, address, DeviceConnected */
        return reply(out, nout, ret, a, 35, 35);
    }
    /* IOCTL_USB_GET_DESCRIPTOR_FROM_NODE_CONNECTION: USB_DESCRIPTOR_REQUEST, then the descriptor */
    memcpy(a, in, 12);
    if (in[7] != 3) return fail(31); /* only string descriptors */
    if (in[6] == 0) a[12] = 4, put(a + 14, 0x0409, 2);
    else if (in[6] > 3 || !*dget(n, in[6] == 1 ? "Manufacturer" : in[6] == 2 ? "ProductName" : "Serial", s))
        return fail(31);
    else s[126] = 0, a[12] = (u8)(2 + 2 * u16s(a + 14, s));
    a[13] = 3;
    len = a[12] < get(in + 10, 2) ? a[12] : (int)get(in + 10, 2);
    if (!reply(out, nout, ret, a, 12 + len, 12 + len)) return 0;
    if (nout >= 14u + len) out[12 + len] = out[13 + len] = 0;
    return 1;
}
int DeviceIoControl(intptr_t h, u32 code, u8 *in, u32 nin, u8 *out, u32 nout, u32 *ret, void *ovl)
{
    u8 a[8192] = { 0 };
    char s[256];
    H *x = hget(h, 0);
    int n, bus;
    i64 sec;
    if (!x) return 0;
    if (ret) *ret = 0;
    if (x->kind == KHCD || x->kind == KHUB) return usbio(x, code, in, nin, out, nout, ret, a);
    if (x->kind != KDISK) return fail(1);
    n = x->n, bus = dbus(n), sec = dsec(n);
    switch (code) {
    case 0x74080: /* DFP_GET_VERSION: ATA drives only, as a USB bridge or NVMe fails it */
        if (bus != ATA) return fail(1);
        a[0] = 1, a[1] = 1, a[3] = 1 << (n & 3), a[4] = 5; /* IDE device map; ATA ID, SMART */
        return reply(out, nout, ret, a, 24, 24);
    case 0x7C088: /* DFP_RECEIVE_DRIVE_DATA: SENDCMDINPARAMS in, SENDCMDOUTPARAMS out */
        if (bus != ATA) return fail(1);
        if (!in || nin < 32) return fail(87);
        if (in[10] == 0xEC) identify(n, sec, a + 16);
        else if (in[10] == 0xB0 && (in[4] == 0xD0 || in[4] == 0xD1)) smartpage(n, in[4] == 0xD1, a + 16);
        else return fail(1);
        put(a, 512, 4);
        return reply(out, nout, ret, a, 528, 16);
    case 0x2D1400: /* IOCTL_STORAGE_QUERY_PROPERTY */
        if (!in || nin < 8) return fail(87);
        if (get(in + 4, 4) != 0) return fail(1);
        if (get(in, 4) == 0) return descriptor(n, bus, out, nout, ret, a);
        if (get(in, 4) == 49 || get(in, 4) == 50) return nvme(n, in, nin, out, nout, ret, a, sizeof a);
        return fail(1);
    case 0x70000: case 0x700A0: /* IOCTL_DISK_GET_DRIVE_GEOMETRY(_EX) */
        put(a, sec / (255 * 63), 8), put(a + 8, bus == USB ? 11 : 12, 4);
        put(a + 12, 255, 4), put(a + 16, 63, 4), put(a + 20, 512, 4), put(a + 24, sec * 512, 8);
        return code == 0x70000 ? reply(out, nout, ret, a, 24, 24) : reply(out, nout, ret, a, 32, 32);
    case 0x74004: /* IOCTL_DISK_GET_PARTITION_INFO: one partition over the image */
        dget(n, "FileSystem", s);
        put(a + 8, sec * 512, 8), put(a + 20, x->part, 4);
        a[24] = !strncasecmp(s, "FAT32", 5) ? 0x0C : !strncasecmp(s, "FAT", 3) ? 0x06 : 0x07, a[26] = 1;
        return reply(out, nout, ret, a, 32, 28);
    case 0x2D1080: /* IOCTL_STORAGE_GET_DEVICE_NUMBER */
        put(a, 7, 4), put(a + 4, n, 4), put(a + 8, x->part, 4);
        return reply(out, nout, ret, a, 12, 12);
    }
    return fail(1);
}

/* ---- volumes, INI files, language, memory ---- */
int GetVolumeInformation(const char *root, char *label, u32 nlabel, u32 *serial, u32 *maxlen, u32 *flags,
                         char *fs, u32 nfs)
{
    char s[256];
    const char *r = root ? root : "";
    u32 hash = 2166136261u;
    int n;
    if (!strncmp(r, "\\\\.\\", 4) || !strncmp(r, "\\\\?\\", 4)) r += 4;
    if (!isalpha((u8)r[0]) || r[1] != ':' || r[2] != '\\' || r[3] || (n = dletter(r[0])) < 0) return fail(3);
    if (label && nlabel) snprintf(label, nlabel, "%s", dget(n, "Label", s));
    if (fs && nfs) snprintf(fs, nfs, "%s", dget(n, "FileSystem", s));
    for (char *c = dget(n, "Serial", s); *c; c++) hash = (hash ^ (u8)*c) * 16777619u;
    if (serial) *serial = hash;
    if (maxlen) *maxlen = 255;
    if (flags) *flags = 0x6; /* case-preserved names, Unicode on disk */
    return 1;
}
u16 GetSystemDefaultLangID(void) { return 0x0409; }

u32 GetPrivateProfileString(const char *app, const char *key, const char *def, char *ret, u32 n, const char *file)
{
    char p[1024], v[1024];
    size_t l;
    if (!ret || !n) return 0;
    if (!app || !key || !file || !ini_get(winpath(file, p), app, key, v, sizeof v)) {
        snprintf(v, sizeof v, "%s", def ? def : "");
        for (l = strlen(v); l && v[l - 1] == ' ';) v[--l] = 0;
    } else if ((l = strlen(v)) >= 2 && (v[0] == '"' || v[0] == '\'') && v[l - 1] == v[0])
        v[l - 1] = 0, memmove(v, v + 1, l - 1);
    snprintf(ret, n, "%s", v);
    return strlen(ret);
}
/* Sets key in [app] (a NULL value deletes the key, a NULL key the section); creates what is missing. */
int WritePrivateProfileString(const char *app, const char *key, const char *val, const char *file)
{
    char p[1024], line[1024], *s, *e, *buf = 0;
    size_t len = 0, kl;
    int in = 0, found = 0, done = 0, nl = 1, blank = 0;
    FILE *f, *m;
    if (!app || !file) return fail(87);
    if (!(m = open_memstream(&buf, &len))) return fail(8);
    if ((f = fopen(winpath(file, p), "r"))) {
        while (fgets(line, sizeof line, f)) {
            for (s = line; isspace((u8)*s);) s++;
            if (in && !*s) { blank++; continue; } /* kept until the section goes on: a new key goes before them */
            if (*s == '[') {
                if (in && !done && key && val) fprintf(m, "%s=%s\r\n", key, val), done = 1;
                if ((e = strchr(s, ']'))) *e = 0;
                in = !strcasecmp(trim(s + 1), app), found |= in;
                if (e) *e = ']';
                if (in && !key) continue;
            } else if (in) {
                if (!key) continue;
                if ((e = strchr(s, '='))) {
                    for (kl = e - s; kl && isspace((u8)s[kl - 1]);) kl--;
                    if (kl == strlen(key) && !strncasecmp(s, key, kl)) {
                        if (val && !done) fprintf(m, "%s=%s\r\n", key, val);
                        done = 1;
                        continue;
                    }
                }
            }
            for (; blank; blank--) fputs("\r\n", m);
            fputs(line, m);
            nl = line[strlen(line) - 1] == '\n';
        }
        fclose(f);
    }
    if (!done && key && val) {
        if (!nl) fputs("\r\n", m);
        if (!found) fprintf(m, "[%s]\r\n", app);
        fprintf(m, "%s=%s\r\n", key, val);
    }
    for (; blank; blank--) fputs("\r\n", m);
    fclose(m);
    if (!(f = fopen(p, "w"))) { free(buf); return fail(errno == ENOENT ? 3 : 5); }
    fwrite(buf, 1, len, f);
    free(buf);
    return fclose(f) == 0 ? 1 : fail(29);
}

/* MEMORYSTATUSEX: 8-byte sizes; the caller sets dwLength. The virtual sizes are the user address
   space Windows gives a process of this width, less what this process has mapped. */
typedef struct { u32 len, load; u64 totalphys, availphys, totalpage, availpage, totalvirt, availvirt, availext; } MEMSTATEX;
int GlobalMemoryStatusEx(MEMSTATEX *m)
{
    struct sysinfo si;
    u64 u, t, a, vm = 0;
    FILE *f;
    if (!m || m->len != sizeof *m) return fail(87);
    if (sysinfo(&si)) return fail(31);
    if ((f = fopen("/proc/self/statm", "r"))) {
        if (fscanf(f, "%llu", &vm) != 1) vm = 0;
        fclose(f);
    }
    u = si.mem_unit ? si.mem_unit : 1;
    t = (u64)si.totalram * u, a = ((u64)si.freeram + si.bufferram) * u;
    m->load = t ? (u32)((t - a) * 100 / t) : 0;
    m->totalphys = t, m->availphys = a;
    m->totalpage = t + (u64)si.totalswap * u, m->availpage = a + (u64)si.freeswap * u;
    m->totalvirt = sizeof(void *) == 8 ? 0x7FFFFFFE0000ull : 0x7FFE0000;
    vm *= sysconf(_SC_PAGESIZE);
    m->availvirt = vm < m->totalvirt ? m->totalvirt - vm : 0;
    m->availext = 0;
    return 1;
}

/* ---- registry: HKLM\HARDWARE\DESCRIPTION\System\CentralProcessor\0 from /proc/cpuinfo; the disk
 * controller class key ...\Class\{4D36E96A-E325-11CE-BFC1-08002BE10318}\0000 from the first PCI
 * mass-storage device (class 0x01xxxx) in /sys/bus/pci/devices, when the machine has one ---- */
#define CPUKEY 0x43505530
#define DISKKEY 0x44534B30
static int pcihex(const char *dev, const char *file, unsigned *v)
{
    char p[512];
    int r;
    FILE *f;
    snprintf(p, sizeof p, "/sys/bus/pci/devices/%s/%s", dev, file);
    if (!(f = fopen(p, "r"))) return 0;
    r = fscanf(f, "%x", v) == 1;
    fclose(f);
    return r;
}
/* DriverDesc: "driver (PCI vvvv:dddd)" of that device; 0 when there is none */
static int storagepci(char *out, int n)
{
    struct dirent **e;
    char p[512], drv[200], *b;
    unsigned cls, ven, dev;
    int i, r = 0, c = scandir("/sys/bus/pci/devices", &e, 0, alphasort);
    ssize_t k;
    for (i = 0; i < c; i++) {
        if (!r && pcihex(e[i]->d_name, "class", &cls) && cls >> 16 == 1 && pcihex(e[i]->d_name, "vendor", &ven) &&
            pcihex(e[i]->d_name, "device", &dev)) {
            snprintf(p, sizeof p, "/sys/bus/pci/devices/%s/driver", e[i]->d_name);
            k = readlink(p, drv, sizeof drv - 1);
            drv[k > 0 ? k : 0] = 0;
            b = strrchr(drv, '/');
            snprintf(out, n, "%s (PCI %04X:%04X)", b ? b + 1 : drv, ven, dev);
            r = 1;
        }
        free(e[i]);
    }
    if (c >= 0) free(e);
    return r;
}
int RegOpenKeyEx(intptr_t hkey, const char *sub, int options, int sam, int *result)
{
    char v[256];
    int key;
    if ((u32)hkey != 0x80000002 || !sub) return 2;
    if (!strcasecmp(sub, "HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0")) key = CPUKEY;
    else if (!strcasecmp(sub, "SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E96A-E325-11CE-BFC1-08002BE10318}\\0000") &&
             storagepci(v, sizeof v)) key = DISKKEY;
    else return 2;
    if (result) *result = key;
    return 0;
}
static int cpuinfo(const char *key, char *out, int n)
{
    char line[1024], *c;
    int r = 0;
    FILE *f = fopen("/proc/cpuinfo", "r");
    *out = 0;
    if (!f) return 0;
    while (!r && fgets(line, sizeof line, f))
        if ((c = strchr(line, ':')) && (*c = 0, !strcmp(trim(line), key))) snprintf(out, n, "%s", trim(c + 1)), r = 1;
    fclose(f);
    return r;
}
int RegQueryValueEx(int hkey, const char *name, int *reserved, u32 *type, char *data, u32 *cb)
{
    char v[256], ven[256], fam[64], mod[64], step[64];
    u32 need;
    if (hkey != CPUKEY && hkey != DISKKEY) return 6;
    if (!name) return 2;
    if (hkey == DISKKEY) {
        if (strcasecmp(name, "DriverDesc") || !storagepci(v, sizeof v)) return 2;
    } else if (!strcasecmp(name, "VendorIdentifier")) cpuinfo("vendor_id", v, sizeof v);
    else if (!strcasecmp(name, "ProcessorNameString")) cpuinfo("model name", v, sizeof v);
    else if (!strcasecmp(name, "~MHz")) {
        if (cpuinfo("cpu MHz", v, sizeof v)) snprintf(v, sizeof v, "%d", (int)(atof(v) + 0.5));
    } else if (!strcasecmp(name, "Identifier")) {
        *v = 0, cpuinfo("vendor_id", ven, sizeof ven);
        if (cpuinfo("cpu family", fam, 64) && cpuinfo("model", mod, 64) && cpuinfo("stepping", step, 64))
            snprintf(v, sizeof v, "%s Family %s Model %s Stepping %s",
                     !strcmp(ven, "GenuineIntel") ? "Intel64" : !strcmp(ven, "AuthenticAMD") ? "AMD64" : "x86", fam, mod, step);
    } else
        return 2;
    need = strlen(v) + 1;
    if (type) *type = 1; /* REG_SZ */
    if (!data || !cb || *cb < need) {
        if (cb) *cb = need;
        return data ? 234 : 0; /* ERROR_MORE_DATA */
    }
    memcpy(data, v, need), *cb = need;
    return 0;
}
int RegCloseKey(int hkey) { return hkey == CPUKEY || hkey == DISKKEY ? 0 : 6; }

/* ---- setupapi: each Bus=USB drive as a disk interface ---- */
static const u8 DISKGUID[16] = { 0x07, 0x63, 0xf5, 0x53, 0xbf, 0xb6, 0xd0, 0x11, 0x94, 0xf2, 0x00, 0xa0, 0xc9, 0x1e, 0xfb, 0x8b };
typedef struct { u32 cbSize; u8 guid[16]; u32 flags; uintptr_t reserved; } IFDATA;
typedef struct { u32 cbSize; u8 guid[16]; u32 devinst; uintptr_t reserved; } DEVINFO;
intptr_t SetupDiGetClassDevs(const u8 *guid, int enumerator, void *hwnd, int flags) { return hnew(KSET, -1, 0, 0); }
int SetupDiEnumDeviceInterfaces(intptr_t set, void *devinfo, const u8 *guid, u32 index, IFDATA *d)
{
    int v[MAXD];
    if (!hget(set, KSET)) return 0;
    if (!d || d->cbSize != sizeof *d) return fail(1784); /* ERROR_INVALID_USER_BUFFER */
    if (!guid || memcmp(guid, DISKGUID, 16) || index >= (u32)usbs(v)) return fail(259); /* ERROR_NO_MORE_ITEMS */
    memcpy(d->guid, DISKGUID, 16), d->flags = 1, d->reserved = v[index] + 1;
    return 1;
}
/* SP_DEVICE_INTERFACE_DETAIL_DATA_W: cbSize (8 in a 64-bit process, 6 in a 32-bit one), UTF-16 path. */
int SetupDiGetDeviceInterfaceDetail(intptr_t set, IFDATA *d, u8 *detail, u32 size, u32 *required, DEVINFO *di)
{
    char p[1024];
    u32 need;
    int n;
    if (!hget(set, KSET)) return 0;
    if (!d || !d->reserved || !dok(n = (int)d->reserved - 1)) return fail(87);
    need = 4 + 2 * (strlen(usbpath(n, p)) + 1);
    if (required) *required = need;
    if (!detail || size < need) return fail(122);
    if (get(detail, 4) != (sizeof(void *) == 8 ? 8 : 6) || (di && di->cbSize != sizeof *di)) return fail(1784);
    u16s(detail + 4, p);
    if (di) memset(di->guid, 0, 16), di->devinst = n + 1;
    return 1;
}
int SetupDiDestroyDeviceInfoList(intptr_t set)
{
    H *x = hget(set, KSET);
    if (!x) return 0;
    x->kind = FREE;
    return 1;
}

/* ---- WinIo: port I/O; each port byte is kept and each write is told on standard error ---- */
static u8 ports[65536];
int InitializeWinIo(void) { return 1; }
void ShutdownWinIo(void) {}
int SetPortVal(u16 port, u32 value, u8 size)
{
    if (size != 1 && size != 2 && size != 4) return 0;
    for (int i = 0; i < size; i++) ports[(u16)(port + i)] = (u8)(value >> 8 * i);
    fprintf(stderr, "SetPortVal port=0x%X value=0x%0*X\n", port, size * 2, size == 4 ? value : value & ((1u << 8 * size) - 1));
    return 1;
}
int GetPortVal(u16 port, u32 *value, u8 size)
{
    u32 v = 0;
    if (!value || (size != 1 && size != 2 && size != 4)) return 0;
    for (int i = size; i--;) v = v << 8 | ports[(u16)(port + i)];
    *value = v;
    return 1;
}
