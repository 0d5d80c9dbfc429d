// Stand-in for the BelveNex accessibility and automation libraries (MSAA is not rebuilt): the types the plug-in names.
// WinAPI, the library's user32 helpers, stands for a desktop with no windows.
using System;

namespace BelveNex.Accessibility
{
    /// <summary>A top-level window of the desktop.</summary>
    public interface IWindow
    {
    }

    /// <summary>A rule that an object's property must match to be found.</summary>
    public class PropertyMatchRule
    {
        public PropertyMatchRule(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }

    public static class WinAPI
    {
        public delegate bool EnumWindowsProc(IntPtr hwnd, int lparam);

        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
        }

        /// <summary>Calls back once for each top-level window: here there is none.</summary>
        public static bool EnumWindows(EnumWindowsProc callback, IntPtr lParam) => true;

        /// <summary>The class name of a window; empty, as no handle names a window here.</summary>
        public static string GetWindowClassW(IntPtr hwnd) => string.Empty;

        public static bool IsWindowVisible(IntPtr hwnd) => false;

        public static bool SetForegroundWindow(IntPtr hwnd) => false;

        public static bool FocusWindowByHandler(IntPtr hwnd) => false;
    }
}

namespace BelveNex.Plugins.ActiveAccessibility
{
    /// <summary>MSAA object roles (oleacc.h ROLE_SYSTEM_* values) that the plug-in tests.</summary>
    public enum ROLE
    {
        TITLEBAR = 0x01, MENUITEM = 0x0C, COLUMNHEADER = 0x19, CELL = 0x1D, LINK = 0x1E, LIST = 0x21, LISTITEM = 0x22,
        OUTLINE = 0x23, OUTLINEITEM = 0x24, PAGETAB = 0x25, PROPERTYPAGE = 0x26, GRAPHIC = 0x28, STATICTEXT = 0x29,
        TEXT = 0x2A, PUSHBUTTON = 0x2B, CHECKBUTTON = 0x2C, RADIOBUTTON = 0x2D, COMBOBOX = 0x2E, DROPLIST = 0x2F,
        BUTTONDROPDOWN = 0x38, BUTTONDROPDOWNGRID = 0x3A, SPLITBUTTON = 0x3E, IPADDRESS = 0x3F, OUTLINEBUTTON = 0x40
    }

    /// <summary>An accessible object of a window, as MSAA reports it.</summary>
    public class AAObject
    {
        public ROLE Role { get; set; }
    }
}

namespace ActionStorm.Core.Interfaces
{
    /// <summary>The specification of an automation object (stand-in: the plug-in only names the type).</summary>
    public class ObjectSpec
    {
    }
}
