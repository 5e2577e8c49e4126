/* Stands in for wininet.dll (the Windows Internet API) as libwininet.so: only the call the
 * launcher's Win32 class declares. Connected means the machine has a default route. */
#include <stdint.h>
#include <stdio.h>

#define INTERNET_CONNECTION_LAN 0x02
#define INTERNET_CONNECTION_OFFLINE 0x20

int32_t InternetGetConnectedState(int32_t *flags, int32_t reserved)
{
    char line[512], dev[64];
    unsigned long dest, gateway, rtflags, mask;
    int up = 0;
    FILE *f = fopen("/proc/net/route", "r"); /* Iface Destination Gateway Flags RefCnt Use Metric Mask ... */
    (void)reserved;
    while (f && !up && fgets(line, sizeof line, f))
        up = sscanf(line, "%63s %lx %lx %lx %*s %*s %*s %lx", dev, &dest, &gateway, &rtflags, &mask) == 5
             && dest == 0 && mask == 0 && (rtflags & 1); /* 0.0.0.0/0, RTF_UP */
    if (f) fclose(f);
    if (flags) *flags = up ? INTERNET_CONNECTION_LAN : INTERNET_CONNECTION_OFFLINE;
    return up;
}
