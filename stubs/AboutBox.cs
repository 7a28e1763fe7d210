// Stand-in for the COM About box (namespace Interop.ASPENABOUTBOXLib). There is no COM here: this
// plain stand-in shows the program name, the copyright years and the version it is given.
using System.Drawing;
using System.Windows.Forms;

namespace Interop.ASPENABOUTBOXLib
{
    public class AspenAboutBoxClass
    {
        public string AppName { get; set; }

        public string BeginCopyDate { get; set; }

        public string EndCopyDate { get; set; }

        public string ExternalVersion { get; set; }

        public void Show()
        {
            using (Form box = new Form { Text = "About " + AppName, ClientSize = new Size(360, 130), FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                Label text = new Label { Text = string.Format("{0}\nVersion {1}\nCopyright (c) {2}-{3}", AppName, ExternalVersion, BeginCopyDate, EndCopyDate) };
                text.SetBounds(15, 15, 330, 70);
                Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
                okButton.SetBounds(270, 95, 75, 25);
                box.Controls.AddRange(new Control[] { text, okButton });
                box.AcceptButton = box.CancelButton = okButton;
                box.ShowDialog();
            }
        }
    }
}
