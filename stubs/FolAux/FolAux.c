/* Stand-in for FolAux.dll, the native Windows print library the program calls through classes/FolAuxDLL.cs
 * (DllImport "FolAux.dll"): its printing entry points that the code calls, impCtChqGraf (graphic payslip),
 * impGPS (GPS of the list, "Imprimir selecionada") and impResVcAf (the bond summary of frmServi).
 * A printer is a device: each call writes what it is handed, one string a line, where the program's other
 * direct printing goes (RPMReport/Reporter): the port named by portaImp in the configura.xml beside this
 * library, LPT1 when the key is absent (a file of that name in the working folder).
 * GetDecript and the library's other entry points are not here.
 * Built as an ELF shared object under the Windows name: gcc -shared -fPIC -o FolAux.dll FolAux.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

static void porta(char *nome, size_t tam)
{
    Dl_info info;
    char arq[4096], xml[65536];
    snprintf(nome, tam, "LPT1");
    if (!dladdr((void *)porta, &info) || info.dli_fname == NULL) return;
    snprintf(arq, sizeof arq, "%s", info.dli_fname);
    char *barra = strrchr(arq, '/');
    size_t pos = barra ? (size_t)(barra + 1 - arq) : 0;
    snprintf(arq + pos, sizeof arq - pos, "configura.xml");
    FILE *f = fopen(arq, "rb");
    if (f == NULL) return;
    size_t n = fread(xml, 1, sizeof xml - 1, f);
    fclose(f);
    xml[n] = 0;
    char *ini = strstr(xml, "<portaImp>"), *fim;
    if (ini == NULL || (fim = strstr(ini, "</portaImp>")) == NULL) return;
    ini += strlen("<portaImp>");
    if (fim > ini && (size_t)(fim - ini) < tam) snprintf(nome, tam, "%.*s", (int)(fim - ini), ini);
}

static void imprime(const char *texto1, const char *texto2)
{
    char nome[1024];
    porta(nome, sizeof nome);
    FILE *f = fopen(nome, "ab");
    if (f == NULL) return;
    if (texto1 != NULL) fprintf(f, "%s\r\n", texto1);
    if (texto2 != NULL) fprintf(f, "%s\r\n", texto2);
    fclose(f);
}

void impCtChqGraf(const char *StrCabec) { imprime(StrCabec, NULL); }

void impGPS(const char *StrCabec, const char *XML) { imprime(StrCabec, XML); }

void impResVcAf(const char *StrCabec) { imprime(StrCabec, NULL); }
