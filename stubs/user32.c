/*
 * Stand-in for the Windows desktop (user32.dll) under Mono: built into libuser32.so beside
 * NorteNor.exe. It keeps the desktop wallpaper path across runs in ~/.user32_wallpaper (starting
 * from a default path, as a Windows desktop always has one) and the desktop colour in memory.
 * Only the functions the program calls are here.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define SPI_SETDESKWALLPAPER 0x0014
#define SPI_GETDESKWALLPAPER 0x0073
#define COLOR_DESKTOP 1

static int desktop_color = 0;

static void wallpaper_file(char *path, size_t size)
{
    const char *home = getenv("HOME");
    snprintf(path, size, "%s/.user32_wallpaper", home ? home : ".");
}

int SystemParametersInfo(unsigned int action, unsigned int param, void *value, unsigned int winIni)
{
    char path[4096];
    FILE *file;

    wallpaper_file(path, sizeof(path));
    if (action == SPI_SETDESKWALLPAPER && value != NULL)
    {
        file = fopen(path, "w");
        if (file == NULL)
            return 0;
        fputs((const char *)value, file);
        fclose(file);
        return 1;
    }
    if (action == SPI_GETDESKWALLPAPER && value != NULL && param > 0)
    {
        char *out = (char *)value;
        file = fopen(path, "r");
        if (file == NULL)
        {
            const char *home = getenv("HOME");
            snprintf(out, param, "%s/Wallpaper/default.bmp", home ? home : ".");
            return 1;
        }
        if (fgets(out, (int)param, file) == NULL)
            out[0] = '\0';
        fclose(file);
        return 1;
    }
    return 0;
}

int SetSysColors(int count, const int *elements, const int *colors)
{
    int i;
    for (i = 0; i < count; i++)
    {
        if (elements[i] == COLOR_DESKTOP)
            desktop_color = colors[i];
    }
    return 1;
}

void *GetSystemMenu(void *window, int revert)
{
    return window;
}

int EnableMenuItem(void *menu, unsigned int item, unsigned int enable)
{
    return 0;
}
