/*
 * Stand-in for a real serial device's modem lines, loaded with LD_PRELOAD.
 * Mono's SerialPort.Open() sets RTS through ioctl TIOCMGET/TIOCMSET, which a pseudo-terminal refuses
 * with ENOTTY. Where the real call fails so, the modem-line requests (TIOCMGET, TIOCMSET, TIOCMBIS,
 * TIOCMBIC) succeed, TIOCMGET reporting every line low; every other call is passed on unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *argument;
    int result;

    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, argument);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)argument = 0;
        return 0;
    }
    return result;
}
