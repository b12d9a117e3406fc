/*
 * Stand-in for the Windows network API (netapi32.dll): the share and DFS calls that the Web
 * Folders add-in makes, over the server state in the console's data folder (HOMESERVER_DATA).
 * The server's shares are those of shares.txt (Name|Description|Path|BuiltInType|MediaConnect)
 * plus those that NetShareAdd records in netshares.txt (Name|Remark|Path); DFS roots and links are
 * kept in dfs.txt (ROOT|share and LINK|root|link|target share). Strings are UTF-16; buffers handed
 * out are freed by NetApiBufferFree. Codes are those that Windows gives.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define NERR_Success 0
#define ERROR_ACCESS_DENIED 5
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_FILE_EXISTS 80
#define ERROR_INVALID_LEVEL 124
#define ERROR_ALREADY_EXISTS 183
#define ERROR_NOT_FOUND 1168
#define NERR_UnknownDevDir 2116
#define NERR_DuplicateShare 2118
#define NERR_NetNameNotFound 2310

#define MAX_LINES 512
#define LINE 1024

typedef struct { uint16_t *netname; uint32_t type; uint16_t *remark; } SHARE_INFO_1;
typedef struct {
    uint16_t *netname; uint32_t type; uint16_t *remark; uint32_t permissions;
    int32_t max_uses; int32_t current_uses; uint16_t *path; void *passwd; int32_t reserved; void *security_descriptor;
} SHARE_INFO_502;
typedef struct { uint16_t *entry_path; } DFS_INFO_1;

typedef struct { int count; char line[MAX_LINES][LINE]; } Lines;

static void to_utf8(const uint16_t *s, char *out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 4 < size; s++) {
        uint16_t c = *s;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = (char)(0xC0 | c >> 6); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else { out[n++] = (char)(0xE0 | c >> 12); out[n++] = (char)(0x80 | ((c >> 6) & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[n] = 0;
}

/* Writes s as UTF-16 at out, returns the number of code units written, the terminator included. */
static size_t to_utf16(const char *s, uint16_t *out)
{
    size_t n = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p) {
        uint16_t c;
        if (*p < 0x80) c = *p++;
        else if ((*p & 0xE0) == 0xC0 && p[1]) { c = (uint16_t)((*p & 0x1F) << 6 | (p[1] & 0x3F)); p += 2; }
        else if (p[1] && p[2]) { c = (uint16_t)((*p & 0x0F) << 12 | (p[1] & 0x3F) << 6 | (p[2] & 0x3F)); p += 3; }
        else break;
        if (out) out[n] = c;
        n++;
    }
    if (out) out[n] = 0;
    return n + 1;
}

static void data_file(const char *name, char *path)
{
    const char *folder = getenv("HOMESERVER_DATA");
    snprintf(path, LINE, "%s/%s", folder && *folder ? folder : ".", name);
}

static void read_lines(const char *name, Lines *lines)
{
    char path[LINE];
    FILE *f;
    data_file(name, path);
    lines->count = 0;
    if (!(f = fopen(path, "r"))) return;
    while (lines->count < MAX_LINES && fgets(lines->line[lines->count], LINE, f)) {
        lines->line[lines->count][strcspn(lines->line[lines->count], "\r\n")] = 0;
        if (lines->line[lines->count][0]) lines->count++;
    }
    fclose(f);
}

static void write_lines(const char *name, Lines *lines)
{
    char path[LINE];
    FILE *f;
    int i;
    data_file(name, path);
    if (!(f = fopen(path, "w"))) return;
    for (i = 0; i < lines->count; i++) fprintf(f, "%s\n", lines->line[i]);
    fclose(f);
}

static void remove_line(Lines *lines, int index)
{
    memmove(lines->line[index], lines->line[index + 1], (size_t)(lines->count - index - 1) * LINE);
    lines->count--;
}

/* Field number field (from 0) of a |-separated line, copied into out. */
static void field(const char *line, int number, char *out)
{
    const char *end;
    while (number-- > 0 && line) line = (line = strchr(line, '|')) ? line + 1 : NULL;
    if (!line) { out[0] = 0; return; }
    end = strchr(line, '|');
    if (!end) end = line + strlen(line);
    memcpy(out, line, (size_t)(end - line));
    out[end - line] = 0;
}

/* Index of the line whose field number equals value (any case), or -1. */
static int find(Lines *lines, int number, const char *value, const char *kind)
{
    char text[LINE];
    int i;
    for (i = 0; i < lines->count; i++) {
        if (kind) { field(lines->line[i], 0, text); if (strcmp(text, kind)) continue; }
        field(lines->line[i], number, text);
        if (!strcasecmp(text, value)) return i;
    }
    return -1;
}

/* Whether line is a link of root; its name goes to link. */
static int link_of(const char *line, const char *root, char *link)
{
    char text[LINE];
    field(line, 0, text);
    if (strcmp(text, "LINK")) return 0;
    field(line, 1, text);
    if (strcasecmp(text, root)) return 0;
    field(line, 2, link);
    return 1;
}

/* Splits \\server\root\link into its root and link (link empty for the root itself). */
static void split_entry(const uint16_t *entry_path, char *root, char *link)
{
    char path[LINE], *p = path, *slash;
    to_utf8(entry_path, path, LINE);
    while (*p == '\\') p++;
    p = (slash = strchr(p, '\\')) ? slash + 1 : p + strlen(p);
    slash = strchr(p, '\\');
    if (slash) { *slash = 0; strcpy(link, slash + 1); } else link[0] = 0;
    strcpy(root, p);
}

static int share_exists(const char *name)
{
    Lines *lines = malloc(sizeof(Lines));
    int found;
    read_lines("shares.txt", lines);
    found = find(lines, 0, name, NULL) >= 0;
    read_lines("netshares.txt", lines);
    found = found || find(lines, 0, name, NULL) >= 0;
    free(lines);
    return found;
}

int NetApiBufferFree(void *buffer)
{
    free(buffer);
    return NERR_Success;
}

int NetShareEnum(const uint16_t *server, int level, void **buffer, uint32_t pref_max_len, int *entries_read, int *total_entries, int *resume_handle)
{
    Lines *server_shares, *added;
    size_t units = 0;
    int i, count;
    char text[LINE];
    SHARE_INFO_1 *info;
    uint16_t *strings;
    if (level != 1) return ERROR_INVALID_LEVEL;
    server_shares = malloc(sizeof(Lines));
    added = malloc(sizeof(Lines));
    read_lines("shares.txt", server_shares);
    read_lines("netshares.txt", added);
    count = server_shares->count + added->count;
    for (i = 0; i < count; i++) {
        const char *line = i < server_shares->count ? server_shares->line[i] : added->line[i - server_shares->count];
        field(line, 0, text); units += to_utf16(text, NULL);
        field(line, 1, text); units += to_utf16(text, NULL);
    }
    info = malloc(count * sizeof(SHARE_INFO_1) + units * sizeof(uint16_t) + 1);
    if (!info) { free(server_shares); free(added); return ERROR_NOT_ENOUGH_MEMORY; }
    strings = (uint16_t *)(info + count);
    for (i = 0; i < count; i++) {
        const char *line = i < server_shares->count ? server_shares->line[i] : added->line[i - server_shares->count];
        info[i].type = 0; /* STYPE_DISKTREE */
        field(line, 0, text); info[i].netname = strings; strings += to_utf16(text, strings);
        field(line, 1, text); info[i].remark = strings; strings += to_utf16(text, strings);
    }
    *buffer = info;
    *entries_read = *total_entries = count;
    *resume_handle = 0;
    free(server_shares);
    free(added);
    return NERR_Success;
}

int NetShareAdd(const uint16_t *server, int level, void *buffer, uint32_t *parm_err)
{
    SHARE_INFO_502 *info = buffer;
    char name[LINE], remark[LINE], path[LINE];
    struct stat st;
    Lines *added;
    if (level != 502) return ERROR_INVALID_LEVEL;
    to_utf8(info->netname, name, LINE);
    to_utf8(info->remark, remark, LINE);
    to_utf8(info->path, path, LINE);
    if (share_exists(name)) return NERR_DuplicateShare;
    if (stat(path, &st) != 0 || !S_ISDIR(st.st_mode)) return NERR_UnknownDevDir;
    added = malloc(sizeof(Lines));
    read_lines("netshares.txt", added);
    snprintf(added->line[added->count++], LINE, "%s|%s|%s", name, remark, path);
    write_lines("netshares.txt", added);
    free(added);
    return NERR_Success;
}

int NetShareDel(const uint16_t *server, const uint16_t *share_name, int reserved)
{
    char name[LINE];
    Lines *added = malloc(sizeof(Lines));
    int index, result = NERR_Success;
    to_utf8(share_name, name, LINE);
    read_lines("netshares.txt", added);
    index = find(added, 0, name, NULL);
    if (index >= 0) {
        remove_line(added, index);
        write_lines("netshares.txt", added);
    } else {
        /* the console's own shares are not the network API's to delete */
        result = share_exists(name) ? ERROR_ACCESS_DENIED : NERR_NetNameNotFound;
    }
    free(added);
    return result;
}

int NetDfsEnum(const uint16_t *dfs_name, int level, uint32_t pref_max_len, void **buffer, int *entries_read, int *resume_handle)
{
    char prefix[LINE], root[LINE], link[LINE], text[LINE], entry[2 * LINE + 2];
    Lines *dfs;
    int i, count = 1;
    size_t units;
    DFS_INFO_1 *info;
    uint16_t *strings;
    if (level != 1) return ERROR_INVALID_LEVEL;
    dfs = malloc(sizeof(Lines));
    read_lines("dfs.txt", dfs);
    split_entry(dfs_name, root, link);
    if (find(dfs, 1, root, "ROOT") < 0) { free(dfs); return ERROR_NOT_FOUND; }
    to_utf8(dfs_name, prefix, LINE);
    units = to_utf16(prefix, NULL);
    for (i = 0; i < dfs->count; i++) {
        if (!link_of(dfs->line[i], root, text)) continue;
        snprintf(entry, sizeof entry, "%s\\%s", prefix, text);
        units += to_utf16(entry, NULL);
        count++;
    }
    info = malloc(count * sizeof(DFS_INFO_1) + units * sizeof(uint16_t));
    if (!info) { free(dfs); return ERROR_NOT_ENOUGH_MEMORY; }
    strings = (uint16_t *)(info + count);
    info[0].entry_path = strings;
    strings += to_utf16(prefix, strings);
    count = 1;
    for (i = 0; i < dfs->count; i++) {
        if (!link_of(dfs->line[i], root, text)) continue;
        snprintf(entry, sizeof entry, "%s\\%s", prefix, text);
        info[count++].entry_path = strings;
        strings += to_utf16(entry, strings);
    }
    *buffer = info;
    *entries_read = count;
    free(dfs);
    return NERR_Success;
}

int NetDfsAdd(const uint16_t *entry_path, const uint16_t *server_name, const uint16_t *share_name, const uint16_t *comment, int flags)
{
    char root[LINE], link[LINE], share[LINE], text[LINE];
    Lines *dfs = malloc(sizeof(Lines));
    int i, result = NERR_Success;
    read_lines("dfs.txt", dfs);
    split_entry(entry_path, root, link);
    to_utf8(share_name, share, LINE);
    if (find(dfs, 1, root, "ROOT") < 0 || !link[0]) result = ERROR_NOT_FOUND;
    for (i = 0; result == NERR_Success && i < dfs->count; i++) {
        if (link_of(dfs->line[i], root, text) && !strcasecmp(text, link)) result = ERROR_FILE_EXISTS;
    }
    if (result == NERR_Success) {
        snprintf(dfs->line[dfs->count++], LINE, "LINK|%s|%s|%s", root, link, share);
        write_lines("dfs.txt", dfs);
    }
    free(dfs);
    return result;
}

int NetDfsRemove(const uint16_t *entry_path, const uint16_t *server_name, const uint16_t *share_name)
{
    char root[LINE], link[LINE], text[LINE];
    Lines *dfs = malloc(sizeof(Lines));
    int i, result = ERROR_NOT_FOUND;
    read_lines("dfs.txt", dfs);
    split_entry(entry_path, root, link);
    for (i = 0; i < dfs->count; i++) {
        if (!link_of(dfs->line[i], root, text) || strcasecmp(text, link)) continue;
        remove_line(dfs, i);
        write_lines("dfs.txt", dfs);
        result = NERR_Success;
        break;
    }
    free(dfs);
    return result;
}

int NetDfsAddStdRoot(const uint16_t *server_name, const uint16_t *root_share, const uint16_t *comment, int flags)
{
    char root[LINE];
    Lines *dfs;
    int result = NERR_Success;
    to_utf8(root_share, root, LINE);
    if (!share_exists(root)) return NERR_NetNameNotFound;
    dfs = malloc(sizeof(Lines));
    read_lines("dfs.txt", dfs);
    if (find(dfs, 1, root, "ROOT") >= 0) {
        result = ERROR_ALREADY_EXISTS;
    } else {
        snprintf(dfs->line[dfs->count++], LINE, "ROOT|%s", root);
        write_lines("dfs.txt", dfs);
    }
    free(dfs);
    return result;
}

int NetDfsRemoveStdRoot(const uint16_t *server_name, const uint16_t *root_share, int flags)
{
    char root[LINE], kind[LINE], text[LINE];
    Lines *dfs = malloc(sizeof(Lines));
    int i, result = ERROR_NOT_FOUND;
    to_utf8(root_share, root, LINE);
    read_lines("dfs.txt", dfs);
    for (i = dfs->count - 1; i >= 0; i--) {
        field(dfs->line[i], 0, kind);
        field(dfs->line[i], 1, text);
        if (strcasecmp(text, root)) continue;
        if (!strcmp(kind, "ROOT")) result = NERR_Success;
        remove_line(dfs, i);
    }
    if (result == NERR_Success) write_lines("dfs.txt", dfs);
    free(dfs);
    return result;
}
