/*
 * Stand-in modem-line shim for the stand-in drive's pseudo-terminal (LD_PRELOAD library).
 * Mono's SerialPort sets DTR on open, and a pty refuses the modem-line ioctls with ENOTTY.
 * This library answers TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC on a terminal that refuses them,
 * keeping the line bits per process; every other ioctl goes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int ret = real(fd, req, arg);
    if (ret == 0 || (req != TIOCMGET && req != TIOCMSET && req != TIOCMBIS && req != TIOCMBIC)
        || (errno != ENOTTY && errno != EINVAL) || !isatty(fd) || !arg)
        return ret;
    int *bits = arg;
    if (req == TIOCMGET) *bits = lines;
    else if (req == TIOCMSET) lines = *bits;
    else if (req == TIOCMBIS) lines |= *bits;
    else lines &= ~*bits;
    errno = 0;
    return 0;
}
