using System.Windows.Forms;

namespace UserInterface
{
    /// <summary>
    /// The program's message boxes.
    /// </summary>
    internal static class MessageDisplay
    {
        internal static DialogResult AskYesNo(string message, string caption, MessageBoxIcon icon)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, icon);
        }
    }
}
