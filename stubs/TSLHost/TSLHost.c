/* Stands in for TSLHost.dll, the launcher's native engine and its servers' client. A plain local
 * stand-in: every list comes from a local folder named in TSLHost.ini, and there is no network.
 * A local "exchange" folder stands in for the content server, a cookie file for the sign-in
 * service, and patches.xml/PatchBatch.xml for the patch server and client. Mono loads it as
 * libTSLHost.so for [DllImport("TSLHost.dll")]. */
#define _GNU_SOURCE /* dladdr */
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <pthread.h>
#include <spawn.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

extern char **environ;
typedef uint16_t wch; /* UTF-16LE code unit */

/* Item layouts as the C# side marshals them (BusinessLogic.cs S3L_*Item). */
typedef struct {
    uint32_t nType, nSubType, nAGSFlags;
    char szContentName[512];
    uint32_t nKey;
    const void *pThumbnailData;
    int32_t nThumbnailSize, bChecked, Status;
} GenItem;
typedef struct { GenItem g; int32_t xferState; float fCurrentProgress; int32_t bDisplayProgress; uint32_t nFileSize; } XferItem;
typedef struct { XferItem x; int32_t bEPExportPassed, bEPDependenciesPassed, missingPkgType, missingPkgIndex; } DlItem;
typedef struct { XferItem x; char czDescription[512]; } MediaItem;
typedef union { GenItem g; XferItem x; DlItem d; MediaItem m; } AnyItem;
_Static_assert(sizeof(GenItem) == 552 && sizeof(XferItem) == 568 && sizeof(DlItem) == 584 && sizeof(MediaItem) == 1080, "layout");

enum { L_DL, L_UP, L_MEDIA, L_INST, L_N, F_EXCH = L_N }; /* lists; folder index */
enum { CB_DL, CB_UP, CB_MEDIA, CB_INST, CB_ERR, CB_ERRITEM, CB_STATE, CB_PLUMBOB, CB_PANEL, CB_UPDONE, CB_PROMPT, CB_N };
enum { XS_UPLOADING, XS_DOWNLOADING, XS_SUCCESS, XS_FAILURE, XS_QUEUED, XS_CANCELLED, XS_UPLOADED };
enum { IS_ENABLED, IS_DISABLED, IS_SUCCESS, IS_FAILURE, IS_INSTALLED };
enum { CT_ADD, CT_REMOVE, CT_MODIFY };
enum { GS_LAUNCHED, GS_SHUTDOWN, GS_INSTALL_START, GS_INSTALL_DONE, GS_UNINSTALL_START, GS_UNINSTALL_DONE,
       GS_AUTOCLOSE_ON, GS_AUTOCLOSE_OFF, GS_AUTOCLOSE_DONE, GS_PATCH_DONE = 12, GS_N = 14 };
enum { PT_DOWNLOADS = 1, PT_UPLOADS = 2 };
enum { E_NOT_LOGGED_IN = 21, E_IO = 23, E_ASSET_NOT_FOUND = 26, E_PATCH_INSTALL = 42 };
enum { CK_AUTH = 1, CK_SECURE = 2, CK_USERID = 8, CK_N = 14 };
#define T_OBJECT 100201945u
#define T_SCREENSHOT 796721156u
#define T_VIDEO 2982943478u
#define STEP_NS 100000000L /* transfers advance 10 % per update tick, at most every 100 ms */

static const struct { const char *name; uint32_t v; } kTypes[] = {
    {"Sim", 83396964u}, {"Household", 188367198u}, {"Lot", 1131408972u}, {"Inventory", 203281819u},
    {"Object", T_OBJECT}, {"CASPart", 55242443u}, {"Pattern", 54635721u}, {"HairColor", 103965146u},
    {"PetHairColor", 979742505u}, {"ObjectColor", 103965203u}, {"CASColor", 103965168u}, {"Preset", 72016144u},
    {"Video", T_VIDEO}, {"Screenshot", T_SCREENSHOT}, {"World", 112992146u}, {"Skin", 55867754u},
    {"Outfit", 39769844u}, {"CoatSet", 3735196956u}, {"Challenge", 206550257u}, {"PassportChallenge", 206550265u}};
static const char *kStates[GS_N] = {"GameLaunched", "GameShutdown", "InstallStarted", "InstallCompleted",
    "UninstallStarted", "UninstallCompleted", "AutoCloseEnabled", "AutoCloseDisabled", "AutoCloseCompleted",
    "Login", "Logout", "ContentPatchAvailable", "ContentPatchCompleted", "ContentPatchRequiresUpdate"};
static const char *kCookies[CK_N] = {"DomainKey", "authTok", "secureTok", "LocaleToken", "LAUNCHER_LOCALE",
    "LAUNCHER_COUNTRY", "LAUNCHER_GAME_VERSION", "LAUNCHER_PRODUCT_CODE", "DB_Sims3Web_UserId",
    "DB_Sims3Web_UserPassword", "DB_EncryptedAuthToken", "DB_LauncherShowPatchNotesOnStartup",
    "DB_RememberUserID", "DB_RememberPassword"};
static const char *kFolderKeys[L_N + 1][2] = {{"Downloads", "Downloads"}, {"Uploads", "Uploads"},
    {"Media", "Media"}, {"Installed", "Installed"}, {"Exchange", "Exchange"}};
static const char *kUrlKeys[5] = {"LoginURL", "FirstRunURL", "ContentURL", "LogoutURL", "ContentPatchNotesURL"};
static const char *kPanels[6] = {"Welcome", "Downloads", "Uploads", "Installs", "Media", "Updates"};

/* Settings (TSLHost.ini) and state. */
static char gIni[PATH_MAX], gDir[PATH_MAX], gData[PATH_MAX], gFolder[L_N + 1][PATH_MAX];
static char gGameCmd[2048], gProg[PATH_MAX], gUrl[5][1024], gLocale[64], gCountry[64], gVersion[64], gDataArgs[1024];
static wch gHelp[6][1024];
static uint32_t gProducts, gProductId;
static int32_t gSku;
static char gCookie[CK_N][2048];
static int gRunWithCC = 1, gTelemetry, gAutoClose, gAutoClosePending, gUploadsActive;
static pid_t gGame;
static uint32_t gLastKey, gSeq;
static struct timespec gLastStep;

typedef struct { AnyItem u; char path[PATH_MAX], src[PATH_MAX]; int thumb; uint32_t seq; } Rec;
static struct { Rec **v; int n, cap; } L[L_N];

typedef void (*Fn)(void);
static Fn cb[CB_N];
typedef struct Ev { struct Ev *next; int kind, a; int32_t code; uint32_t key; AnyItem it; void *thumb; char msg[512], name[512]; } Ev;
static Ev *qHead, *qTail;
static int draining;
static pthread_mutex_t mx = PTHREAD_MUTEX_INITIALIZER;
#define LOCK() pthread_mutex_lock(&mx)
#define UNLOCK() pthread_mutex_unlock(&mx)

/* ---- strings ---- */
static size_t wlen(const wch *s) { size_t n = 0; while (s && s[n]) n++; return n; }

static char *w2u(const wch *s) /* UTF-16 -> malloc'ed UTF-8; NULL stays NULL */
{
    if (!s) return NULL;
    size_t n = wlen(s);
    char *o = malloc(n * 3 + 1), *p = o;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | c >> 6); *p++ = (char)(0x80 | (c & 63)); }
        else if (c < 0x10000) { *p++ = (char)(0xE0 | c >> 12); *p++ = (char)(0x80 | (c >> 6 & 63)); *p++ = (char)(0x80 | (c & 63)); }
        else { *p++ = (char)(0xF0 | c >> 18); *p++ = (char)(0x80 | (c >> 12 & 63)); *p++ = (char)(0x80 | (c >> 6 & 63)); *p++ = (char)(0x80 | (c & 63)); }
    }
    *p = 0;
    return o;
}

static size_t u2w(const char *s, wch *o) /* UTF-8 -> UTF-16 into o (room for strlen+1 units); returns units */
{
    const unsigned char *p = (const unsigned char *)s;
    size_t n = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- > 0 && (*p & 0xC0) == 0x80) c = c << 6 | (*p++ & 63);
        if (c >= 0x10000) { c -= 0x10000; o[n++] = (wch)(0xD800 + (c >> 10)); c = 0xDC00 + (c & 0x3FF); }
        o[n++] = (wch)c;
    }
    o[n] = 0;
    return n;
}

static wch *bstr(const char *s) /* BSTR the Mono way: 4-byte byte count before the text, freed at p-4 */
{
    if (!s) return NULL;
    char *q = malloc(4 + 2 * strlen(s) + 2);
    uint32_t bytes = (uint32_t)(2 * u2w(s, (wch *)(q + 4)));
    memcpy(q, &bytes, 4);
    return (wch *)(q + 4);
}

static int copystr(char *dst, const char *src, size_t n) /* cut to fit n bytes; 1 if it all fits */
{
    size_t len = src ? strlen(src) : 0, m = len < n ? len : n - 1;
    if (m) memcpy(dst, src, m);
    dst[m] = 0;
    return m == len;
}
static int join(char *out, const char *dir, const char *name) /* dir/name in PATH_MAX bytes */
{
    size_t n = strlen(dir);
    if (!copystr(out, dir, PATH_MAX) || n + 1 >= PATH_MAX) return 0;
    out[n] = '/';
    return copystr(out + n + 1, name, PATH_MAX - n - 1);
}
static const char *base(const char *p) { const char *s = strrchr(p, '/'); return s ? s + 1 : p; }
static const char *ext(const char *p) { const char *b = base(p), *d = strrchr(b, '.'); return d && d != b ? d + 1 : ""; }
static void stem(const char *p, char *out, size_t n) /* path without its extension */
{
    copystr(out, p, n);
    size_t e = strlen(ext(out));
    if (e) out[strlen(out) - e - 1] = 0;
}
static int is_file(const char *p) { struct stat st; return stat(p, &st) == 0 && S_ISREG(st.st_mode); }
static int is_pkg(const char *p) { return !strcasecmp(ext(p), "Sims3Pack") || !strcasecmp(ext(p), "package"); }
static uint32_t media_type(const char *p)
{
    static const char *img[] = {"png", "jpg", "jpeg", "bmp", "gif"}, *vid[] = {"avi", "mp4", "mov", "wmv", "webm"};
    for (int i = 0; i < 5; i++) {
        if (!strcasecmp(ext(p), img[i])) return T_SCREENSHOT;
        if (!strcasecmp(ext(p), vid[i])) return T_VIDEO;
    }
    return 0;
}

static char *read_file(const char *p, size_t *n) /* malloc'ed, NUL-terminated; NULL if unreadable */
{
    FILE *f = fopen(p, "rb");
    if (!f) return NULL;
    size_t cap = 4096, len = 0, r;
    char *b = malloc(cap + 1);
    while ((r = fread(b + len, 1, cap - len, f)) > 0)
        if ((len += r) == cap) b = realloc(b, (cap *= 2) + 1);
    fclose(f);
    b[len] = 0;
    if (n) *n = len;
    return b;
}

static int copy_file(const char *src, const char *dst) /* via dst.part, then rename; 1 on success */
{
    struct stat a, b;
    if (stat(src, &a) == 0 && stat(dst, &b) == 0 && a.st_dev == b.st_dev && a.st_ino == b.st_ino) return 1;
    char tmp[PATH_MAX + 8], buf[65536];
    snprintf(tmp, sizeof tmp, "%s.part", dst);
    int in = open(src, O_RDONLY), out = in < 0 ? -1 : open(tmp, O_WRONLY | O_CREAT | O_TRUNC, 0644), ok = out >= 0;
    ssize_t r;
    while (ok && (r = read(in, buf, sizeof buf)) != 0) ok = r > 0 && write(out, buf, (size_t)r) == r;
    if (in >= 0) close(in);
    if (out >= 0 && close(out) != 0) ok = 0;
    if (ok && rename(tmp, dst) == 0) return 1;
    unlink(tmp);
    return 0;
}

static int image_beside(const char *path, char *out) /* the same path with .png/.jpg instead of its extension */
{
    char s[PATH_MAX];
    stem(path, s, sizeof s);
    if (snprintf(out, PATH_MAX, "%s.png", s) < PATH_MAX && is_file(out)) return 1;
    return snprintf(out, PATH_MAX, "%s.jpg", s) < PATH_MAX && is_file(out);
}

static int copy_pkg(const char *src, const char *dst) /* a package and the image beside it */
{
    char img[PATH_MAX], to[PATH_MAX], s[PATH_MAX];
    if (!copy_file(src, dst)) return 0;
    stem(dst, s, sizeof s);
    if (image_beside(src, img) && snprintf(to, sizeof to, "%s.%s", s, ext(img)) < PATH_MAX) copy_file(img, to);
    return 1;
}

static void unlink_pkg(const char *path) /* our copy of a package and the image we copied beside it */
{
    char img[PATH_MAX];
    unlink(path);
    while (image_beside(path, img) && unlink(img) == 0) ;
}

static void mkdirs(const char *path)
{
    char p[PATH_MAX];
    copystr(p, path, sizeof p);
    for (char *s = p + 1; *s; s++)
        if (*s == '/') { *s = 0; mkdir(p, 0755); *s = '/'; }
    mkdir(p, 0755);
}

/* ---- ini: [group] and key=value lines, names compared without case ---- */
static int ini_get(const char *ini, const char *grp, const char *key, char *out, size_t n)
{
    FILE *f = fopen(ini, "r");
    char line[4096];
    int in = 0, found = 0;
    while (f && !found && fgets(line, sizeof line, f)) {
        char *s = line + (strncmp(line, "\xEF\xBB\xBF", 3) ? 0 : 3), *e;
        while (*s == ' ' || *s == '\t') s++;
        for (e = s + strlen(s); e > s && strchr(" \t\r\n", e[-1]); ) *--e = 0;
        if (*s == '[') {
            in = (e = strchr(s, ']')) && (size_t)(e - s - 1) == strlen(grp) && !strncasecmp(s + 1, grp, strlen(grp));
        } else if (in && *s != ';' && *s != '#' && (e = strchr(s, '='))) {
            char *k = e;
            while (k > s && (k[-1] == ' ' || k[-1] == '\t')) k--;
            for (e++; *e == ' ' || *e == '\t'; e++) ;
            if ((size_t)(k - s) == strlen(key) && !strncasecmp(s, key, strlen(key))) { copystr(out, e, n); found = 1; }
        }
    }
    if (f) fclose(f);
    return found;
}

static void setting(const char *grp, const char *key, const char *def, char *out, size_t n)
{
    if (!ini_get(gIni, grp, key, out, n)) copystr(out, def, n);
}

static void resolve(const char *dir, const char *p, char *out) /* relative paths are relative to dir */
{
    if (*p == '/') copystr(out, p, PATH_MAX);
    else join(out, dir, p);
}

static void save_cookies(void)
{
    char p[PATH_MAX];
    mkdirs(gData);
    FILE *f = join(p, gData, "Cookies.txt") ? fopen(p, "w") : NULL;
    for (int i = 0; f && i < CK_N; i++)
        if (gCookie[i][0]) fprintf(f, "%s=%s\n", kCookies[i], gCookie[i]);
    if (f) fclose(f);
}

static void set_cookie(int k, const char *v) /* under the lock */
{
    copystr(gCookie[k], v, sizeof gCookie[k]);
    gCookie[k][strcspn(gCookie[k], "\r\n")] = 0;
    save_cookies();
}

static void load(void) /* the settings, the cookies and the game command's program */
{
    char v[PATH_MAX], tmp[PATH_MAX];
    const char *env = getenv("TSLHOST_INI");
    Dl_info di;
    if (env && *env) copystr(v, env, sizeof v);
    else if (dladdr((void *)&load, &di) && di.dli_fname && strrchr(di.dli_fname, '/'))
        snprintf(v, sizeof v, "%.*s/TSLHost.ini", (int)(strrchr(di.dli_fname, '/') - di.dli_fname), di.dli_fname);
    else copystr(v, "TSLHost.ini", sizeof v);
    if (*v != '/' && getcwd(tmp, sizeof tmp)) resolve(tmp, v, gIni);
    else copystr(gIni, v, sizeof gIni);
    copystr(gDir, gIni, sizeof gDir);
    if (strrchr(gDir, '/')) *strrchr(gDir, '/') = 0;

    setting("TSLHost", "UserData", "UserData", v, sizeof v);
    resolve(gDir, v, gData);
    for (int i = 0; i <= L_N; i++) {
        setting("TSLHost", kFolderKeys[i][0], kFolderKeys[i][1], v, sizeof v);
        resolve(gData, v, gFolder[i]);
    }
    setting("TSLHost", "GameCommand", "", gGameCmd, sizeof gGameCmd);
    for (int i = 0; i < 5; i++) setting("TSLHost", kUrlKeys[i], "", gUrl[i], sizeof gUrl[i]);
    for (int i = 0; i < 6; i++) {
        setting("HelpURLs", kPanels[i], "", v, sizeof gHelp[i] / 2);
        u2w(v, gHelp[i]);
    }
    setting("TSLHost", "InstalledProducts", "1", v, sizeof v);
    gProducts = (uint32_t)strtoul(v, NULL, 0);
    setting("TSLHost", "CurrentProductId", "1", v, sizeof v);
    gProductId = (uint32_t)strtoul(v, NULL, 0);
    setting("TSLHost", "SKU", "0", v, sizeof v);
    gSku = (int32_t)strtol(v, NULL, 0);
    setting("TSLHost", "Locale", "en-US", gLocale, sizeof gLocale);
    setting("TSLHost", "Country", "US", gCountry, sizeof gCountry);
    setting("TSLHost", "GameVersion", "1.0.0.0", gVersion, sizeof gVersion);

    /* The game command's first word (quoted or not) names its program. */
    const char *c = gGameCmd + strspn(gGameCmd, " \t");
    size_t len = *c == '"' ? strcspn(++c, "\"") : strcspn(c, " \t");
    snprintf(gProg, sizeof gProg, "%.*s", (int)len, c);

    memset(gCookie, 0, sizeof gCookie);
    char *text = join(v, gData, "Cookies.txt") ? read_file(v, NULL) : NULL, *save = NULL;
    for (char *line = text ? strtok_r(text, "\r\n", &save) : NULL; line; line = strtok_r(NULL, "\r\n", &save)) {
        char *eq = strchr(line, '=');
        for (int i = 0; eq && i < CK_N; i++)
            if ((size_t)(eq - line) == strlen(kCookies[i]) && !strncmp(line, kCookies[i], (size_t)(eq - line)))
                copystr(gCookie[i], eq + 1, sizeof gCookie[i]);
    }
    free(text);
}

__attribute__((constructor)) static void on_load(void) { load(); }

static int valid_install(void) /* the game command's program exists */
{
    char p[PATH_MAX], v[PATH_MAX];
    if (!*gProg) return 0;
    if (strchr(gProg, '/')) { resolve(gDir, gProg, p); return access(p, X_OK) == 0 && is_file(p); }
    const char *path = getenv("PATH");
    for (const char *d = path ? path : "/usr/bin:/bin"; *d; d += strcspn(d, ":") + (d[strcspn(d, ":")] != 0)) {
        snprintf(v, sizeof v, "%.*s", (int)strcspn(d, ":"), d);
        if (join(p, v, gProg) && access(p, X_OK) == 0 && is_file(p)) return 1;
    }
    return 0;
}

/* ---- callbacks: queued under the lock, fired in order with the lock released ---- */
typedef void (*ItemCb)(const void *, const int32_t *, uint32_t);
typedef void (*ErrItemCb)(int32_t, uint32_t, int32_t, const char *);
typedef int32_t (*ErrCb)(int32_t, const char *, const char *);
typedef void (*IntCb)(int32_t);
typedef uint8_t (*PromptCb)(const char *);

static Ev *push(int kind, int a)
{
    Ev *e = calloc(1, sizeof *e);
    e->kind = kind;
    e->a = a;
    if (qTail) qTail->next = e; else qHead = e;
    return qTail = e;
}
static Ev *ev_item(int l, const Rec *r, int change) { Ev *e = push(l, change); e->it = r->u; return e; }
static void ev_err_item(int panel, const Rec *r, int32_t code, const char *fmt, ...)
{
    Ev *e = push(CB_ERRITEM, panel);
    va_list ap;
    e->key = r->u.g.nKey;
    e->code = code;
    va_start(ap, fmt);
    vsnprintf(e->msg, sizeof e->msg, fmt, ap);
    va_end(ap);
}
static void ev_err(int32_t code, const char *msg, const char *name)
{
    Ev *e = push(CB_ERR, 0);
    e->code = code;
    copystr(e->msg, msg, sizeof e->msg);
    copystr(e->name, name, sizeof e->name);
}

static void fire(Ev *e)
{
    Fn f = cb[e->kind];
    int32_t change = e->a;
    if (!f) return;
    switch (e->kind) {
    case CB_DL: case CB_UP: case CB_MEDIA: case CB_INST:
        e->it.g.pThumbnailData = e->thumb;
        ((ItemCb)f)(&e->it, &change, 1);
        break;
    case CB_ERRITEM: ((ErrItemCb)f)(e->a, e->key, e->code, e->msg); break;
    case CB_ERR: ((ErrCb)f)(e->code, e->msg, e->name); break;
    case CB_UPDONE: f(); break;
    default: ((IntCb)f)(e->a); break; /* game state, plumbob */
    }
}

static void flush(void) /* one thread fires at a time, so callbacks arrive in the order they were queued */
{
    LOCK();
    if (draining) { UNLOCK(); return; }
    draining = 1;
    for (Ev *e; (e = qHead); LOCK()) {
        if (!(qHead = e->next)) qTail = NULL;
        UNLOCK();
        fire(e);
        free(e->thumb);
        free(e);
    }
    draining = 0;
    UNLOCK();
}

/* ---- items ---- */
static Rec *find(uint32_t key, int *list)
{
    for (int l = 0; l < L_N; l++)
        for (int i = 0; i < L[l].n; i++)
            if (L[l].v[i]->u.g.nKey == key) { if (list) *list = l; return L[l].v[i]; }
    return NULL;
}
static Rec *find_name(int l, const char *file) /* by file name, within one list */
{
    for (int i = 0; i < L[l].n; i++)
        if (L[l].v[i]->path[0] && !strcmp(base(L[l].v[i]->path), file)) return L[l].v[i];
    return NULL;
}

/* Content type rule: the first Type="<Name>" in the file's first 4 KB whose <Name> is an
 * S3L_ContentType name without its S3L_CCT_ prefix (Sim, Household, Lot, Object, CASPart, ...;
 * case matters) gives the type, and SubType="<decimal>" the subtype; otherwise Object, 0. */
static void describe(Rec *r, const char *file, int l)
{
    char b[4096], s[PATH_MAX];
    size_t n = 0;
    FILE *f = file && l != L_MEDIA ? fopen(file, "rb") : NULL;
    struct stat st;
    GenItem *g = &r->u.g;
    int found = 0;
    if (f) { n = fread(b, 1, sizeof b, f); fclose(f); }
    g->nType = l == L_MEDIA ? media_type(file) : T_OBJECT;
    g->nSubType = 0;
    for (size_t i = 0; i + 6 <= n; i++) {
        const char *v = b + i + 6;
        size_t m = 0;
        if (memcmp(b + i, "Type=\"", 6)) continue;
        while (i + 6 + m < n && v[m] != '"') m++;
        if (i >= 3 && !memcmp(b + i - 3, "Sub", 3))
            for (size_t k = 0; k < m && v[k] >= '0' && v[k] <= '9'; k++) g->nSubType = g->nSubType * 10 + (uint32_t)(v[k] - '0');
        else for (size_t t = 0; !found && t < sizeof kTypes / sizeof *kTypes; t++)
            if (strlen(kTypes[t].name) == m && !memcmp(kTypes[t].name, v, m)) { g->nType = kTypes[t].v; found = 1; }
    }
    if (l != L_INST) r->u.x.nFileSize = file && stat(file, &st) == 0 ? (uint32_t)(st.st_size > UINT32_MAX ? UINT32_MAX : st.st_size) : 0;
    if (file) { stem(base(file), s, sizeof s); copystr(g->szContentName, s, sizeof g->szContentName); }
}

static Rec *new_rec(int l, const char *path, const char *file, const char *name)
{
    Rec *r = calloc(1, sizeof *r);
    r->u.g.nKey = ++gLastKey;
    r->u.g.Status = l == L_INST ? IS_SUCCESS : IS_ENABLED;
    if (l != L_INST) r->u.x.xferState = XS_SUCCESS;
    if (l == L_DL) { r->u.d.bEPExportPassed = r->u.d.bEPDependenciesPassed = 1; r->u.d.missingPkgIndex = -1; }
    copystr(r->path, path, sizeof r->path);
    describe(r, file, l);
    if (name) copystr(r->u.g.szContentName, name, sizeof r->u.g.szContentName);
    if (L[l].n == L[l].cap) L[l].v = realloc(L[l].v, (size_t)(L[l].cap = L[l].cap * 2 + 8) * sizeof *L[l].v);
    return L[l].v[L[l].n++] = r;
}

static void drop(int l, Rec *r, int notify)
{
    if (notify) ev_item(l, r, CT_REMOVE);
    for (int i = 0; i < L[l].n; i++)
        if (L[l].v[i] == r) { memmove(L[l].v + i, L[l].v + i + 1, (size_t)(--L[l].n - i) * sizeof *L[l].v); break; }
    free(r);
}

static void scan(int l) /* the package (or media) files of a list's folder */
{
    struct dirent **d;
    char p[PATH_MAX], inst[PATH_MAX];
    int n = scandir(gFolder[l], &d, NULL, alphasort);
    for (int i = 0; i < n; i++) {
        if (join(p, gFolder[l], d[i]->d_name) && (l == L_MEDIA ? media_type(p) != 0 : is_pkg(p)) && is_file(p)) {
            Rec *r = new_rec(l, p, p, NULL);
            if (l == L_DL && join(inst, gFolder[L_INST], d[i]->d_name) && is_file(inst)) r->u.g.Status = IS_INSTALLED;
        }
        free(d[i]);
    }
    if (n >= 0) free(d);
}

static void clear_all(void)
{
    for (int l = 0; l < L_N; l++) {
        while (L[l].n) drop(l, L[l].v[0], 0);
        free(L[l].v);
        L[l].v = NULL;
        L[l].cap = 0;
    }
    for (Ev *e; (e = qHead); free(e)) { qHead = e->next; free(e->thumb); }
    qTail = NULL;
}

/* ---- First/Next: a per-thread snapshot of each list, taken at First ---- */
typedef struct { AnyItem *v; int n, cur; } Snap;
static pthread_key_t gSnapKey;
static pthread_once_t gSnapOnce = PTHREAD_ONCE_INIT;
static void snap_free(void *p) { Snap *s = p; for (int l = 0; l < L_N; l++) free(s[l].v); free(s); }
static void snap_key(void) { pthread_key_create(&gSnapKey, snap_free); }

static const void *next_item(int l)
{
    pthread_once(&gSnapOnce, snap_key);
    Snap *s = pthread_getspecific(gSnapKey);
    return s && s[l].cur < s[l].n ? &s[l].v[s[l].cur++] : NULL;
}

static const void *first_item(int l)
{
    pthread_once(&gSnapOnce, snap_key);
    Snap *s = pthread_getspecific(gSnapKey);
    if (!s) pthread_setspecific(gSnapKey, s = calloc(L_N, sizeof *s));
    LOCK();
    free(s[l].v);
    s[l].v = malloc(sizeof(AnyItem) * (size_t)(L[l].n + 1));
    s[l].n = L[l].n;
    s[l].cur = 0;
    for (int i = 0; i < L[l].n; i++) {
        s[l].v[i] = L[l].v[i]->u;
        L[l].v[i]->thumb = 0; /* a (re)load asks for thumbnails again */
    }
    UNLOCK();
    return next_item(l);
}

const void *S3L_md_GetFirstDownloadItem(void) { return first_item(L_DL); }
const void *S3L_md_GetNextDownloadItem(void) { return next_item(L_DL); }
const void *S3L_mu_GetFirstUploadItem(void) { return first_item(L_UP); }
const void *S3L_mu_GetNextUploadItem(void) { return next_item(L_UP); }
const void *S3L_mm_GetFirstMediaItem(void) { return first_item(L_MEDIA); }
const void *S3L_mm_GetNextMediaItem(void) { return next_item(L_MEDIA); }
const void *S3L_mi_GetFirstInstallItem(void) { return first_item(L_INST); }
const void *S3L_mi_GetNextInstallItem(void) { return next_item(L_INST); }

/* ---- callback setters ---- */
void S3L_md_SetDownloadsStatusChangedCallback(Fn f) { cb[CB_DL] = f; }
void S3L_mu_SetUploadsStatusChangedCallback(Fn f) { cb[CB_UP] = f; }
void S3L_mm_SetMediaStatusChangedCallback(Fn f) { cb[CB_MEDIA] = f; }
void S3L_mi_SetInstallItemsSizeChangedCallback(Fn f) { cb[CB_INST] = f; }
void S3L_g_setStatusErrorCallback(Fn f) { cb[CB_ERR] = f; }
void S3L_g_setStatusErrorForItemCallback(Fn f) { cb[CB_ERRITEM] = f; }
void S3L_g_setGameStateChangedCallback(Fn f) { cb[CB_STATE] = f; }
void S3L_g_setPlumbobDisplayCallback(Fn f) { cb[CB_PLUMBOB] = f; }
void S3L_g_setPanelDisplayCallback(Fn f) { cb[CB_PANEL] = f; }
void S3L_u_SetUploadsCompleteCallback(Fn f) { cb[CB_UPDONE] = f; }
void S3L_md_SetPromptForCredentialsCallback(Fn f) { cb[CB_PROMPT] = f; }

/* ---- startup and global state ---- */
int32_t AppManager_OriginRequiredToPlay(wch **argv) /* 0: start normally; remembers -game (auto-close) */
{
    static const char kGame[] = "-game";
    gAutoClose = 0;
    for (int i = 0; argv && argv[i]; i++) {
        size_t k = 0;
        while (k < 5 && argv[i][k] && (argv[i][k] | 0x20) == kGame[k]) k++;
        if (k == 5) gAutoClose = 1;
    }
    return 0;
}

wch *AppManager_ForwardExecutable(void) { return NULL; }

uint8_t AppManager_SpawnExecutable(const wch *exe, wch **argv)
{
    int n = 0;
    while (argv && argv[n]) n++;
    char *path = w2u(exe), **av = calloc((size_t)n + 1, sizeof *av);
    for (int i = 0; i < n; i++) av[i] = w2u(argv[i]);
    pid_t pid;
    int ok = path && n && posix_spawn(&pid, path, NULL, NULL, av, environ) == 0;
    for (int i = 0; i < n; i++) free(av[i]);
    free(av);
    free(path);
    return (uint8_t)ok;
}

int32_t S3L_g_InitBusinessLogicEngine(void)
{
    LOCK();
    clear_all();
    load();
    mkdirs(gData);
    for (int i = 0; i <= L_N; i++) mkdirs(gFolder[i]);
    for (int l = 0; l < L_N; l++) scan(l);
    UNLOCK();
    return 0;
}

void S3L_g_DestroyBusinessLogicEngine(void)
{
    LOCK();
    memset(cb, 0, sizeof cb);
    clear_all();
    UNLOCK();
}

wch *AppManager_GetUserDataPath(void) { return bstr(gData); }
uint8_t AppManager_IsValidInstallation(void) { return (uint8_t)valid_install(); }
const char *S3L_g_GetLocaleName(void) { return gLocale; }
void S3L_SetLocale(const char *loc) { if (loc && *loc) copystr(gLocale, loc, sizeof gLocale); }
void S3L_g_SetTelemetryOptIn(uint8_t on) { gTelemetry = on != 0; }
void S3L_g_SetDataBuildArgs(const char *args) { copystr(gDataArgs, args, sizeof gDataArgs); }
void S3L_g_SendBusinesLogicRequest(int32_t req) { if (req == 0) gAutoClose = gAutoClosePending = 0; }
uint8_t S3L_g_IsAutoCloseEnabled(void) { return (uint8_t)(gAutoClose != 0); }
int32_t S3L_g_getBLCVersion(void) { return 1; }
const char *S3L_g_GetGameExeName(void) { return base(gProg); }
void S3L_RunTest(uint32_t test) { (void)test; }
uint8_t S3L_PostPipeMessage(int32_t pipe, int32_t msg, const wch *data) { (void)pipe; (void)msg; (void)data; return 0; }

uint8_t S3L_g_getVersion(char *buf, uint32_t size)
{
    if (!buf || !size) return 0;
    copystr(buf, "1.0.0.0", size);
    return 1;
}

static int busy(int l, int s1, int s2) /* any item of list l in state s1 or s2 */
{
    for (int i = 0; i < L[l].n; i++)
        if (L[l].v[i]->u.x.xferState == s1 || L[l].v[i]->u.x.xferState == s2) return 1;
    return 0;
}

uint8_t S3L_g_IsUploadInProgress(void)
{
    LOCK();
    int r = busy(L_UP, XS_QUEUED, XS_UPLOADING) || busy(L_MEDIA, XS_QUEUED, XS_UPLOADING);
    UNLOCK();
    return (uint8_t)r;
}

uint8_t S3L_g_IsDownloadInProgress(void)
{
    LOCK();
    int r = busy(L_DL, XS_DOWNLOADING, XS_DOWNLOADING);
    UNLOCK();
    return (uint8_t)r;
}

const char *S3L_FunctionProxy(int32_t key)
{
    if (key == 0) return gCookie[CK_USERID][0] ? gCookie[CK_USERID] : NULL; /* GetCurrentPersonaName */
    if (key == 1) { LOCK(); push(CB_STATE, GS_PATCH_DONE); UNLOCK(); flush(); } /* DoContentPatchNow */
    return NULL;
}

/* ---- cookies and login ---- */
const char *S3L_Cookie_GetKeyString(int32_t k) { return k >= 0 && k < CK_N ? kCookies[k] : NULL; }
const char *S3L_Cookie_GetValueByKey(int32_t k) { return k >= 0 && k < CK_N ? gCookie[k] : NULL; }
const char *S3L_Cookie_SearchForValue(int32_t k) { return S3L_Cookie_GetValueByKey(k); }

uint8_t S3L_Cookie_SetValueByKey(int32_t k, const char *v)
{
    if (k < 0 || k >= CK_N) return 0;
    LOCK();
    set_cookie(k, v);
    UNLOCK();
    return 1;
}

uint8_t S3L_IESetCookie(const wch *url, const wch *name, const wch *val)
{
    char *n = w2u(name), *v = w2u(val);
    (void)url;
    LOCK();
    for (int k = 0; n && k < CK_N; k++)
        if (!strcmp(n, kCookies[k])) set_cookie(k, v);
    UNLOCK();
    free(n);
    free(v);
    return 1;
}

uint8_t S3L_wp_LoginUser(const char *user, const char *pw)
{
    char tok[600];
    if (!user || !*user || !pw || !*pw) return 0;
    snprintf(tok, sizeof tok, "local-%.512s", user);
    LOCK();
    set_cookie(CK_AUTH, tok);
    set_cookie(CK_USERID, user);
    UNLOCK();
    return 1;
}

uint8_t S3L_wp_DoLogin(const char *cookies) /* keeps the authTok=<value> of a cookie header */
{
    const char *p = cookies;
    while (p && (p = strstr(p, "authTok=")) && p != cookies && p[-1] != ' ' && p[-1] != ';') p++;
    if (!p) return 0;
    p += 8;
    size_t n = strcspn(p, "; \t");
    char tok[2048];
    snprintf(tok, sizeof tok, "%.*s", (int)(n < sizeof tok ? n : sizeof tok - 1), p);
    if (!*tok) return 0;
    LOCK();
    set_cookie(CK_AUTH, tok);
    UNLOCK();
    return 1;
}

void S3L_wp_DoLogout(void)
{
    LOCK();
    set_cookie(CK_AUTH, "");
    set_cookie(CK_SECURE, "");
    UNLOCK();
}

/* ---- online settings ---- */
const char *S3L_wp_getURL(int32_t t) { return t >= 0 && t < 5 && gUrl[t][0] ? gUrl[t] : NULL; }
const wch *S3L_up_getHelpURL(int32_t p) { return p >= 0 && p < 6 && gHelp[p][0] ? gHelp[p] : NULL; }
const char *S3L_wp_GetLocale(void) { return gLocale; }
const char *S3L_wp_GetCountry(void) { return gCountry; }
const char *S3L_wp_GetSKUs(void) { return ""; }
const char *S3L_wp_GetProductCodes(void) { return ""; }
const char *S3L_wp_GetGameVersion(void) { return gVersion; }
const char *S3L_g_GetProductVersion(uint32_t id) { (void)id; return NULL; }
int32_t S3L_g_GetSKU(void) { return gSku; }
uint32_t S3L_wp_GetInstalledProducts(void) { return gProducts; }
uint32_t S3L_wp_GetCurrentProduct(void) { return 1; }
uint32_t S3L_wp_GetCurrentProductId(void) { return gProductId; }
uint8_t S3L_wp_isFirstRun(void) { return 0; }

/* ---- downloads ---- */
static void add_download(const char *src, int fetch) /* fetch: from the exchange, over update ticks */
{
    char dst[PATH_MAX];
    join(dst, gFolder[L_DL], base(src));
    Rec *r = find_name(L_DL, base(dst));
    int added = !r;
    if (r) describe(r, src, L_DL);
    else r = new_rec(L_DL, dst, src, NULL);
    r->u.g.Status = IS_ENABLED;
    r->u.x.fCurrentProgress = 0;
    r->u.x.bDisplayProgress = fetch;
    if (fetch) { r->u.x.xferState = XS_DOWNLOADING; copystr(r->src, src, sizeof r->src); }
    else if (copy_pkg(src, dst)) r->u.x.xferState = XS_SUCCESS;
    else { r->u.x.xferState = XS_FAILURE; ev_err(E_IO, "Could not copy the package into the downloads folder.", src); }
    ev_item(L_DL, r, added ? CT_ADD : CT_MODIFY);
    if (added) push(CB_PLUMBOB, PT_DOWNLOADS);
}

void S3L_g_HandleS3PackFile(const char *paths) /* newline-separated package paths */
{
    char *text = paths ? strdup(paths) : NULL, *save = NULL;
    LOCK();
    for (char *p = text ? strtok_r(text, "\r\n", &save) : NULL; p; p = strtok_r(NULL, "\r\n", &save))
        if (is_pkg(p) && is_file(p)) add_download(p, 0);
    UNLOCK();
    free(text);
    flush();
}

void S3L_g_HandleS3URL(const char *url) /* sims3://.../<name>: <Exchange>/<name> or <name>.Sims3Pack */
{
    char name[512] = "", path[PATH_MAX], hex[3] = "";
    size_t n = 0;
    if (!url) return;
    const char *p = strstr(url, "://") ? strstr(url, "://") + 3 : url, *s = p + strcspn(p, "?#"), *e;
    while (s > p && s[-1] == '/') s--;
    for (e = s; e > p && e[-1] != '/'; ) e--;
    for (; e < s && n + 1 < sizeof name; e++) /* percent-decoded */
        if (*e == '%' && s - e > 2 && isxdigit((unsigned char)e[1]) && isxdigit((unsigned char)e[2]))
            name[n++] = (char)strtol(memcpy(hex, e + 1, 2), NULL, 16), e += 2;
        else name[n++] = *e;
    name[n] = 0;
    int ok = *name && !strchr(name, '/');
    LOCK();
    if (ok && join(path, gFolder[F_EXCH], name) && is_pkg(path) && is_file(path)) add_download(path, 1);
    else if (ok && snprintf(path, sizeof path, "%s/%s.Sims3Pack", gFolder[F_EXCH], name) < PATH_MAX && is_file(path))
        add_download(path, 1);
    else {
        Rec *r = new_rec(L_DL, "", NULL, *name ? name : url);
        r->u.x.xferState = XS_FAILURE;
        r->u.g.Status = IS_FAILURE;
        ev_item(L_DL, r, CT_ADD);
        push(CB_PLUMBOB, PT_DOWNLOADS);
        ev_err_item(PT_DOWNLOADS, r, E_ASSET_NOT_FOUND, "No package named \"%.400s\" was found.", r->u.g.szContentName);
    }
    UNLOCK();
    flush();
}

static int installable(const Rec *r) { return r->u.x.xferState == XS_SUCCESS && r->u.g.Status != IS_INSTALLED; }

uint8_t S3L_md_IsAnyInstallableItems(const int32_t *keys, uint32_t n)
{
    int l, any = 0;
    LOCK();
    for (uint32_t i = 0; keys && i < n && !any; i++) {
        Rec *r = find((uint32_t)keys[i], &l);
        any = r && l == L_DL && installable(r);
    }
    UNLOCK();
    return (uint8_t)any;
}

uint8_t S3L_md_InstallItems(const int32_t *keys, uint32_t n) /* copies into the installed folder */
{
    char dst[PATH_MAX];
    int l, any = 0;
    LOCK();
    push(CB_STATE, GS_INSTALL_START);
    for (uint32_t i = 0; keys && i < n; i++) {
        Rec *r = find((uint32_t)keys[i], &l), *in;
        if (!r || l != L_DL || !installable(r)) continue;
        if (!join(dst, gFolder[L_INST], base(r->path)) || !copy_pkg(r->path, dst)) { ev_err(E_IO, "Could not install the package.", r->u.g.szContentName); continue; }
        r->u.g.Status = IS_INSTALLED;
        ev_item(L_DL, r, CT_MODIFY);
        if ((in = find_name(L_INST, base(dst)))) { describe(in, dst, L_INST); ev_item(L_INST, in, CT_MODIFY); }
        else ev_item(L_INST, new_rec(L_INST, dst, dst, NULL), CT_ADD);
        any = 1;
    }
    push(CB_STATE, GS_INSTALL_DONE);
    if (gAutoClose) gAutoClosePending = 1;
    UNLOCK();
    flush();
    return (uint8_t)any;
}

uint8_t S3L_md_RemoveItems(const int32_t *keys, uint32_t n) /* deletes our copies in the downloads folder */
{
    int l;
    LOCK();
    for (uint32_t i = 0; keys && i < n; i++) {
        Rec *r = find((uint32_t)keys[i], &l);
        if (!r || l != L_DL) continue;
        if (r->path[0]) unlink_pkg(r->path);
        drop(L_DL, r, 1);
    }
    UNLOCK();
    flush();
    return 1;
}

/* ---- installed content ---- */
void S3L_mi_UninstallItems(const int32_t *keys, uint32_t n)
{
    int l;
    LOCK();
    push(CB_STATE, GS_UNINSTALL_START);
    for (uint32_t i = 0; keys && i < n; i++) {
        Rec *r = find((uint32_t)keys[i], &l), *dl;
        if (!r || l != L_INST) continue;
        unlink_pkg(r->path);
        if ((dl = find_name(L_DL, base(r->path))) && dl->u.g.Status == IS_INSTALLED) {
            dl->u.g.Status = IS_ENABLED;
            ev_item(L_DL, dl, CT_MODIFY);
        }
        drop(L_INST, r, 1);
    }
    push(CB_STATE, GS_UNINSTALL_DONE);
    UNLOCK();
    flush();
}

void S3L_mi_SetCustomContentFlag(int32_t withCC) { gRunWithCC = withCC != 0; }

/* ---- uploads and media ---- */
static uint8_t remove_items(int list, const int32_t *keys, uint32_t n) /* keeps the files */
{
    int l;
    LOCK();
    for (uint32_t i = 0; keys && i < n; i++) {
        Rec *r = find((uint32_t)keys[i], &l);
        if (r && l == list) drop(l, r, 1);
    }
    UNLOCK();
    flush();
    return 1;
}
uint8_t S3L_mu_RemoveItems(const int32_t *keys, uint32_t n) { return remove_items(L_UP, keys, n); }
uint8_t S3L_mm_RemoveItems(const int32_t *keys, uint32_t n) { return remove_items(L_MEDIA, keys, n); }

uint8_t S3L_mm_SetDescription(int32_t key, const char *name, const char *desc)
{
    int l;
    LOCK();
    Rec *r = find((uint32_t)key, &l);
    if (r && l == L_MEDIA) {
        if (name && *name) copystr(r->u.g.szContentName, name, sizeof r->u.g.szContentName);
        copystr(r->u.m.czDescription, desc, sizeof r->u.m.czDescription);
        ev_item(L_MEDIA, r, CT_MODIFY);
    }
    UNLOCK();
    flush();
    return (uint8_t)(r && l == L_MEDIA);
}

uint8_t S3L_mu_UploadItems(const int32_t *keys, uint32_t n) /* upload and media keys */
{
    char user[sizeof gCookie[0]];
    int l, in, queued = 0;
    LOCK();
    in = gCookie[CK_AUTH][0] != 0;
    copystr(user, gCookie[CK_USERID], sizeof user);
    UNLOCK();
    if (!in && n && cb[CB_PROMPT]) ((PromptCb)cb[CB_PROMPT])(user);
    LOCK();
    in = gCookie[CK_AUTH][0] != 0;
    for (uint32_t i = 0; keys && i < n; i++) {
        Rec *r = find((uint32_t)keys[i], &l);
        if (!r || (l != L_UP && l != L_MEDIA) || r->u.x.xferState == XS_QUEUED || r->u.x.xferState == XS_UPLOADING) continue;
        if (!in) {
            r->u.x.xferState = XS_FAILURE;
            r->u.g.Status = IS_FAILURE;
            ev_item(l, r, CT_MODIFY);
            ev_err_item(PT_UPLOADS, r, E_NOT_LOGGED_IN, "Log in to upload \"%.400s\".", r->u.g.szContentName);
            continue;
        }
        r->u.x.xferState = XS_QUEUED;
        r->u.g.Status = IS_ENABLED;
        r->u.x.fCurrentProgress = 0;
        r->seq = ++gSeq;
        ev_item(l, r, CT_MODIFY);
        queued = 1;
    }
    if (queued) gUploadsActive = 1;
    else push(CB_UPDONE, 0);
    UNLOCK();
    flush();
    return (uint8_t)queued;
}

/* ---- thumbnails ---- */
uint8_t S3L_g_loadThumbnail(uint32_t key) /* once per item and list load, through a Modify */
{
    char img[PATH_MAX];
    int l, ok = 0;
    LOCK();
    Rec *r = find(key, &l);
    if (r && !r->thumb) {
        r->thumb = 1;
        size_t n = 0;
        char *data = NULL;
        if (r->path[0] && media_type(r->path) == T_SCREENSHOT) data = read_file(r->path, &n);
        else if (r->path[0] && image_beside(r->path, img)) data = read_file(img, &n);
        if ((ok = data && n > 0 && n < INT32_MAX)) {
            Ev *e = ev_item(l, r, CT_MODIFY);
            e->thumb = data;
            e->it.g.nThumbnailSize = (int32_t)n;
        } else free(data);
    }
    UNLOCK();
    flush();
    return (uint8_t)ok;
}

/* ---- per-item support ---- */
uint8_t S3L_g_GetFilePathForItem(uint32_t key, char *buf, uint32_t len)
{
    LOCK();
    Rec *r = find(key, NULL);
    int ok = r && r->path[0] && buf && len;
    if (ok) copystr(buf, r->path, len);
    UNLOCK();
    return (uint8_t)ok;
}

int32_t S3L_g_GetPackageIdForItem(uint32_t key, char *buf, uint32_t len) /* the file name without extension */
{
    LOCK();
    Rec *r = find(key, NULL);
    int ok = r && buf && len;
    if (ok && r->path[0]) stem(base(r->path), buf, len);
    else if (ok) copystr(buf, r->u.g.szContentName, len);
    UNLOCK();
    return ok;
}

/* ---- game ---- */
static void reap(void) /* under the lock */
{
    int st;
    pid_t p = gGame > 0 ? waitpid(gGame, &st, WNOHANG) : 0;
    if (gGame > 0 && (p == gGame || (p < 0 && errno == ECHILD))) { gGame = 0; push(CB_STATE, GS_SHUTDOWN); }
}

uint8_t S3L_g_launchGame(void) /* /bin/sh -c <GameCommand> in the ini's folder */
{
    char cc[32], tel[32], data[PATH_MAX + 16], args[sizeof gDataArgs + 16];
    char *sh[] = {"sh", "-c", gGameCmd, NULL};
    int n = 0, k = 0;
    LOCK();
    reap();
    if (gGame > 0 || !valid_install()) { UNLOCK(); flush(); return 0; }
    snprintf(cc, sizeof cc, "S3L_RUN_WITH_CC=%d", gRunWithCC);
    snprintf(tel, sizeof tel, "S3L_TELEMETRY=%d", gTelemetry);
    snprintf(data, sizeof data, "S3L_USER_DATA=%s", gData);
    snprintf(args, sizeof args, "S3L_DATA_ARGS=%s", gDataArgs);
    while (environ[n]) n++;
    char **env = malloc(sizeof *env * (size_t)(n + 5));
    for (int i = 0; i < n; i++)
        if (strncmp(environ[i], "S3L_", 4)) env[k++] = environ[i];
    env[k++] = cc; env[k++] = tel; env[k++] = data; env[k++] = args; env[k] = NULL;
    pid_t pid = fork();
    if (pid == 0) {
        if (chdir(gDir) == 0) execve("/bin/sh", sh, env);
        _exit(127);
    }
    free(env);
    if (pid > 0) { gGame = pid; push(CB_STATE, GS_LAUNCHED); }
    UNLOCK();
    flush();
    return (uint8_t)(pid > 0);
}

uint8_t S3L_g_IsGameRunning(void)
{
    LOCK();
    reap();
    int r = gGame > 0;
    UNLOCK();
    return (uint8_t)r;
}

/* ---- update tick ---- */
static void game_events(void) /* GameEvents.txt: one S3L_GameLaunchState name (no S3L_GS_) a line */
{
    char p[PATH_MAX], t[PATH_MAX], *save = NULL;
    if (!join(p, gData, "GameEvents.txt") || !join(t, gData, "GameEvents.reading") || rename(p, t) != 0) return;
    char *text = read_file(t, NULL);
    unlink(t);
    for (char *line = text ? strtok_r(text, "\r\n", &save) : NULL; line; line = strtok_r(NULL, "\r\n", &save)) {
        line += strspn(line, " \t");
        line[strcspn(line, " \t")] = 0;
        for (int s = 0; s < GS_N; s++)
            if (!strcasecmp(line, kStates[s])) {
                if (s == GS_AUTOCLOSE_ON || s == GS_AUTOCLOSE_OFF) gAutoClose = s == GS_AUTOCLOSE_ON;
                push(CB_STATE, s);
            }
    }
    free(text);
}

static void step(void) /* one step of every download and of the current upload */
{
    Rec *cur = NULL, *next = NULL;
    int cl = 0, nl = 0;
    for (int i = 0; i < L[L_DL].n; i++) {
        Rec *r = L[L_DL].v[i];
        if (r->u.x.xferState != XS_DOWNLOADING) continue;
        if ((r->u.x.fCurrentProgress += 10) >= 100) {
            r->u.x.bDisplayProgress = 0;
            r->u.x.fCurrentProgress = 100;
            r->u.x.xferState = copy_pkg(r->src, r->path) ? XS_SUCCESS : XS_FAILURE;
            if (r->u.x.xferState == XS_FAILURE)
                ev_err_item(PT_DOWNLOADS, r, E_IO, "Could not copy \"%.400s\" from the exchange folder.", r->u.g.szContentName);
        }
        ev_item(L_DL, r, CT_MODIFY);
    }
    for (int l = L_UP; l <= L_MEDIA; l++)
        for (int i = 0; i < L[l].n; i++) {
            Rec *r = L[l].v[i];
            if (r->u.x.xferState == XS_UPLOADING) { cur = r; cl = l; }
            if (r->u.x.xferState == XS_QUEUED && (!next || r->seq < next->seq)) { next = r; nl = l; }
        }
    if (!cur && next) { cur = next; cl = nl; cur->u.x.xferState = XS_UPLOADING; cur->u.x.bDisplayProgress = 1; }
    else if (cur && (cur->u.x.fCurrentProgress += 10) >= 100) {
        cur->u.x.fCurrentProgress = 100;
        cur->u.x.bDisplayProgress = 0;
        cur->u.x.xferState = XS_UPLOADED;
    }
    if (cur) ev_item(cl, cur, CT_MODIFY);
    else if (gUploadsActive) { gUploadsActive = 0; push(CB_UPDONE, 0); }
}

void S3L_g_UpdateBusinessLogicEngine(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    LOCK();
    reap();
    if (gAutoClosePending) { gAutoClosePending = 0; push(CB_STATE, GS_AUTOCLOSE_DONE); }
    game_events();
    if ((now.tv_sec - gLastStep.tv_sec) * 1000000000L + (now.tv_nsec - gLastStep.tv_nsec) >= STEP_NS) {
        gLastStep = now;
        step();
    }
    UNLOCK();
    flush();
}

/* ---- patches: patches.xml in the user data folder is the manifest; none means no patch ---- */
static int32_t enum_patches(wch **out)
{
    char p[PATH_MAX];
    char *xml = join(p, gData, "patches.xml") ? read_file(p, NULL) : NULL;
    *out = NULL;
    if (xml) {
        const char *s = strncmp(xml, "\xEF\xBB\xBF", 3) ? xml : xml + 3;
        *out = malloc(2 * strlen(s) + 2); /* freed by Mono with free() */
        u2w(s, *out);
        free(xml);
    }
    return 0; /* S3L_E_Success: with no manifest the C# finds no patch and shows no error */
}
int32_t S3L_Patch_EnumGamePatches(uint32_t productId, wch **out) { (void)productId; return enum_patches(out); }
int32_t S3L_Patch_EnumPatches(const wch *contentId, const wch *ver, wch **out) { (void)contentId; (void)ver; return enum_patches(out); }

int32_t S3L_Patch_StartInstallBatch(const wch *xml, int32_t pid, const wch *restart) /* writes PatchBatch.xml */
{
    char p[PATH_MAX], *x = w2u(xml), *r = w2u(restart);
    mkdirs(gData);
    FILE *f = join(p, gData, "PatchBatch.xml") ? fopen(p, "w") : NULL;
    if (f) {
        fprintf(f, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<PatchBatch ProcessId=\"%d\" RestartCommandLine=\"", (int)pid);
        for (const char *c = r ? r : ""; *c; c++)
            fputs(*c == '&' ? "&amp;" : *c == '<' ? "&lt;" : *c == '>' ? "&gt;" : *c == '"' ? "&quot;" : (char[2]){*c, 0}, f);
        fprintf(f, "\">%s</PatchBatch>\n", x ? x : "");
    }
    int ok = f && fclose(f) == 0;
    free(x);
    free(r);
    return ok ? 0 : E_PATCH_INSTALL;
}

const wch *S3L_Patch_GetClientInstallerPath(void) { return NULL; }
uint8_t S3L_Patch_IsOriginInstallerAvailable(void) { return 0; }

/* ---- config: [group] key from TSLHost.ini or a named ini, as BSTRs ---- */
static wch *config(const char *ini, const wch *grp, const wch *key, const wch *def)
{
    char *g = w2u(grp), *k = w2u(key), *d = w2u(def), v[4096];
    wch *r = ini && g && k && ini_get(ini, g, k, v, sizeof v) ? bstr(v) : bstr(d);
    free(g);
    free(k);
    free(d);
    return r;
}
wch *AppManager_GetConfigEntry(const wch *grp, const wch *key, const wch *def) { return config(gIni, grp, key, def); }
wch *AppManager_GetConfigEntryFromIni(const wch *ini, const wch *grp, const wch *key, const wch *def)
{
    char *path = w2u(ini);
    wch *r = config(path, grp, key, def);
    free(path);
    return r;
}
