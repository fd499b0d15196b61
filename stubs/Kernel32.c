/* Stand-in for the Beep function of Windows' Kernel32: prints "Kernel32: Beep <frequence> <duration>"
 * instead of sounding the speaker. Not Windows' library; it only lets the wrapper's fallback run. */
#include <stdio.h>

int Beep(int frequence, int duration)
{
    printf("Kernel32: Beep %d %d\n", frequence, duration);
    fflush(stdout);
    return 1;
}
