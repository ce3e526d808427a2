/*
 * Stand-in for the Windows spooler winspool.drv, for running the program under Mono.
 * EnumPrinters lists the printers of the text file named by the environment variable RFID_SPOOLER_PRINTERS,
 * one printer a line: name<TAB>port (lines without a tab are skipped); no variable or no file: no printers.
 * OpenPrinter always fails (no driver, so no DEVMODE); ClosePrinter and DocumentProperties fail too.
 * Strings are UTF-8 (Mono marshals the CharSet.Auto declarations of PrinterClass as UTF-8); Attributes are 0.
 * Mono looks up the plain names (EnumPrinters, not EnumPrintersA/W).
 * Build: gcc -shared -fPIC -o DIR/libwinspool.drv.so stubs/winspool.c   (beside the exe or on LD_LIBRARY_PATH)
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int BOOL;
typedef uint32_t DWORD;

typedef struct {
    char *pServerName;
    char *pPrinterName;
    char *pShareName;
    char *pPortName;
    char *pDriverName;
    char *pComment;
    char *pLocation;
    void *pDevMode;
    char *pSepFile;
    char *pPrintProcessor;
    char *pDatatype;
    char *pParameters;
    void *pSecurityDescriptor;
    DWORD Attributes;
    DWORD Priority;
    DWORD DefaultPriority;
    DWORD StartTime;
    DWORD UntilTime;
    DWORD Status;
    DWORD cJobs;
    DWORD AveragePPM;
} PRINTER_INFO_2;

typedef struct {
    char *name;
    char *port;
} printer;

/* reads the printer list; returns the count, *list is malloc'ed (free with free_printers) */
static size_t read_printers(printer **list)
{
    const char *path = getenv("RFID_SPOOLER_PRINTERS");
    size_t n = 0, cap = 0;
    char *line = NULL;
    size_t len = 0;
    FILE *f;

    *list = NULL;
    if (path == NULL || *path == '\0' || (f = fopen(path, "r")) == NULL)
        return 0;
    while (getline(&line, &len, f) != -1) {
        char *tab;
        line[strcspn(line, "\r\n")] = '\0';
        tab = strchr(line, '\t');
        if (tab == NULL)
            continue;
        *tab = '\0';
        if (n == cap) {
            printer *bigger = realloc(*list, (cap = cap ? cap * 2 : 8) * sizeof(printer));
            if (bigger == NULL)
                break;
            *list = bigger;
        }
        (*list)[n].name = strdup(line);
        (*list)[n].port = strdup(tab + 1);
        n++;
    }
    free(line);
    fclose(f);
    return n;
}

static void free_printers(printer *list, size_t n)
{
    size_t i;
    for (i = 0; i < n; i++) {
        free(list[i].name);
        free(list[i].port);
    }
    free(list);
}

/* two calls: with a too small buffer (cbBuf 0) it sets *pcbNeeded and fails; then it fills the buffer with
 * the PRINTER_INFO_2 array followed by the strings and succeeds */
BOOL EnumPrinters(DWORD Flags, char *Name, DWORD Level, unsigned char *pPrinterEnum, DWORD cbBuf,
                  DWORD *pcbNeeded, DWORD *pcReturned)
{
    printer *list;
    size_t n, i, needed;
    char *strings;

    (void)Flags;
    (void)Name;
    if (pcbNeeded == NULL || pcReturned == NULL || Level != 2)
        return 0;
    *pcReturned = 0;
    n = read_printers(&list);
    needed = n * sizeof(PRINTER_INFO_2);
    for (i = 0; i < n; i++)
        needed += strlen(list[i].name) + 1 + strlen(list[i].port) + 1;
    *pcbNeeded = (DWORD)needed;
    if (cbBuf < needed || (needed > 0 && pPrinterEnum == NULL)) {
        free_printers(list, n);
        return 0;
    }

    memset(pPrinterEnum, 0, n * sizeof(PRINTER_INFO_2));
    strings = (char *)pPrinterEnum + n * sizeof(PRINTER_INFO_2);
    for (i = 0; i < n; i++) {
        PRINTER_INFO_2 *info = (PRINTER_INFO_2 *)pPrinterEnum + i;
        info->pPrinterName = strcpy(strings, list[i].name);
        strings += strlen(list[i].name) + 1;
        info->pPortName = strcpy(strings, list[i].port);
        strings += strlen(list[i].port) + 1;
    }
    *pcReturned = (DWORD)n;
    free_printers(list, n);
    return 1;
}

BOOL OpenPrinter(char *pPrinterName, void **phPrinter, void *pDefault)
{
    (void)pPrinterName;
    (void)pDefault;
    if (phPrinter != NULL)
        *phPrinter = NULL;
    return 0;
}

BOOL ClosePrinter(void *hPrinter)
{
    (void)hPrinter;
    return 0;
}

int DocumentProperties(void *hWnd, void *hPrinter, char *pDeviceName, void *pDevModeOutput,
                       void *pDevModeInput, DWORD fMode)
{
    (void)hWnd;
    (void)hPrinter;
    (void)pDeviceName;
    (void)pDevModeOutput;
    (void)pDevModeInput;
    (void)fMode;
    return -1;
}
