// Stand-in for the maker's common dialogs (namespace Belnelia.Enterprise.CommonDialogs): the wizard
// framework the program's four wizards are built on, a message box whose text can be copied, and
// the managed About dialog. Plain Windows Forms, written from how the program uses them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media.Imaging;

namespace Belnelia.Enterprise.CommonDialogs
{
    public enum ButtonLayoutKind
    {
        Default,
        Standard,
        Simple,
    }

    /// <summary>
    /// A page change about to happen. Handlers may change the page to go to, or refuse the change.
    /// Indexes are positions in AdvancedWizard.WizardPages.
    /// </summary>
    public class WizardEventArgs : EventArgs
    {
        public WizardEventArgs(int currentTabIndex, int newTabIndex)
        {
            CurrentTabIndex = currentTabIndex;
            NewTabIndex = newTabIndex;
            AllowPageChange = true;
        }

        public int CurrentTabIndex { get; private set; }

        public int NewTabIndex { get; set; }

        public bool AllowPageChange { get; set; }
    }

    public delegate void WizardEventHandler(object sender, WizardEventArgs e);

    public class WizardPageCollection : Collection<WizardPage>
    {
    }

    /// <summary>One page of a wizard, with a header band showing its title, subtitle and image.</summary>
    public class WizardPage : Panel
    {
        private const int HeaderHeight = 64;
        private bool header = true;
        private string headerTitle = "";
        private string subTitle = "";

        public WizardPage()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            HeaderBackgroundColor = Color.White;
            HeaderFont = new Font(Control.DefaultFont, FontStyle.Bold);
            SubTitleFont = Control.DefaultFont;
            HeaderImageVisible = true;
            TabStops = new string[0];
        }

        public bool Header
        {
            get { return header; }
            set { header = value; Invalidate(); }
        }

        public Color HeaderBackgroundColor { get; set; }

        public Font HeaderFont { get; set; }

        public Image HeaderImage { get; set; }

        public bool HeaderImageVisible { get; set; }

        public string HeaderTitle
        {
            get { return headerTitle; }
            set { headerTitle = value ?? ""; Invalidate(); }
        }

        public string SubTitle
        {
            get { return subTitle; }
            set { subTitle = value ?? ""; Invalidate(); }
        }

        public Font SubTitleFont { get; set; }

        /// <summary>The page the wizard came from when it last showed this one.</summary>
        public int PreviousPage { get; set; }

        /// <summary>Names of the page's controls in tab order; names the page lacks are ignored.</summary>
        public string[] TabStops { get; set; }

        internal void ApplyTabStops()
        {
            int index = 0;
            foreach (string name in TabStops ?? new string[0])
            {
                foreach (Control control in Controls.Find(name, true))
                {
                    control.TabIndex = index++;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!header)
            {
                return;
            }
            using (Brush background = new SolidBrush(HeaderBackgroundColor))
            {
                e.Graphics.FillRectangle(background, 0, 0, Width, HeaderHeight);
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, Width, HeaderHeight);
            TextRenderer.DrawText(e.Graphics, headerTitle, HeaderFont, new Point(12, 10), ForeColor);
            TextRenderer.DrawText(e.Graphics, subTitle, SubTitleFont, new Rectangle(24, 32, Width - 100, HeaderHeight - 32), ForeColor, TextFormatFlags.WordBreak);
            if (HeaderImageVisible && HeaderImage != null)
            {
                e.Graphics.DrawImage(HeaderImage, Width - HeaderImage.Width - 10, (HeaderHeight - HeaderImage.Height) / 2);
            }
        }
    }

    /// <summary>
    /// A wizard: pages shown one at a time above a strip of navigation buttons. Next raises Next
    /// and goes to the page the handlers leave in NewTabIndex; on the last page Next becomes
    /// Finish (unless a separate Finish button is asked for). Back returns to the page the wizard
    /// came from, or where the Back handlers send it. Cancel raises Cancel.
    /// </summary>
    public class AdvancedWizard : UserControl
    {
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        private readonly Button helpButton = new Button();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button finishButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly Stack<int> history = new Stack<int>();
        private int current = -1;
        private bool nextButtonEnabled = true;
        private bool finishButtonEnabled = true;
        private bool separateFinishButton;
        private string nextButtonText = "Next >";
        private string finishButtonText = "&Finish";

        public AdvancedWizard()
        {
            WizardPages = new WizardPageCollection();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 40;
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Padding = new Padding(6, 8, 6, 0);
            cancelButton.Text = "&Cancel";
            cancelButton.CausesValidation = false;
            backButton.Text = "< Back";
            helpButton.Text = "&Help";
            helpButton.Visible = false;
            finishButton.Text = finishButtonText;
            finishButton.Visible = false;
            foreach (Button button in new[] { cancelButton, finishButton, nextButton, backButton, helpButton })
            {
                button.Size = new Size(80, 24);
                buttonPanel.Controls.Add(button);
            }
            backButton.TabIndex = 0;
            nextButton.TabIndex = 1;
            finishButton.TabIndex = 2;
            cancelButton.TabIndex = 3;
            helpButton.TabIndex = 4;
            cancelButton.Click += (sender, e) => Raise(Cancel);
            helpButton.Click += (sender, e) => Raise(Help);
            finishButton.Click += (sender, e) => Raise(Finish);
            nextButton.Click += (sender, e) => GoNext();
            backButton.Click += (sender, e) => GoBack();
            Controls.Add(buttonPanel);
            UpdateButtons();
        }

        public event EventHandler Finish;

        public event EventHandler Cancel;

        public event EventHandler Help;

        public event WizardEventHandler Next;

        public event WizardEventHandler Back;

        public WizardPageCollection WizardPages { get; private set; }

        public bool BackButtonEnabled { get; set; }

        public string BackButtonText
        {
            get { return backButton.Text; }
            set { backButton.Text = value; }
        }

        public ButtonLayoutKind ButtonLayout { get; set; }

        public string CancelButtonText
        {
            get { return cancelButton.Text; }
            set { cancelButton.Text = value; }
        }

        public bool CurrentPageIsFinishPage { get; set; }

        /// <summary>True for a Finish button of its own; false turns Next into Finish on the last page.</summary>
        public bool FinishButton
        {
            get { return separateFinishButton; }
            set { separateFinishButton = value; UpdateButtons(); }
        }

        public bool FinishButtonEnabled
        {
            get { return finishButtonEnabled; }
            set { finishButtonEnabled = value; UpdateButtons(); }
        }

        public string FinishButtonText
        {
            get { return finishButtonText; }
            set { finishButtonText = value; UpdateButtons(); }
        }

        public FlatStyle FlatStyle
        {
            get { return nextButton.FlatStyle; }
            set
            {
                foreach (Button button in new[] { cancelButton, finishButton, nextButton, backButton, helpButton })
                {
                    button.FlatStyle = value;
                }
            }
        }

        public bool HelpButton
        {
            get { return helpButton.Visible; }
            set { helpButton.Visible = value; }
        }

        public string HelpButtonText
        {
            get { return helpButton.Text; }
            set { helpButton.Text = value; }
        }

        /// <summary>Whether Next may be pressed on the pages before the last; the program's own setting is kept.</summary>
        public bool NextButtonEnabled
        {
            get { return nextButtonEnabled; }
            set { nextButtonEnabled = value; UpdateButtons(); }
        }

        public string NextButtonText
        {
            get { return nextButtonText; }
            set { nextButtonText = value; UpdateButtons(); }
        }

        /// <summary>Enter presses Next (or Finish) and Escape presses Cancel.</summary>
        public bool ProcessKeys { get; set; }

        private bool OnLastPage
        {
            get { return current >= 0 && current == WizardPages.Count - 1; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The button strip is docked first, so the pages fill the space above it.
            buttonPanel.SendToBack();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (WizardPages.Count > 0)
            {
                ShowPage(0);
            }
            if (ParentForm != null)
            {
                ParentForm.ActiveControl = nextButton;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ProcessKeys && keyData == Keys.Escape)
            {
                cancelButton.PerformClick();
                return true;
            }
            TextBoxBase text = ActiveControl as TextBoxBase;
            if (ProcessKeys && keyData == Keys.Enter && !(text != null && text.Multiline) && !(ActiveControl is Button))
            {
                nextButton.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ShowPage(int index)
        {
            current = index;
            for (int i = 0; i < WizardPages.Count; i++)
            {
                WizardPages[i].Visible = i == index;
            }
            WizardPages[index].ApplyTabStops();
            WizardPages[index].BringToFront();
            UpdateButtons();
        }

        private void GoNext()
        {
            if (OnLastPage && !separateFinishButton)
            {
                Raise(Finish);
                return;
            }
            WizardEventArgs e = new WizardEventArgs(current, current + 1);
            WizardEventHandler handler = Next;
            if (handler != null)
            {
                handler(this, e);
            }
            if (e.AllowPageChange && e.NewTabIndex >= 0 && e.NewTabIndex < WizardPages.Count && e.NewTabIndex != current)
            {
                history.Push(current);
                WizardPages[e.NewTabIndex].PreviousPage = current;
                ShowPage(e.NewTabIndex);
            }
        }

        private void GoBack()
        {
            WizardEventArgs e = new WizardEventArgs(current, history.Count > 0 ? history.Peek() : current - 1);
            WizardEventHandler handler = Back;
            if (handler != null)
            {
                handler(this, e);
            }
            if (e.AllowPageChange && e.NewTabIndex >= 0 && e.NewTabIndex < WizardPages.Count)
            {
                if (history.Count > 0)
                {
                    history.Pop();
                }
                ShowPage(e.NewTabIndex);
            }
        }

        private void UpdateButtons()
        {
            backButton.Enabled = current > 0;
            bool last = OnLastPage;
            finishButton.Visible = separateFinishButton;
            finishButton.Text = finishButtonText;
            finishButton.Enabled = finishButtonEnabled;
            nextButton.Text = last && !separateFinishButton ? finishButtonText : nextButtonText;
            nextButton.Enabled = last ? !separateFinishButton && finishButtonEnabled : nextButtonEnabled;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A message box whose text can be selected and copied.</summary>
    public class CopyableMessageBox : Form
    {
        public CopyableMessageBox(string text, string caption)
        {
            Text = caption;
            ClientSize = new Size(480, 280);
            TextBox body = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = (text ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n") };
            body.SetBounds(10, 10, 460, 225);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            okButton.SetBounds(395, 245, 75, 25);
            Controls.AddRange(new Control[] { body, okButton });
            AcceptButton = CancelButton = okButton;
        }
    }

    /// <summary>A module loaded by the program, as the About dialog lists it.</summary>
    public class ModuleInfo
    {
        public string Name { get; set; }

        public string AssemblyVersion { get; set; }

        public string ReferenceFileVersion { get; set; }
    }

    /// <summary>The managed About dialog: product, versions and the loaded modules.</summary>
    public class AspenAbout : Form
    {
        private readonly System.Windows.Forms.Label product = new System.Windows.Forms.Label();
        private readonly ListView modules = new ListView();
        private string productName = "";
        private string productVersion = "";
        private string fileVersion = "";

        public AspenAbout()
        {
            Text = "About";
            ClientSize = new Size(480, 320);
            product.SetBounds(10, 10, 460, 60);
            modules.View = View.Details;
            modules.SetBounds(10, 75, 460, 200);
            modules.Columns.Add("Module", 180);
            modules.Columns.Add("Version", 90);
            modules.Columns.Add("File", 180);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            okButton.SetBounds(395, 285, 75, 25);
            okButton.Click += (sender, e) => Close();
            Controls.AddRange(new Control[] { product, modules, okButton });
        }

        public ModuleInfo[] Modules
        {
            set
            {
                modules.Items.Clear();
                foreach (ModuleInfo module in value ?? new ModuleInfo[0])
                {
                    modules.Items.Add(new ListViewItem(new[] { module.Name, module.AssemblyVersion, module.ReferenceFileVersion }));
                }
            }
        }

        public new string ProductName
        {
            get { return productName; }
            set { productName = value; ShowProduct(); }
        }

        public BitmapFrame ProductIcon { get; set; }

        public new string ProductVersion
        {
            get { return productVersion; }
            set { productVersion = value; ShowProduct(); }
        }

        public string FileVersion
        {
            get { return fileVersion; }
            set { fileVersion = value; ShowProduct(); }
        }

        private void ShowProduct()
        {
            product.Text = string.Format("{0}\nVersion {1}\nFile version {2}", productName, productVersion, fileVersion);
        }
    }
}
