// Part of the GPS receiver stand-in: a pseudo-terminal that plays the receiver's serial port.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GpsReceiver
{
    /// <summary>
    /// A pseudo-terminal: what is written to it can be read from SlavePath, as from a serial port.
    /// </summary>
    public class Pty : IDisposable
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const int LFLAG_OFFSET = 12;
        private const int ECHO = 0x8;

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(string target, string link);
        [DllImport("libc", SetLastError = true)] private static extern int unlink(string path);

        private int master;
        public readonly string SlavePath;

        public Pty()
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            {
                throw new InvalidOperationException("no pseudo-terminal: errno " + Marshal.GetLastWin32Error());
            }
            SlavePath = Marshal.PtrToStringAnsi(ptsname(master));
            // No echo: nothing reads it back from the master side.
            byte[] termios = new byte[64];
            if (tcgetattr(master, termios) == 0)
            {
                int lflag = BitConverter.ToInt32(termios, LFLAG_OFFSET) & ~ECHO;
                BitConverter.GetBytes(lflag).CopyTo(termios, LFLAG_OFFSET);
                tcsetattr(master, 0, termios);
            }
        }

        /// <summary>
        /// Makes name a symbolic link to the pty, replacing what was there.
        /// </summary>
        public void Link(string name)
        {
            unlink(name);
            if (symlink(SlavePath, name) != 0)
            {
                throw new InvalidOperationException("cannot link " + name + ": errno " + Marshal.GetLastWin32Error());
            }
        }

        public void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            write(master, bytes, (IntPtr)bytes.Length);
        }

        public void Dispose()
        {
            if (master >= 0) close(master);
            master = -1;
        }
    }
}
