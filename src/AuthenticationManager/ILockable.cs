/*
 * Defines a one-method locking contract that takes a Windows Forms Cursor supplied by the caller.
 */
using System.Windows.Forms;

namespace AuthenticationManager
{
    public interface ILockable
    {
        void Lock (Cursor customCursor);
    }
}
