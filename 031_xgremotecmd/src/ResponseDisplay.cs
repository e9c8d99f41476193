using System.Windows.Forms;

namespace xgremotecmd
{
    /// <summary>
    /// Dialog listing the responses of one run, one line each.
    /// </summary>
    public class ResponseDisplay : Form
    {
        private readonly ListBox responses = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };

        public ResponseDisplay()
        {
            Text = "XG Remote Responses";
            Width = 640;
            Height = 400;
            Controls.Add(responses);
        }

        public void AddRepsonse(string response)
        {
            responses.Items.Add(response);
        }
    }
}
