/*
 * Holds one key and its modifier keys as a mutable value type, read and written only through
 * paired get and set methods.
 */
using System.Windows.Input;

namespace Input
{
    /// <summary>
    /// A key together with its modifier keys
    /// </summary>
    internal struct KeyChord
    {
        private Key key;
        private ModifierKeys modifiers;

        public Key GetKey()
        {
            return key;
        }

        /// <summary>
        /// Because KeyChord is a struct, calling this on a copy, such as one returned from a
        /// property, leaves the original value unchanged.
        /// </summary>
        public void SetKey(Key value)
        {
            key = value;
        }

        public ModifierKeys GetModifiers()
        {
            return modifiers;
        }

        public void SetModifiers(ModifierKeys value)
        {
            modifiers = value;
        }
    }
}
