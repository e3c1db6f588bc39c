/*
 * Stand-in for the two profile (INI file) functions of Windows' kernel32 that
 * Selrevik.Library.IniFile calls, which Linux lacks. The build makes it
 * bin/libkernel32.so, where Mono finds it for "kernel32" and "Kernel32.dll".
 * Only what IniFile uses: write a key, delete a key (null value), read a key
 * with a default, and list a section's keys (null key). The file keeps
 * "[Section]" and "key=value" lines; names match without regard to case.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAX_LINES 4096
#define MAX_LINE 4096

typedef struct {
    char *lines[MAX_LINES];
    int count;
} ini_t;

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

static void load(ini_t *ini, const char *path)
{
    char buf[MAX_LINE];
    FILE *f = fopen(path, "r");
    ini->count = 0;
    if (!f) return;
    while (ini->count < MAX_LINES && fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = '\0';
        ini->lines[ini->count++] = strdup(buf);
    }
    fclose(f);
}

static int save_and_free(ini_t *ini, const char *path)
{
    int i;
    FILE *f = fopen(path, "w");
    for (i = 0; i < ini->count; i++) {
        if (f && ini->lines[i]) fprintf(f, "%s\r\n", ini->lines[i]);
        free(ini->lines[i]);
    }
    return f ? fclose(f) == 0 : 0;
}

static void free_lines(ini_t *ini)
{
    int i;
    for (i = 0; i < ini->count; i++) free(ini->lines[i]);
}

/* Index of the "[section]" line, or -1. */
static int find_section(ini_t *ini, const char *section)
{
    char buf[MAX_LINE];
    int i;
    for (i = 0; i < ini->count; i++) {
        char *s, *close;
        strcpy(buf, ini->lines[i]);
        s = trim(buf);
        close = strchr(s, ']');
        if (*s == '[' && close) {
            *close = '\0';
            if (strcasecmp(trim(s + 1), section) == 0) return i;
        }
    }
    return -1;
}

/* Copies the key name of a "key=value" line into name and returns the value, or NULL. */
static char *split_key(const char *line, char *buf, char **name)
{
    char *eq;
    strcpy(buf, line);
    eq = strchr(buf, '=');
    if (*trim(buf) == '[' || !eq) return NULL;
    *eq = '\0';
    *name = trim(buf);
    return trim(eq + 1);
}

/* The lines after a section header run to the next header or the end. */
static int section_end(ini_t *ini, int start)
{
    char buf[MAX_LINE];
    int i;
    for (i = start + 1; i < ini->count; i++) {
        strcpy(buf, ini->lines[i]);
        if (*trim(buf) == '[') break;
    }
    return i;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    ini_t ini;
    char buf[MAX_LINE], *name, *line;
    int start, end, i;
    if (!section || !key || !path) return 0;
    load(&ini, path);
    start = find_section(&ini, section);
    if (start < 0) {
        if (!value) { free_lines(&ini); return 1; }
        if (ini.count + 2 > MAX_LINES) { free_lines(&ini); return 0; }
        snprintf(buf, sizeof buf, "[%s]", section);
        ini.lines[ini.count++] = strdup(buf);
        start = ini.count - 1;
    }
    end = section_end(&ini, start);
    line = NULL;
    if (value) {
        snprintf(buf, sizeof buf, "%s=%s", key, value);
        line = strdup(buf);
    }
    for (i = start + 1; i < end; i++) {
        if (split_key(ini.lines[i], buf, &name) && strcasecmp(name, key) == 0) {
            free(ini.lines[i]);
            ini.lines[i] = line; /* NULL drops the line when saving */
            return save_and_free(&ini, path);
        }
    }
    if (line) {
        if (ini.count + 1 > MAX_LINES) { free(line); free_lines(&ini); return 0; }
        memmove(&ini.lines[end + 1], &ini.lines[end], (ini.count - end) * sizeof(char *));
        ini.lines[end] = line;
        ini.count++;
    }
    return save_and_free(&ini, path);
}

/*
 * With a key: copies its value, or the default when it is missing, truncated to
 * size - 1 characters, and returns the length copied. With a null key: copies
 * the section's key names, each ending in '\0', with one more '\0' after the
 * last, and returns the count without that last '\0'.
 */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *out, int size, const char *path)
{
    ini_t ini;
    char buf[MAX_LINE], *name, *value;
    const char *found = NULL;
    int start, end, i, used = 0;
    if (!out || size <= 0) return 0;
    load(&ini, path ? path : "");
    start = section ? find_section(&ini, section) : -1;
    end = start < 0 ? start : section_end(&ini, start);
    if (!key) {
        for (i = start + 1; start >= 0 && i < end; i++) {
            int len;
            if (!split_key(ini.lines[i], buf, &name)) continue;
            len = (int)strlen(name);
            if (used + len + 2 > size) break;
            memcpy(out + used, name, len + 1);
            used += len + 1;
        }
        out[used] = '\0';
        if (size > 1 && used == 0) out[1] = '\0';
        free_lines(&ini);
        return used;
    }
    for (i = start + 1; start >= 0 && i < end; i++) {
        value = split_key(ini.lines[i], buf, &name);
        if (value && strcasecmp(name, key) == 0) { found = value; break; }
    }
    if (!found) found = def ? def : "";
    used = (int)strlen(found);
    if (used > size - 1) used = size - 1;
    memcpy(out, found, used);
    out[used] = '\0';
    free_lines(&ini);
    return used;
}
