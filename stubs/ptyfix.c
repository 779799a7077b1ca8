/* Stand-in helper for the receiver stand-in (stubs/receiver.py): an LD_PRELOAD library.
 * Mono's SerialPort reads and sets the modem lines (DTR, RTS) with TIOCMGET and TIOCMSET (the
 * only ones it was seen to use, on Open, DtrEnable, RtsEnable and the *Holding getters), and a
 * pseudo-terminal refuses them. On a pty slave this library makes them succeed: it keeps the
 * lines each fd was given and reports them back, with CTS, DSR and CD always on.
 * Every other call, and every call on a real port, goes to the C library unchanged.
 * Build: gcc -shared -fPIC -o stubs/bin/ptyfix.so stubs/ptyfix.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int lines[1024];

static int is_pty(int fd)
{
    struct stat st;
    /* Unix98 pty slaves (/dev/pts/N) have majors 136..143. */
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int *bits;

    va_start(ap, req);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    if (fd < 0 || fd >= 1024 || !is_pty(fd))
        return real_ioctl(fd, req, arg);
    bits = (int *)arg;
    switch (req) {
    case TIOCMGET: *bits = lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; return 0;
    case TIOCMSET: lines[fd] = *bits; return 0;
    }
    return real_ioctl(fd, req, arg);
}
