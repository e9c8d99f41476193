using System.Drawing;
using System.Windows.Forms;

namespace VoiceAnnunciationUtilities
{
    /// <summary>
    /// Asks whether an existing audio file in the folder given at construction may be replaced.
    /// showMessage answers Yes, No, OK (Yes to all) or Cancel (No to all); callers keep an answer
    /// other than Yes/No for all later files.
    /// </summary>
    public class ReplaceAudioFilesConfirmDialog : Form
    {
        private readonly string _path;
        private readonly Label _text = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };

        public ReplaceAudioFilesConfirmDialog(string windowName, string path)
        {
            _path = path;
            Text = windowName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(460, 170);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            buttons.Controls.Add(new Button { Text = "No to All", DialogResult = DialogResult.Cancel });
            buttons.Controls.Add(new Button { Text = "No", DialogResult = DialogResult.No });
            buttons.Controls.Add(new Button { Text = "Yes to All", DialogResult = DialogResult.OK });
            buttons.Controls.Add(new Button { Text = "Yes", DialogResult = DialogResult.Yes });
            Controls.Add(_text);
            Controls.Add(buttons);
        }

        /// <summary>Asks about replacing audio file name while file is being opened.</summary>
        public DialogResult showMessage(string name, string file)
        {
            _text.Text = FileOverwriteMessage(name, " creates or overwrites audio files in the path:", _path, "Do you want to overwrite " + file + "?");
            return ShowDialog();
        }

        /// <summary>The question text: file name and message, the folder, then the question.</summary>
        public string FileOverwriteMessage(string fileName, string message, string path, string askOverwrite)
        {
            return fileName + message + "\n" + path + "\n\n" + askOverwrite;
        }
    }
}
