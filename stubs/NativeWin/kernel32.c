/*
 * Stand-in for the Windows kernel32 calls the code makes (Selretec.ColorCore CalcColorDllDir.SetDllDirectory,
 * pServer CalMANPipeApp.GetConsoleWindow). Built into bin/libkernel32.so, the file Mono resolves for
 * [DllImport("kernel32")]. There is no DLL search path or console window under Mono: the path is
 * kept and reported as set, and the console window handle is null, as for a process without one.
 */
#include <string.h>

static char dll_directory[4096];

int SetDllDirectory(const char *path)
{
    strncpy(dll_directory, path ? path : "", sizeof dll_directory - 1);
    return 1;
}

void *GetConsoleWindow(void)
{
    return 0;
}
