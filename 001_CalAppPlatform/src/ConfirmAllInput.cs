/*
 * Implements IUserInteraction without showing any dialog: messages are dropped, and every question
 * gets DialogResult.OK whatever buttons were asked for.
 */
using System.Windows.Forms;

namespace CalAppPlatform
{
    public class ConfirmAllInput : IUserInteraction
    {
        public void ShowUserMessage(string message, string caption = "", MessageBoxIcon boxIcon = MessageBoxIcon.Asterisk)
        {
            //do nothing.
        }

        public DialogResult GetUserResponse(string message, string caption = "", MessageBoxButtons buttonOptions = MessageBoxButtons.OK, MessageBoxIcon boxIcon = MessageBoxIcon.Asterisk)
        {
            return DialogResult.OK;
        }
    }
}
