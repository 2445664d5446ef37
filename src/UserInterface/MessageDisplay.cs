/*
 * Shows the program's message boxes through MessageBox.Show, as yes/no questions, a warning and an
 * information notice.
 */
using System.Windows.Forms;
using Translations;
using WebCamMonitor;

namespace UserInterface
{
    /// <summary>
    /// The program's message boxes. The settings window that the folder and tab arguments point
    /// to is not part of this program.
    /// </summary>
    internal static class MessageDisplay
    {
        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No, the only results of a YesNo box.
        /// </summary>
        internal static DialogResult AskYesNo(string message, string caption, MessageBoxIcon icon)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, icon);
        }

        internal static DialogResult ShowQuestionMessageBox(string question, string caption, MessageBoxIcon icon)
        {
            return AskYesNo(question, caption, icon);
        }

        /// <summary>
        /// Shows only an OK button, so the user can only acknowledge the warning.
        /// </summary>
        internal static void ShowActivationCannotIgnoreMessageBox(string folderPath, string message, string caption, SettingForm.ApplicationSettingsTab tab)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        internal static void ShowMessageBoxAboutUpgradingProOnly(SettingForm.ApplicationSettingsTab tab, string folderPath)
        {
            // The caption is the localized application name, while the message itself is a fixed
            // English text.
            MessageBox.Show("This feature is available in the Pro edition only.", MessageTexts.CommonApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
