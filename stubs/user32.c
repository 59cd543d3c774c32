/* Stand-in for Windows' user32.dll, which these machines lack: Mono loads it as libuser32.so for
 * Form1's DllImport. It exports only the call the program makes, prints what it was asked to do
 * and reports success, as Windows does once the desktop takes the wallpaper. */
#include <stdio.h>

#define SPI_SETDESKWALLPAPER 20

int SystemParametersInfo(unsigned int action, unsigned int param, const char *path, unsigned int winIni)
{
    if (action == SPI_SETDESKWALLPAPER)
        printf("wallpaper: %s\n", path);
    fflush(stdout);
    return 1;
}
