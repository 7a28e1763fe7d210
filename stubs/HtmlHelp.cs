// Stand-in for the HTML Help viewer wrapper (namespace BelneLia.HtmlHelp.StrongNameInvoke). The
// HTML Help viewer is a host program and is not rebuilt: this plain stand-in shows the help source
// it was set up with in a window of its own.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelneLia.HtmlHelp.StrongNameInvoke
{
    public class HtmlHelpStrongNameInvoker
    {
        private string productName;
        private string helpSource;

        /// <summary>Sets up the help of a product from its help source and extractor.</summary>
        public void HtmlHelpInitWrapDisplay(string productName, string majorVersion, string helpVersion, string helpSource,
            string appName, string extractor, bool b1, bool b2)
        {
            this.productName = appName ?? productName;
            this.helpSource = helpSource;
        }

        public void HtmlHelpDisplayTopicWrap(string helpSource)
        {
            if (this.helpSource == null)
            {
                throw new InvalidOperationException("The help system is not set up: the help source and its extractor must both be registered.");
            }
            Form window = new Form { Text = productName + " Help", ClientSize = new Size(600, 450) };
            window.Controls.Add(new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill,
                Text = File.Exists(helpSource) ? File.ReadAllText(helpSource) : "Help source: " + helpSource,
            });
            window.Show();
        }
    }
}
