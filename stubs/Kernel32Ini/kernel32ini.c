/* Stand-in for the INI calls of the Windows kernel32.dll (GetPrivateProfileString,
 * WritePrivateProfileString) that parts call through [DllImport("kernel32")], which Mono cannot
 * load off Windows. Built into libkernel32ini.so and mapped by a <dllmap> in the part's
 * .dll.config (Kernel32Ini.targets). Strings arrive as UTF-8 (Mono's Ansi marshalling).
 * Like Windows: '\' in paths is a folder separator, the file name, sections and keys match
 * without regard to case, values are trimmed, a missing file or key gives the default. */
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINEA 4096

static char *recorta(char *s)
{
    char *f;
    while (isspace((unsigned char)*s)) s++;
    f = s + strlen(s);
    while (f > s && isspace((unsigned char)f[-1])) *--f = 0;
    return s;
}

/* Windows path to a Linux one; the last name is looked up without regard to case. */
static void ruta(const char *win, char *sal, size_t n)
{
    char carpeta[LINEA], *barra;
    DIR *d;
    struct dirent *e;
    snprintf(sal, n, "%s", win);
    for (char *p = sal; *p; p++) if (*p == '\\') *p = '/';
    FILE *f = fopen(sal, "r");
    if (f) { fclose(f); return; }
    snprintf(carpeta, sizeof carpeta, "%s", sal);
    barra = strrchr(carpeta, '/');
    if (barra) *barra = 0; else strcpy(carpeta, ".");
    const char *nombre = barra ? barra + 1 : sal;
    if (!(d = opendir(carpeta))) return;
    while ((e = readdir(d)))
        if (strcasecmp(e->d_name, nombre) == 0) {
            snprintf(sal, n, "%s/%s", carpeta, e->d_name);
            break;
        }
    closedir(d);
}

/* Looks for section/key; copies the value into valor and returns 1 when found. */
static int busca(const char *archivo, const char *seccion, const char *clave, char *valor, size_t n)
{
    char linea[LINEA], *l, *igual;
    int dentro = 0;
    FILE *f = fopen(archivo, "r");
    if (!f) return 0;
    while (fgets(linea, sizeof linea, f)) {
        l = recorta(linea);
        if (*l == '[') {
            char *cierre = strchr(l, ']');
            if (cierre) *cierre = 0;
            dentro = strcasecmp(recorta(l + 1), seccion) == 0;
        } else if (dentro && *l != ';' && (igual = strchr(l, '='))) {
            *igual = 0;
            if (strcasecmp(recorta(l), clave) == 0) {
                char *v = recorta(igual + 1);
                size_t lv = strlen(v);
                if (lv >= 2 && (v[0] == '"' || v[0] == '\'') && v[lv - 1] == v[0]) { v[lv - 1] = 0; v++; }
                snprintf(valor, n, "%s", v);
                fclose(f);
                return 1;
            }
        }
    }
    fclose(f);
    return 0;
}

int GetPrivateProfileString(const char *seccion, const char *clave, const char *omision,
                            char *resultado, int tam, const char *archivo)
{
    char camino[LINEA], valor[LINEA];
    if (!resultado || tam <= 0) return 0;
    ruta(archivo ? archivo : "", camino, sizeof camino);
    if (!seccion || !clave || !busca(camino, seccion, clave, valor, sizeof valor)) {
        snprintf(valor, sizeof valor, "%s", omision ? omision : "");
        size_t lv = strlen(valor);
        while (lv > 0 && valor[lv - 1] == ' ') valor[--lv] = 0;
    }
    snprintf(resultado, (size_t)tam, "%s", valor);
    return (int)strlen(resultado);
}

/* Sets clave=valor in the section (a null valor removes the key), adding the section or the
 * file as needed. Returns nonzero on success. */
int WritePrivateProfileString(const char *seccion, const char *clave, const char *valor, const char *archivo)
{
    char camino[LINEA], linea[LINEA], copia[LINEA], *l, *igual;
    int dentro = 0, hecho = 0;
    size_t tam = 0, usado = 0;
    char *salida = NULL;
    FILE *f;
    if (!seccion || !clave || !archivo) return 0;
    ruta(archivo, camino, sizeof camino);

#define AGREGA(...) do { int k = snprintf(NULL, 0, __VA_ARGS__); \
        if (usado + k + 1 > tam) { tam = (usado + k + 1) * 2; salida = realloc(salida, tam); } \
        snprintf(salida + usado, tam - usado, __VA_ARGS__); usado += k; } while (0)

    AGREGA("%s", "");
    if ((f = fopen(camino, "r"))) {
        while (fgets(linea, sizeof linea, f)) {
            snprintf(copia, sizeof copia, "%s", linea);
            l = recorta(copia);
            if (*l == '[') {
                if (dentro && !hecho && valor) { AGREGA("%s=%s\r\n", clave, valor); hecho = 1; }
                char *cierre = strchr(l, ']');
                if (cierre) *cierre = 0;
                dentro = strcasecmp(recorta(l + 1), seccion) == 0;
            } else if (dentro && !hecho && *l != ';' && (igual = strchr(l, '='))) {
                *igual = 0;
                if (strcasecmp(recorta(l), clave) == 0) {
                    if (valor) AGREGA("%s=%s\r\n", clave, valor);
                    hecho = 1;
                    continue;
                }
            }
            AGREGA("%s", linea);
            if (linea[strlen(linea) - 1] != '\n') AGREGA("\r\n");
        }
        fclose(f);
    }
    if (!hecho && valor) {
        if (!dentro) AGREGA("[%s]\r\n", seccion);
        AGREGA("%s=%s\r\n", clave, valor);
    }
    if (!(f = fopen(camino, "w"))) { free(salida); return 0; }
    fputs(salida, f);
    fclose(f);
    free(salida);
    return 1;
}
