/* 替身：代替 wininet.dll 和 Kernel32.dll（Linux 上没有），只有程序调用的两个函数。
 * 由 App.config 的 dllmap 映射。SetLocalTime 从不改动本机时钟。 */
#include <ifaddrs.h>
#include <net/if.h>
#include <stdio.h>

#define INTERNET_CONNECTION_LAN 0x02

typedef struct {
    unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

/* 有除回环以外已启用的网络接口即为已连接 */
int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *p;
    int up = 0;
    (void)reserved;
    if (getifaddrs(&list) == 0) {
        for (p = list; p != NULL; p = p->ifa_next)
            if ((p->ifa_flags & IFF_UP) && !(p->ifa_flags & IFF_LOOPBACK))
                up = 1;
        freeifaddrs(list);
    }
    *flags = up ? INTERNET_CONNECTION_LAN : 0;
    return up;
}

/* 只把收到的时间打印到 stderr */
int SetLocalTime(const SYSTEMTIME *t)
{
    fprintf(stderr, "SetLocalTime %04u-%02u-%02u %02u:%02u:%02u\n",
            t->wYear, t->wMonth, t->wDay, t->wHour, t->wMinute, t->wSecond);
    return 1;
}
