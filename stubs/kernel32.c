/*
 * Stand-in for the two profile functions of Windows' kernel32 that IniApi declares, built into
 * libkernel32.so, which Mono loads for DllImport("kernel32"). Strings arrive as UTF-8.
 * The file holds [section] lines with key=value lines under them; section and key names match
 * without regard to case; a backslash in the path separates folders, as on Windows.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Copies path with each backslash turned into a slash. */
static void unix_path(const char *path, char *out, size_t size)
{
    size_t i;
    for (i = 0; path[i] && i + 1 < size; i++)
        out[i] = path[i] == '\\' ? '/' : path[i];
    out[i] = '\0';
}

/* The whole file as a string, or NULL where it can't be read. */
static char *read_file(const char *path)
{
    FILE *file = fopen(path, "rb");
    char *text;
    long length;

    if (!file)
        return NULL;
    fseek(file, 0, SEEK_END);
    length = ftell(file);
    rewind(file);
    text = malloc(length + 1);
    length = (long)fread(text, 1, length, file);
    text[length] = '\0';
    fclose(file);
    return text;
}

static void trim(const char **start, const char **end)
{
    while (*start < *end && isspace((unsigned char)**start))
        (*start)++;
    while (*end > *start && isspace((unsigned char)(*end)[-1]))
        (*end)--;
}

static int same_name(const char *start, const char *end, const char *name)
{
    size_t length = strlen(name);
    return (size_t)(end - start) == length && strncasecmp(start, name, length) == 0;
}

/*
 * Looks for key under [section]. Where it stands, *value and *value_end mark its value and 1 is
 * returned. Otherwise *at is where a new key=value line goes: after the section's last line, or
 * NULL where the section is missing.
 */
static int find_key(const char *text, const char *section, const char *key,
                    const char **at, const char **value, const char **value_end)
{
    const char *line = text;
    int inside = 0;

    *at = NULL;
    while (*line) {
        const char *newline = strchr(line, '\n');
        const char *next = newline ? newline + 1 : line + strlen(line);
        const char *start = line, *end = newline ? newline : next;

        trim(&start, &end);
        if (start < end && *start == '[' && end[-1] == ']') {
            if (inside)
                return 0;
            start++;
            end--;
            trim(&start, &end);
            inside = same_name(start, end, section);
            if (inside)
                *at = next;
        } else if (inside && start < end) {
            const char *equals = memchr(start, '=', end - start);
            const char *key_end = equals;
            if (equals) {
                trim(&start, &key_end);
                if (same_name(start, key_end, key)) {
                    *value = equals + 1;
                    *value_end = end;
                    trim(value, value_end);
                    return 1;
                }
            }
            *at = next;
        }
        line = next;
    }
    return 0;
}

int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *filePath)
{
    char path[4096];
    char *text;
    const char *at, *value, *value_end;
    FILE *file;
    int found;

    unix_path(filePath, path, sizeof path);
    text = read_file(path);
    if (!text)
        text = calloc(1, 1);
    found = find_key(text, section, key, &at, &value, &value_end);
    file = fopen(path, "wb");
    if (!file) {
        free(text);
        return 0;
    }
    if (found) {
        fwrite(text, 1, value - text, file);
        fputs(val, file);
        fputs(value_end, file);
    } else {
        const char *insert = at ? at : text + strlen(text);
        fwrite(text, 1, insert - text, file);
        if (insert > text && insert[-1] != '\n')
            fputs("\n", file);
        if (!at)
            fprintf(file, "[%s]\n", section);
        fprintf(file, "%s=%s\n", key, val);
        fputs(insert, file);
    }
    free(text);
    return fclose(file) == 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *retVal, int size, const char *filePath)
{
    char path[4096];
    char *text;
    const char *at, *value = def ? def : "", *value_end = value + strlen(value);
    size_t length;

    if (size <= 0)
        return 0;
    unix_path(filePath, path, sizeof path);
    text = read_file(path);
    if (text)
        find_key(text, section, key, &at, &value, &value_end);
    length = value_end - value;
    if (length > (size_t)size - 1) {
        length = size - 1;
        /* Cut at the start of a UTF-8 character, not inside one. */
        while (length > 0 && (value[length] & 0xC0) == 0x80)
            length--;
    }
    memcpy(retVal, value, length);
    retVal[length] = '\0';
    free(text);
    return (int)length;
}
