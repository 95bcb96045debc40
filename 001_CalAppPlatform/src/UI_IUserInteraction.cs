using System.Windows.Forms;

namespace CalAppPlatform
{
    /// <summary>
    ///  Provides the currently registered user interaction through ShowUserMessage(string,string,MessageBoxIcon) and
    /// GetUserResponse; when no other implementation is assigned a WinForms MessageBox based default is used.
    /// To add an interface for new prompting, implement IUserInteraction interface and assign an instance of that class to Prompt; ensure that
    /// one is assigned before prompting begins.
    /// </summary>
    public static class UI_IUserInteraction
    {
        /// <summary>
        /// The default prompt is created at type initialization, so messages work before any other
        /// prompt is assigned.
        /// </summary>
        static IUserInteraction _Prompt = new DefaultDotNetPrompt();
        public static IUserInteraction Prompt
        {
            get { return _Prompt; }
            // Assigning null makes every later ShowUserMessage and GetUserResponse call throw
            // NullReferenceException.
            set { _Prompt = value; }
        }

        public static void ShowUserMessage(string message, string caption = "", MessageBoxIcon image = MessageBoxIcon.Information)
        {
            Prompt.ShowUserMessage(message, caption, image);
        }
        public static DialogResult GetUserResponse(string message, string caption = "",
                             MessageBoxButtons buttonOptions = MessageBoxButtons.OK,
                             MessageBoxIcon image = MessageBoxIcon.Information)
        {
            return Prompt.GetUserResponse(message, caption, buttonOptions, image);
        }
    }

    class DefaultDotNetPrompt : IUserInteraction
    {
        public void ShowUserMessage(string message, string caption = "", MessageBoxIcon image = MessageBoxIcon.Information)
        {
            // The message is posted through CalUISync and this call returns without waiting for
            // the user to close the box.
            CalUISync.Instance.DoPostAsync_(x =>
                {
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, image);
                });
        }

        public DialogResult GetUserResponse(string message, string caption = "", MessageBoxButtons buttonOptions = MessageBoxButtons.OK, MessageBoxIcon image = MessageBoxIcon.Information)
        {
            // Shown on the calling thread and blocks until the user answers, since the result is
            // needed here.
            return MessageBox.Show(message, caption, buttonOptions, image);
        }


    }
}
