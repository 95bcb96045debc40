// Stand-in for the USB-CDC serial link of a light and colour meter: a Linux pseudo-terminal whose
// slave side is linked as COM<n>, so that a program's SerialPort("COM<n>") opens it.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace InstrumentStandIn
{
    internal sealed class Pty
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(string target, string linkpath);

        private readonly int master;
        private readonly byte[] one = new byte[1];

        public string SlavePath { get; private set; }

        public Pty()
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("no pseudo-terminal, errno " + Marshal.GetLastWin32Error());
            SlavePath = Marshal.PtrToStringAnsi(ptsname(master));
            // Held open so that the line stays up while the program closes and reopens its side;
            // raw mode passes the binary packets through untouched.
            int slave = open(SlavePath, O_RDWR | O_NOCTTY);
            var termios = new byte[256];
            if (slave < 0 || tcgetattr(slave, termios) != 0)
                throw new IOException("cannot set up " + SlavePath);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
        }

        public void LinkAs(string linkPath)
        {
            File.Delete(linkPath);
            if (symlink(SlavePath, linkPath) != 0)
                throw new IOException("cannot link " + linkPath + ", errno " + Marshal.GetLastWin32Error());
        }

        public byte ReadByte()
        {
            while ((long)read(master, one, (IntPtr)1) != 1)
            {
            }
            return one[0];
        }

        public byte[] Read(int count)
        {
            var buf = new byte[count];
            for (int i = 0; i < count; i++)
                buf[i] = ReadByte();
            return buf;
        }

        public void Write(byte[] data)
        {
            write(master, data, (IntPtr)data.Length);
        }
    }
}
