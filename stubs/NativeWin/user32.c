/*
 * Stand-in for the Windows user32 call ShowWindow (pServer CalMANPipeApp). Built into
 * bin/libuser32.so. There are no windows under Mono: it reports that the window was not visible.
 */
int ShowWindow(void *window, int command)
{
    return 0;
}
