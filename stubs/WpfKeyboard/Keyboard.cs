// Stand-in for WPF's System.Windows.Input.Keyboard, which does not exist under Mono.
// Only the members the form calls: Keyboard.IsKeyDown(Key.Return). It asks the X server
// which keys are down (XQueryKeymap in libX11).
using System;
using System.Runtime.InteropServices;

namespace System.Windows.Input
{
    public enum Key
    {
        Return = 6,
    }

    public static class Keyboard
    {
        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        static extern int XQueryKeymap(IntPtr display, byte[] keys);

        [DllImport("libX11.so.6")]
        static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

        static IntPtr display;

        // X keysyms of the keys the form asks for
        static IntPtr Keysym(Key key)
        {
            switch (key)
            {
                case Key.Return: return (IntPtr)0xFF0D;
            }
            return IntPtr.Zero;
        }

        public static bool IsKeyDown(Key key)
        {
            try
            {
                if (display == IntPtr.Zero) display = XOpenDisplay(IntPtr.Zero);
                if (display == IntPtr.Zero) return false;
                byte code = XKeysymToKeycode(display, Keysym(key));
                if (code == 0) return false;
                byte[] keys = new byte[32];
                XQueryKeymap(display, keys);
                return (keys[code >> 3] & (1 << (code & 7))) != 0;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }
    }
}
