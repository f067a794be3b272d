/* 대역(stand-in): Windows의 kernel32.dll GetPrivateProfileString과 winmm.dll PlaySound.
   mono가 zalsadex.exe.config의 dllmap으로 이 라이브러리를 부른다. 경로의 '\'는 '/'로 바꾼다. */
#include <stdio.h>
#include <string.h>
#include <unistd.h>

static void unix_path(char *path) {
    for (; *path; ++path) {
        if (*path == '\\') *path = '/';
    }
}

static char *trim(char *s) {
    char *end;
    while (*s == ' ' || *s == '\t') ++s;
    end = s + strlen(s);
    while (end > s && strchr(" \t\r\n", end[-1])) *--end = '\0';
    return s;
}

/* INI 파일에서 [section]의 key 값을 읽는다. 없으면 def를 돌려준다. */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *filepath) {
    char path[4096], line[1024], current[256] = "";
    const char *value = def ? def : "";
    FILE *file;

    snprintf(path, sizeof path, "%s", filepath);
    unix_path(path);
    file = fopen(path, "r");
    while (file && fgets(line, sizeof line, file)) {
        char *text = trim(line), *eq;
        if (text[0] == '[' && strchr(text, ']')) {
            *strchr(text, ']') = '\0';
            snprintf(current, sizeof current, "%s", text + 1);
        } else if ((eq = strchr(text, '=')) != NULL) {
            *eq = '\0';
            if (strcmp(current, section) == 0 && strcmp(trim(text), key) == 0) {
                value = trim(eq + 1);
                break;
            }
        }
    }
    snprintf(ret, size, "%s", value);
    if (file) fclose(file);
    return (int)strlen(ret);
}

/* 소리 장치가 없으므로 wav 파일이 있는지만 확인한다. szSound는 UTF-16 문자열이다. */
int PlaySound(const unsigned short *sound, void *module, int flags) {
    char path[4096];
    size_t i = 0;

    (void)module;
    (void)flags;
    for (; sound && sound[i] && i < sizeof path - 1; ++i) {
        path[i] = sound[i] < 128 ? (char)sound[i] : '?';
    }
    path[i] = '\0';
    unix_path(path);
    return access(path, R_OK) == 0;
}
