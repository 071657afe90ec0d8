/*
 * LD_PRELOAD library for the GPS receiver stand-in: Mono's SerialPort.Open sets DTR and RTS
 * through the modem-control ioctls, which a pseudo-terminal does not have. Where the real call
 * fails with ENOTTY, these ioctls answer success, so SerialPort opens and reads the stand-in's pty.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...) = 0;
	va_list args;
	va_start(args, request);
	void *argument = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int result = real_ioctl(fd, request, argument);
	if (result < 0 && errno == ENOTTY &&
		(request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
	{
		if (request == TIOCMGET) *(int *)argument = 0;
		return 0;
	}
	return result;
}
