/*
 * KeyShortcut holds a key code and a modifier value as ints, and KeyShortcutsEventArgs carries one
 * shortcut as event data.
 */
using System;
using System.Windows.Interop;
using System.Windows;

namespace TeamPlayer4.View
{
    public class KeyShortcut
    {
        public int Modifiers;
        public int Key;
    }

    public class KeyShortcutsEventArgs : EventArgs
    {
        public KeyShortcut KeyShortcut;

        public KeyShortcutsEventArgs(KeyShortcut shortcut)
        {
            this.KeyShortcut = shortcut;
        }
    }
}
