/*
 * Stand-in for the modem-control lines of a serial device; not part of TunaTerm.
 *
 * Preloaded into Mono (LD_PRELOAD), it lets System.IO.Ports.SerialPort open a pseudo-terminal
 * made by socat, which stands in for the device. A pseudo-terminal has no modem-control lines,
 * so the ioctls TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC answer ENOTTY there and SerialPort.Open
 * fails. For a terminal that answers so, this library keeps the line bits itself; every other
 * call, and these calls on a real serial port, pass through unchanged.
 *
 * Build: gcc -shared -fPIC -o stubs/ptyserial.so stubs/ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

/* The lines a device that is switched on and ready shows. */
static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int ret, saved;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	ret = real_ioctl(fd, request, arg);
	saved = errno;
	if (ret == -1 && (saved == ENOTTY || saved == EINVAL) && isatty(fd)) {
		int *bits = (int *)arg;
		switch (request) {
		case TIOCMGET: *bits = lines; return 0;
		case TIOCMSET: lines = *bits; return 0;
		case TIOCMBIS: lines |= *bits; return 0;
		case TIOCMBIC: lines &= ~*bits; return 0;
		}
	}
	errno = saved;
	return ret;
}
