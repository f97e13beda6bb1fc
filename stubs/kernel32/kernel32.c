/*
 * Stand-in for the two INI-file calls of the Windows kernel32 library that the program makes
 * through IniFile.cs (GetPrivateProfileString, WritePrivateProfileString), for Mono on Linux:
 * ANSI strings, "[section]" headers and "key=value" lines, names compared without case.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(n + 1);
    n = (long)fread(text, 1, n, f);
    text[n] = 0;
    fclose(f);
    return text;
}

/* Copies one line without its end, trimmed, into out; returns the start of the next line. */
static const char *next_line(const char *p, char *out, size_t size)
{
    const char *end = p + strcspn(p, "\r\n");
    while (p < end && (*p == ' ' || *p == '\t')) p++;
    size_t n = end - p;
    while (n > 0 && (p[n - 1] == ' ' || p[n - 1] == '\t')) n--;
    if (n >= size) n = size - 1;
    memcpy(out, p, n);
    out[n] = 0;
    if (*end == '\r') end++;
    if (*end == '\n') end++;
    return end;
}

static int is_section(const char *line, const char *section)
{
    size_t n = strlen(line);
    return line[0] == '[' && n >= 2 && line[n - 1] == ']' && strlen(section) == n - 2
        && strncasecmp(line + 1, section, n - 2) == 0;
}

/* Returns the value part when line is "key=value" for this key, else NULL. */
static const char *key_value(const char *line, const char *key)
{
    const char *eq = strchr(line, '=');
    if (!eq || line[0] == '[' || line[0] == ';') return NULL;
    size_t n = eq - line;
    while (n > 0 && (line[n - 1] == ' ' || line[n - 1] == '\t')) n--;
    if (n != strlen(key) || strncasecmp(line, key, n) != 0) return NULL;
    eq++;
    while (*eq == ' ' || *eq == '\t') eq++;
    return eq;
}

static int copy_out(const char *value, char *buffer, int size)
{
    if (size <= 0) return 0;
    int n = (int)strlen(value);
    if (n > size - 1) n = size - 1;
    memcpy(buffer, value, n);
    buffer[n] = 0;
    return n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *path)
{
    char line[4096];
    char *text = read_file(path);
    int in_section = 0, n = -1;
    for (const char *p = text; p && *p && n < 0; ) {
        p = next_line(p, line, sizeof line);
        if (line[0] == '[') in_section = is_section(line, section);
        else if (in_section) {
            const char *value = key_value(line, key);
            if (value) n = copy_out(value, buffer, size);
        }
    }
    free(text);
    return n >= 0 ? n : copy_out(def ? def : "", buffer, size);
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char line[4096];
    char *text = read_file(path);
    FILE *f = fopen(path, "wb");
    if (!f) { free(text); return 0; }
    int in_section = 0, found_section = 0, written = 0;
    for (const char *p = text; p && *p; ) {
        const char *start = p;
        p = next_line(p, line, sizeof line);
        if (line[0] == '[') {
            /* The key goes at the end of its section when it was not there yet. */
            if (in_section && !written) { fprintf(f, "%s=%s\r\n", key, value); written = 1; }
            in_section = is_section(line, section);
            found_section |= in_section;
        }
        else if (in_section && !written && key_value(line, key)) {
            fprintf(f, "%s=%s\r\n", key, value);
            written = 1;
            continue;
        }
        fwrite(start, 1, p - start, f);
    }
    if (!found_section) fprintf(f, "[%s]\r\n", section);
    if (!written) fprintf(f, "%s=%s\r\n", key, value);
    fclose(f);
    free(text);
    return 1;
}
