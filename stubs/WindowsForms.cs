// Stand-in for the maker's form library (namespace Belnelia.BPC.Windows.Forms): the active date
// dialog, the viewer of the changes in a workspace, and the Advanced Editor. The editor holds a
// licence from the licence server, whose stand-in here always refuses: the editor then reports
// LicenseError and closes.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Belnelia.BPC.Windows.Controls;
using Belnelia.Enterprise.Repository;
using Belnelia.Enterprise.Workspace;

namespace Belnelia.BPC.Windows.Forms
{
    /// <summary>Asks for the date and time the workspace is shown at.</summary>
    public class ActiveDateForm : Form
    {
        private readonly DateTimePicker picker = new DateTimePicker();

        public ActiveDateForm()
        {
            Text = "Change Active Date";
            ClientSize = new Size(300, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = format.ShortDatePattern + " " + format.LongTimePattern;
            picker.SetBounds(10, 15, 280, 24);
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            okButton.SetBounds(130, 55, 75, 25);
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancelButton.SetBounds(215, 55, 75, 25);
            Controls.AddRange(new Control[] { picker, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>The date shown at first, in UTC.</summary>
        public DateTime OriginalDate
        {
            set { picker.Value = value.ToLocalTime(); }
        }

        /// <summary>The date chosen, in local time.</summary>
        public DateTime NewDate
        {
            get { return DateTime.SpecifyKind(picker.Value, DateTimeKind.Local); }
        }
    }

    /// <summary>
    /// Lists how the working workspace differs from the committed one: items added, changed and
    /// deleted. Given an importer, only the items that import touched are listed.
    /// </summary>
    public class TimespanViewerForm : Form
    {
        private readonly ControlServices services;
        private readonly ListView changes = new ListView();

        public TimespanViewerForm(ControlServices services)
        {
            this.services = services;
            Text = "View Changes";
            ClientSize = new Size(600, 400);
            changes.View = View.Details;
            changes.FullRowSelect = true;
            changes.Dock = DockStyle.Fill;
            changes.Columns.Add("Component", 150);
            changes.Columns.Add("Name", 250);
            changes.Columns.Add("Change", 150);
            Controls.Add(changes);
        }

        public XmlImportProcessor BulkloadImporter { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (DictionaryEntry entry in services.Workspace.ComponentNameList)
            {
                string component = (string)entry.Key;
                RepositoryBase working = RepositoryBase.RepositoryOf(services.Workspace, component);
                RepositoryBase committed = RepositoryBase.RepositoryOf(services.AlternateWorkspace, component);
                if (working == null || committed == null)
                {
                    continue;
                }
                foreach (RepositoryItem item in working.Items.ToList())
                {
                    if (BulkloadImporter != null && !BulkloadImporter.ProcessedItems.Contains(item.Identifier))
                    {
                        continue;
                    }
                    RepositoryItem before = committed.Find(item.Name);
                    string change = before == null ? "Added"
                        : item.SameContent(before) ? null
                        : item.End < before.End ? "Deleted" : "Changed";
                    if (change != null)
                    {
                        changes.Items.Add(new ListViewItem(new[] { component, item.Name, change }));
                    }
                }
            }
            Text = string.Format("View Changes - {0} changed items", changes.Items.Count);
        }
    }

    /// <summary>The base of the editor windows.</summary>
    public class WinFormBase : Form
    {
        /// <summary>True while the window holds edits that are not saved.</summary>
        public virtual bool Modified
        {
            get { return false; }
        }
    }

    /// <summary>Edits one definition; this stand-in shows the definition's properties.</summary>
    public class DefinitionEditorForm : WinFormBase
    {
        private readonly PropertyGrid properties = new PropertyGrid();

        public DefinitionEditorForm(ControlServices services)
        {
            Text = "Definition";
            ClientSize = new Size(400, 400);
            properties.Dock = DockStyle.Fill;
            Controls.Add(properties);
        }

        public Type ItemType { get; set; }

        public object ReferenceObject { get; set; }

        public IRepositoryItem DefinitionItem
        {
            get { return properties.SelectedObject as IRepositoryItem; }
            set { properties.SelectedObject = value; }
        }

        public IRepositoryItemBuilder DefinitionItemBuilder { get; set; }

        public bool InhibitSave { get; set; }
    }

    /// <summary>
    /// The Advanced Editor. It needs a licence, which it checks out from the licence server when
    /// it opens; without one it reports LicenseError and closes.
    /// </summary>
    public class AdvancedEditorForm : WinFormBase
    {
        private const string Feature = "Advanced Editor";
        private readonly DefinitionTreeViewer definitions = new DefinitionTreeViewer();
        private bool licensed;

        public AdvancedEditorForm(ControlServices services)
        {
            Text = Feature;
            ClientSize = new Size(600, 450);
            definitions.Dock = DockStyle.Fill;
            definitions.ControlServices = services;
            Controls.Add(definitions);
        }

        public bool ActiveDateManagedExternally { get; set; }

        public bool LicenseError { get; private set; }

        /// <summary>True when the editor may close; it holds no edits here, so it always may.</summary>
        public bool CanShutdown
        {
            get { return true; }
        }

        public void DoRefresh()
        {
            definitions.LoadData();
        }

        public void Shutdown()
        {
            CheckInLicense();
        }

        public void CheckInLicense()
        {
            if (licensed)
            {
                LicenseServer.CheckIn(Feature);
                licensed = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string reason;
            licensed = LicenseServer.CheckOut(Feature, out reason);
            if (!licensed)
            {
                LicenseError = true;
                BeginInvoke(new MethodInvoker(() =>
                {
                    MessageBox.Show(this, reason, Feature, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }));
            }
        }
    }

    /// <summary>Stand-in for the licence server. It always refuses; nothing can make it grant a licence.</summary>
    internal static class LicenseServer
    {
        public static bool CheckOut(string feature, out string reason)
        {
            reason = string.Format("No licence for the {0} could be obtained: the licence server refused the request.", feature);
            return false;
        }

        public static void CheckIn(string feature)
        {
        }
    }
}
