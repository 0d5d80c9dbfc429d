/*
 * Pairs each named special key with its keyboard identifiers. Every member except None carries a
 * SpecialKeyAttribute with a Marker string and usually a VK virtual-key code, often a WPF Key as
 * WinKey, and optionally a KeyMode and a CategoryResource group. Members before CapsLock set no
 * CategoryResource; after them come the StateBased lock keys, then FunctionKeys, ArrowKeys,
 * QuickPress modifiers and NumPad keys. Several members share a VK and differ only in KeyMode, so
 * a VK alone does not identify one member. Each Marker string is different, and some hold several
 * comma-separated names, such as "BACKSPACE,BS,BKSP".
 */
using System;
using System.Windows.Input;
using VK = BelveNex.WinApi.Structs.VK;

namespace BelveNex.Plugins.Dissection
{
    /// <summary>
    /// After Alt = 0x01 the values are implicit, so each member is one more than the member above
    /// it: Esc is 13, Delay 30, F1 40, F24 63, Up 64 and NumPadSep 86. Inserting, removing or
    /// reordering a member renumbers every member after it, which changes any value held as an int.
    /// New keys added at the end keep the existing numbers intact.
    /// </summary>
    public enum SpecialKey
    {
        /// <summary>
        /// None is 0 and carries no SpecialKeyAttribute. That makes it the default value of the
        /// type and the only member with no Marker, VK or KeyMode.
        /// </summary>
        None = 0,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "ALT", VK = VK.MENU, KeyMode = KeyMode.Holdable)]
        Alt = 0x01,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "CTRL", VK = VK.CONTROL, KeyMode = KeyMode.Holdable)]
        Ctrl,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "SHIFT", VK = VK.SHIFT, KeyMode = KeyMode.Holdable)]
        Shift,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "LEFTALT", WinKey = Key.LeftAlt, VK = VK.LMENU, KeyMode = KeyMode.Holdable)]
        LeftAlt,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "LEFTCTRL", WinKey = Key.LeftCtrl, VK = VK.LCONTROL, KeyMode = KeyMode.Holdable)]
        LeftCtrl,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "LEFTSHIFT", WinKey = Key.LeftShift, VK = VK.LSHIFT, KeyMode = KeyMode.Holdable)]
        LeftShift,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "WINKEY,LEFTWINKEY", WinKey = Key.LWin, VK = VK.LWIN, KeyMode = KeyMode.Holdable)]
        LeftWinKey,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "RIGHTALT", WinKey = Key.RightAlt, VK = VK.RMENU, KeyMode = KeyMode.Holdable)]
        RightAlt,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "RIGHTCTRL", WinKey = Key.RightCtrl, VK = VK.RCONTROL, KeyMode = KeyMode.Holdable)]
        RightCtrl,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "RIGHTSHIFT", WinKey = Key.RightShift, VK = VK.RSHIFT, KeyMode = KeyMode.Holdable)]
        RightShift,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "RIGHTWINKEY", WinKey = Key.RWin, VK = VK.RWIN, KeyMode = KeyMode.Holdable)]
        RightWinKey,
        /// <summary>
        /// Holdable
        /// </summary>
        [SpecialKeyAttribute(Marker = "ALTGR", VK = VK.RMENU, KeyMode = KeyMode.Holdable)]
        AltGr,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "ESC", WinKey = Key.Escape, VK = VK.ESCAPE)]
        Esc,   

        /// <summary>
        /// CtrlAltDel, value 14, sets KeyMode.Special and gives neither a VK nor a WinKey, so
        /// nothing in this table ties it to one key code. Its marker joins three names with
        /// hyphens.
        /// </summary>
        [SpecialKeyAttribute(Marker = "CTRL-ALT-DEL", KeyMode = KeyMode.Special)]
        CtrlAltDel,
        /// <summary>
        /// CtrlBreak, value 15, is also KeyMode.Special with no VK or WinKey. "CTRL+Break" is the
        /// only mixed-case marker in the enum, and it differs from the BREAK marker of Break, which
        /// has VK.PAUSE.
        /// </summary>
        [SpecialKeyAttribute(Marker = "CTRL+Break", KeyMode = KeyMode.Special)]
        CtrlBreak,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "POPUP", WinKey = Key.Apps, VK = VK.APPS)]
        Popup,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "ENTER", WinKey = Key.Return, VK = VK.RETURN)]
        Enter,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "BACKSPACE,BS,BKSP", WinKey = Key.Back, VK = VK.BACK)]
        Backspace,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "TAB", WinKey = Key.Tab, VK = VK.TAB)]
        Tab,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "SPACE", WinKey = Key.Space, VK = VK.SPACE)]
        Space,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "INSERT", WinKey = Key.Insert, VK = VK.INSERT)]
        Insert,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "DELETE,DEL", WinKey = Key.Delete, VK = VK.DELETE)]
        Delete,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "HOME", WinKey = Key.Home, VK = VK.HOME)]
        Home,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "END", WinKey = Key.End, VK = VK.END)]
        End,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "PGUP", WinKey = Key.Prior, VK = VK.PRIOR)]
        PageUp,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "PGDN", WinKey = Key.Next, VK = VK.NEXT)]
        PageDn,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "HELP", WinKey = Key.Help, VK = VK.HELP)]
        Help,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "PRTSC", WinKey = Key.Snapshot, VK = VK.SNAPSHOT)]
        PrintScreen,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "BREAK", WinKey = Key.Pause, VK = VK.PAUSE)]
        Break,

        /// <summary>
        /// Delay, value 30, is the third KeyMode.Special member. Like CtrlAltDel it has no VK, no
        /// WinKey and no CategoryResource, so the table gives it no key code at all.
        /// </summary>
        [SpecialKeyAttribute(Marker = "DELAY", KeyMode = KeyMode.Special)]
        Delay,
        
        /// <summary>
        /// Toggeable 
        /// </summary>
        [SpecialKeyAttribute(Marker = "CAPSLOCK", WinKey = Key.Capital, CategoryResource = "StateBased", VK = VK.CAPITAL)]
        CapsLock,
        /// <summary>
        /// TogglableOn
        /// </summary>
        [SpecialKeyAttribute(Marker = "CAPSON", VK = VK.CAPITAL, CategoryResource = "StateBased", KeyMode = KeyMode.TogglableOn)]
        CapsOn,
        /// <summary>
        /// TogglableOff
        /// </summary>
        [SpecialKeyAttribute(Marker = "CAPSOFF", VK = VK.CAPITAL, CategoryResource = "StateBased", KeyMode = KeyMode.TogglableOff)]
        CapsOff,

        /// <summary>
        /// Toggable
        /// </summary>
        [SpecialKeyAttribute(Marker = "SCROLLLOCK", WinKey = Key.Scroll, CategoryResource = "StateBased", VK = VK.SCROLL)]
        ScrollLock,
        /// <summary>
        /// TogglableOn
        /// </summary>
        [SpecialKeyAttribute(Marker = "SCROLLLOCKON", VK = VK.SCROLL, CategoryResource = "StateBased", KeyMode = KeyMode.TogglableOn)]
        ScrollLockOn,
        /// <summary>
        /// TogglableOff
        /// </summary>
        [SpecialKeyAttribute(Marker = "SCROLLLOCKOFF", VK = VK.SCROLL, CategoryResource = "StateBased", KeyMode = KeyMode.TogglableOff)]
        ScrollLockOff,

        /// <summary>
        /// Toggeable 
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMLOCK", WinKey = Key.NumLock, CategoryResource = "StateBased", VK = VK.NUMLOCK)]
        NumLock,
        /// <summary>
        /// TogglableOn
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMLOCKON", VK = VK.NUMLOCK, CategoryResource = "StateBased", KeyMode = KeyMode.TogglableOn)]
        NumLockOn,
        /// <summary>
        /// TogglableOff
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMLOCKOFF", VK = VK.NUMLOCK, CategoryResource = "StateBased", KeyMode = KeyMode.TogglableOff)]
        NumLockOff,

        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F1", WinKey = Key.F1, CategoryResource = "FunctionKeys", VK = VK.F1)]
        F1,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F2", WinKey = Key.F2, CategoryResource = "FunctionKeys", VK = VK.F2)]
        F2,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F3", WinKey = Key.F3, CategoryResource = "FunctionKeys", VK = VK.F3)]
        F3,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F4", WinKey = Key.F4, CategoryResource = "FunctionKeys", VK = VK.F4)]
        F4,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F5", WinKey = Key.F5, CategoryResource = "FunctionKeys", VK = VK.F5)]
        F5,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F6", WinKey = Key.F6, CategoryResource = "FunctionKeys", VK = VK.F6)]
        F6,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F7", WinKey = Key.F7, CategoryResource = "FunctionKeys", VK = VK.F7)]
        F7,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F8", WinKey = Key.F8, CategoryResource = "FunctionKeys", VK = VK.F8)]
        F8,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F9", WinKey = Key.F9, CategoryResource = "FunctionKeys", VK = VK.F9)]
        F9,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F10", WinKey = Key.F10, CategoryResource = "FunctionKeys", VK = VK.F10)]
        F10,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F11", WinKey = Key.F11, CategoryResource = "FunctionKeys", VK = VK.F11)]
        F11,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F12", WinKey = Key.F12, CategoryResource = "FunctionKeys", VK = VK.F12)]
        F12,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F13", WinKey = Key.F13, CategoryResource = "FunctionKeys", VK = VK.F13)]
        F13,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F14", WinKey = Key.F14, CategoryResource = "FunctionKeys", VK = VK.F14)]
        F14,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F15", WinKey = Key.F15, CategoryResource = "FunctionKeys", VK = VK.F15)]
        F15,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F16", WinKey = Key.F16, CategoryResource = "FunctionKeys", VK = VK.F16)]
        F16,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F17", WinKey = Key.F17, CategoryResource = "FunctionKeys", VK = VK.F17)]
        F17,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F18", WinKey = Key.F18, CategoryResource = "FunctionKeys", VK = VK.F18)]
        F18,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F19", WinKey = Key.F19, CategoryResource = "FunctionKeys", VK = VK.F19)]
        F19,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F20", WinKey = Key.F20, CategoryResource = "FunctionKeys", VK = VK.F20)]
        F20,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F21", WinKey = Key.F21, CategoryResource = "FunctionKeys", VK = VK.F21)]
        F21,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F22", WinKey = Key.F22, CategoryResource = "FunctionKeys", VK = VK.F22)]
        F22,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F23", WinKey = Key.F23, CategoryResource = "FunctionKeys", VK = VK.F23)]
        F23,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "F24", WinKey = Key.F24, CategoryResource = "FunctionKeys", VK = VK.F24)]
        F24,

        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "UP", WinKey = Key.Up, CategoryResource = "ArrowKeys", VK = VK.UP)]
        Up,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "DOWN", WinKey = Key.Down, CategoryResource = "ArrowKeys", VK = VK.DOWN)]
        Down,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "LEFT", WinKey = Key.Left, CategoryResource = "ArrowKeys", VK = VK.LEFT)]
        Left,
        /// <summary>
        /// Simple
        /// </summary>
        [SpecialKeyAttribute(Marker = "RIGHT", WinKey = Key.Right, CategoryResource = "ArrowKeys", VK = VK.RIGHT)]
        Right,

        /// <summary>
        /// QuickAlt, QuickCtrl and QuickShift reuse the VK of Alt, Ctrl and Shift (MENU, CONTROL
        /// and SHIFT) but set KeyMode.Tappable instead of Holdable. By the notes in KeyMode, the
        /// key then goes up and down on one Press instead of needing a Hold and a Release. A lookup
        /// by VK.MENU therefore matches both Alt and QuickAlt, which only KeyMode tells apart.
        /// </summary>
        [SpecialKeyAttribute(Marker = "QUICKALT", CategoryResource = "QuickPress", VK = VK.MENU, KeyMode = KeyMode.Tappable)]
        QuickAlt,

        /// <summary>
        /// Shares VK.CONTROL with Ctrl and takes the value 69. Like the other QuickPress members,
        /// it sets no WinKey.
        /// </summary>
        [SpecialKeyAttribute(Marker = "QUICKCTRL", CategoryResource = "QuickPress", VK = VK.CONTROL, KeyMode = KeyMode.Tappable)]
        QuickCtrl,

        /// <summary>
        /// The last QuickPress member, value 70, shares VK.SHIFT with Shift. The NumPad block
        /// begins right after it at 71.
        /// </summary>
        [SpecialKeyAttribute(Marker = "QUICKSHIFT", CategoryResource = "QuickPress", VK = VK.SHIFT, KeyMode = KeyMode.Tappable)]
        QuickShift,

        /// <summary>
        /// The NumPad block runs from 71 to 86 and gives each key its own VK and WPF Key. Like the
        /// F keys and arrow keys, it leaves KeyMode unset. None of its markers contain a comma.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD0", WinKey = Key.NumPad0, CategoryResource = "NumPad", VK = VK.NUMPAD0)]
        NumPad0,

        /// <summary>
        /// The digit keys keep ascending order, so the value of NumPadN is 71 plus N; here 71 + 1 =
        /// 72.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD1", WinKey = Key.NumPad1, CategoryResource = "NumPad", VK = VK.NUMPAD1)]
        NumPad1,

        /// <summary>
        /// Value 73 by the 71 plus N rule.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD2", WinKey = Key.NumPad2, CategoryResource = "NumPad", VK = VK.NUMPAD2)]
        NumPad2,

        /// <summary>
        /// Value 74 by the 71 plus N rule.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD3", WinKey = Key.NumPad3, CategoryResource = "NumPad", VK = VK.NUMPAD3)]
        NumPad3,

        /// <summary>
        /// Value 75 by the 71 plus N rule.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD4", WinKey = Key.NumPad4, CategoryResource = "NumPad", VK = VK.NUMPAD4)]
        NumPad4,

        /// <summary>
        /// Value 76 by the 71 plus N rule.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD5", WinKey = Key.NumPad5, CategoryResource = "NumPad", VK = VK.NUMPAD5)]
        NumPad5,

        /// <summary>
        /// Value 77 by the 71 plus N rule.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD6", WinKey = Key.NumPad6, CategoryResource = "NumPad", VK = VK.NUMPAD6)]
        NumPad6,

        /// <summary>
        /// Value 78 by the 71 plus N rule.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD7", WinKey = Key.NumPad7, CategoryResource = "NumPad", VK = VK.NUMPAD7)]
        NumPad7,

        /// <summary>
        /// Value 79 by the 71 plus N rule.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD8", WinKey = Key.NumPad8, CategoryResource = "NumPad", VK = VK.NUMPAD8)]
        NumPad8,

        /// <summary>
        /// Value 80, the last digit key.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD9", WinKey = Key.NumPad9, CategoryResource = "NumPad", VK = VK.NUMPAD9)]
        NumPad9,

        /// <summary>
        /// Value 81. The marker uses the "/" symbol instead of a word, and the WPF Key is Divide,
        /// not a NumPad-prefixed name.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD/", WinKey = Key.Divide, CategoryResource = "NumPad", VK = VK.DIVIDE)]
        NumPadSlash,

        /// <summary>
        /// Value 82. The member is named Star, while its marker uses "*" and its Key and VK are
        /// named Multiply.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD*", WinKey = Key.Multiply, CategoryResource = "NumPad", VK = VK.MULTIPLY)]
        NumPadStar,

        /// <summary>
        /// Value 83. The marker ends in "-", a character that also appears inside the marker
        /// "CTRL-ALT-DEL".
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD-", WinKey = Key.Subtract, CategoryResource = "NumPad", VK = VK.SUBTRACT)]
        NumPadMinus,

        /// <summary>
        /// Value 84. The "+" in its marker also appears inside "CTRL+Break".
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD+", WinKey = Key.Add, CategoryResource = "NumPad", VK = VK.ADD)]
        NumPadPlus,

        /// <summary>
        /// Value 85. The member is named Point, while its Key and VK are named Decimal.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPAD.", WinKey = Key.Decimal, CategoryResource = "NumPad", VK = VK.DECIMAL)]
        NumPadPoint,

        /// <summary>
        /// Value 86, the last member. NUMPADSEP is the only NumPad marker spelled with letters
        /// after the prefix.
        /// </summary>
        [SpecialKeyAttribute(Marker = "NUMPADSEP", WinKey = Key.Separator, CategoryResource = "NumPad", VK = VK.SEPARATOR)]
        NumPadSep
    }
}
