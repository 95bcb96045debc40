/*
 * Abstracts Windows Forms message boxes: one method only shows a message, the other returns the
 * user's DialogResult.
 */
using System.Windows.Forms;

namespace CalAppPlatform
{
    public interface IUserInteraction
    {
        void ShowUserMessage(string message, string caption = "", MessageBoxIcon boxIcon = MessageBoxIcon.Information);
        DialogResult GetUserResponse(string message, string caption = "", MessageBoxButtons buttonOptions = MessageBoxButtons.OK, MessageBoxIcon boxIcon = MessageBoxIcon.Information);
    }
}
