// Stand-in for the outside DotNetTextBox.WebEditor rich text editor (not available here):
// a multi-line text box with the editor's markup attributes, so that the pages edit Text.
using System.Web.UI.WebControls;

namespace DotNetTextBox
{
    public class WebEditor : TextBox
    {
        public WebEditor()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        public bool ShowCustomFontList { get; set; }
        public bool ShowElementContextMenu { get; set; }
        public bool ShowMenuTop { get; set; }
        public bool ShowStatusBar { get; set; }
        public bool ShowToolBar { get; set; }
        public bool ShowURLContextMenu { get; set; }
        public string ToolbarMode { get; set; }
    }
}
