/*
 * Builds workspace folders in a temporary test folder, opens them in the main window and drives
 * the window's menu handlers by reflection. Each test then checks the session log, the working
 * copy in memory, or the workspace.xml on disk. Workspaces.Create must run before Gui.Run, because
 * Show and Open expect the alias file to exist. Any dialog answer must be registered with
 * Gui.Answer before the handler that opens the dialog is called, so its timer is already polling
 * when the dialog appears. All form work runs inside Gui.Run, which rethrows failures from the
 * form thread and from dialog answers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Belnelia.BPC.Windows.Controls;
using Belnelia.Enterprise.Repository;
using Belnelia.Enterprise.Workspace;
using Xunit;

namespace Belnelia.Enterprise.BPC_BulkLoader.Tests
{
    /// <summary>Workspaces on disk and the main window working on them.</summary>
    public static class Workspaces
    {
        /// <summary>
        /// Pump references Equipment, and unit P-101 references Pump with a time of 2001-01-01, so
        /// it is visible only from that date on. Tests rename Equipment to Machine to leave Pump's
        /// reference pointing at nothing.
        /// </summary>
        public const string Plant = @"<Workspace Version='1.0'>
  <Component Name='Version' />
  <Component Name='Class'>
    <Item Name='Equipment' Id='1' />
    <Item Name='Pump' Id='2'><Property Name='Description'>Pumps</Property><Reference Component='Class' Name='Equipment' /></Item>
  </Component>
  <Component Name='Unit'>
    <Item Name='P-101' Id='3' Time='2001-01-01T00:00:00Z'><Reference Component='Class' Name='Pump' /></Item>
  </Component>
</Workspace>";

        public const string ThreeClasses = @"<Workspace Version='1.0'>
  <Component Name='Version' />
  <Component Name='Class'><Item Name='Equipment' Id='1' /><Item Name='Pump' Id='2' /><Item Name='Motor' Id='3' /></Component>
  <Component Name='Unit' />
</Workspace>";

        public const string Empty = "<Workspace><Component Name='Version' /><Component Name='Class' /><Component Name='Unit' /></Workspace>";

        /// <summary>A time after the data of these workspaces and files takes effect.</summary>
        public static readonly DateTime After = new DateTime(2000, 6, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Writes a workspace folder and lists it in the alias file of the test folder.</summary>
        public static string Create(TestFolder folder, string alias, string workspaceXml)
        {
            // Each workspace is a folder named after its alias inside the test folder, which
            // TestFolder sets BULKLOAD_WORKSPACES to.
            string path = folder.File(alias);
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, "workspace.xml"), workspaceXml);
            string aliases = folder.File("WorkspaceAliases.xml");
            // An existing alias file is loaded and appended to, so a second Create in the same
            // test folder keeps the first alias; the Path attribute is relative and equals the
            // folder name.
            XElement root = File.Exists(aliases) ? XElement.Load(aliases) : new XElement("WorkspaceAliases");
            root.Add(new XElement("Alias", new XAttribute("Name", alias), new XAttribute("Path", alias)));
            root.Save(aliases);
            return path;
        }

        /// <summary>Shows the main window without the start-up wizard and waits until it is idle.</summary>
        public static BulkloadForm Show()
        {
            // The option is written before the form is constructed, so the form starts without the
            // start-up wizard.
            Options.Store(BulkloadForm.OPT_SETTING_HIDE_START_WIZARD, BulkloadForm.USER_OPTION_TRUE);
            BulkloadForm form = new BulkloadForm();
            bool shown = false;
            // The handler is attached before Show so the event cannot be missed; Until pumps
            // messages until it fires.
            form.Shown += (sender, e) => shown = true;
            form.Show();
            Gui.Until(() => shown);
            return form;
        }

        /// <summary>Opens the alias the way Workspace > Open does, choosing it in the connection dialog.</summary>
        public static void Open(BulkloadForm form, string alias)
        {
            // The answer matches the alias row by exact text; Single throws on no match or
            // duplicates, in which case Gui records the exception, closes the dialog and Gui.Run
            // rethrows it.
            Gui.Answer("Open Workspace", dialog =>
            {
                Gui.Get<ListView>(dialog, "aliasList").Items.Cast<ListViewItem>().Single(row => row.Text == alias).Selected = true;
                Gui.Press(dialog, "OK");
            });
            Gui.Call(form, "menuItemWorkspaceOpen_Click", form, EventArgs.Empty);
        }

        /// <summary>Adds an item to the working copy, as an import would, so that there is something to save.</summary>
        public static void AddValve(BulkloadForm form)
        {
            // Id 9 is not used by any item in the sample workspaces, which use ids 1 to 3; the
            // single revision starts at DateTime.MinValue, the earliest possible date.
            RepositoryItem valve = new RepositoryItem("Class", "Valve") { Id = 9 };
            valve.Revisions.Add(new ItemRevision(DateTime.MinValue));
            Repository(form, "Class").Items.Add(valve);
            Gui.Set(form, "dataImported", true);
        }

        public static RepositoryBase Repository(BulkloadForm form, string component)
        {
            return RepositoryBase.RepositoryOf(form.Workspace, component);
        }

        public static List<string> Log(BulkloadForm form)
        {
            // Joins column 1 and column 2 with ": ", giving lines such as "Open Workspace:
            // Successfully opened workspace \"Plant\".", which is the shape the tests' expected
            // strings use.
            return Gui.Get<DataTable>(form, "dataTableSessionLog").Rows.Cast<DataRow>().Select(row => row[1] + ": " + row[2]).ToList();
        }

        public static List<string> ValidationRows(BulkloadForm form)
        {
            // Each grid row becomes its cell values joined by " | ", so one string can be checked
            // for both ends of a broken reference.
            ValidationExceptionViewer viewer = Gui.Get<ValidationExceptionViewer>(form, "validationExceptionViewer1");
            return Gui.Get<DataGridView>(viewer, "grid").Rows.Cast<DataGridViewRow>()
                .Select(row => string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
        }

        /// <summary>The items of a component as the store file holds them now.</summary>
        public static List<string> Committed(string workspaceFolder, string component)
        {
            // Reads the file on disk rather than the working copy, so it shows only what a Save
            // actually committed; Single throws if the component is absent or repeated.
            return XElement.Load(Path.Combine(workspaceFolder, "workspace.xml")).Elements("Component")
                .Single(c => (string)c.Attribute("Name") == component).Elements("Item").Select(i => (string)i.Attribute("Name")).ToList();
        }
    }

    public class WorkspaceJobTests
    {
        [Fact]
        public void OpenShowsTheWorkspaceAndEnablesItsCommands()
        {
            // Every test gets its own folder, and disposing it clears the environment variable and
            // deletes the folder after Gui.Run has returned.
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Assert.Equal("Plant", form.WorkspaceAlias);
                    Assert.StartsWith("Plant - ", form.Text);
                    // The expected order follows the item order in the Plant XML.
                    Assert.Equal(new[] { "Equipment", "Pump" }, Workspaces.Repository(form, "Class").Items.Select(i => i.Name));
                    Assert.True(Gui.Get<ToolStripMenuItem>(form, "menuItemFileImport").Enabled);
                    Assert.True(Gui.Get<ToolStripMenuItem>(form, "menuItemWorkspaceValidate").Enabled);
                    Assert.Equal("Plant", Gui.Get<TextBox>(form, "textBoxWorkspaceName").Text);
                    Assert.Contains("Open Workspace: Successfully opened workspace \"Plant\".", Workspaces.Log(form));
                });
            }
        }

        [Fact]
        public void SaveCommitsSoTheNextOpenSeesTheData()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The folder path is kept so that Committed can read the file after the save.
                string path = Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Workspaces.AddValve(form);
                    Gui.Call(form, "menuItemWorkspaceSave_Click", form, EventArgs.Empty);
                    Assert.Contains("Save Workspace: Successfully saved workspace \"Plant\" to the datastore.", Workspaces.Log(form));
                    Assert.Contains("Valve", Workspaces.Committed(path, "Class"));

                    // Closing and opening again reloads from the store, so finding Valve shows the
                    // commit persisted, not just the earlier working copy.
                    Gui.Call(form, "menuItemWorkspaceClose_Click", form, EventArgs.Empty);
                    Workspaces.Open(form, "Plant");
                    Assert.NotNull(Workspaces.Repository(form, "Class").Find("Valve"));
                });
            }
        }

        [Fact]
        public void ReloadDropsUncommittedChanges()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    // Pump is removed straight from the in-memory items, bypassing the form;
                    // Reload must bring it back from the store.
                    Workspaces.Repository(form, "Class").Items.RemoveAll(i => i.Name == "Pump");
                    Gui.Call(form, "menuItemWorkspaceReload_Click", form, EventArgs.Empty);
                    Assert.NotNull(Workspaces.Repository(form, "Class").Find("Pump"));
                });
            }
        }

        [Fact]
        public void ValidateListsAReferenceToAMissingItem()
        {
            using (TestFolder folder = new TestFolder())
            {
                // With Equipment renamed to Machine, Pump's reference to Class/Equipment has no
                // target, so validation reports exactly one row naming both Class/Pump and
                // Class/Equipment.
                Workspaces.Create(folder, "Plant", Workspaces.Plant.Replace("Name='Equipment' Id='1' /", "Name='Machine' Id='1' /"));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Gui.Call(form, "menuItemWorkspaceValidate_Click", form, EventArgs.Empty);
                    Assert.Contains("Manual Workspace Validation: Validation complete with errors.", Workspaces.Log(form));
                    string row = Assert.Single(Workspaces.ValidationRows(form));
                    Assert.Contains("Class/Pump", row);
                    Assert.Contains("Class/Equipment", row);
                    // After validation with errors, the results tab is expected to show image
                    // index 0.
                    Assert.Equal(0, Gui.Get<TabPage>(form, "tabPageValidationResults").ImageIndex);
                });
            }
        }

        [Fact]
        public void CloseLeavesNoWorkspaceOpen()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    // The title is captured before Open so the test can check that Close restores
                    // it.
                    string title = form.Text;
                    Workspaces.Open(form, "Plant");
                    Gui.Call(form, "menuItemWorkspaceClose_Click", form, EventArgs.Empty);
                    Assert.Null(form.Workspace);
                    Assert.Equal(title, form.Text);
                    Assert.False(Gui.Get<ToolStripMenuItem>(form, "menuItemFileImport").Enabled);
                    Assert.Contains("Close Workspace: Successfully closed workspace \"Plant\".", Workspaces.Log(form));
                });
            }
        }

        [Fact]
        public void ActiveDateShowsTheItemsAsOfTheNewDate()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    // Units are read through ControlServices, which yields the items for the
                    // active date; at first the list is empty, because P-101 only takes effect on
                    // 2001-01-01.
                    Func<List<string>> units = () => ((IEnumerable<RepositoryItem>)Gui.Get<ControlServices>(form, "ControlServices")
                        .GetCollection(ComponentTypes.Of("Unit"))).Select(i => i.Name).ToList();
                    Assert.Empty(units());

                    Gui.Answer("Change Active Date", dialog =>
                    {
                        // The picker gets local midnight of 2001-06-01, and the form is expected
                        // to store it converted to UTC; that date is after P-101's time, so P-101
                        // appears.
                        Gui.Get<DateTimePicker>(dialog, "picker").Value = new DateTime(2001, 6, 1);
                        Gui.Press(dialog, "OK");
                    });
                    Gui.Call(form, "statusBarActiveDate_DoubleClick", form, EventArgs.Empty);
                    Assert.Equal(new DateTime(2001, 6, 1).ToUniversalTime(), Gui.Get<DateTime>(form, "activeDate"));
                    Assert.Equal(new[] { "P-101" }, units());
                });
            }
        }

        [Fact]
        public void ViewChangesListsWhatDiffersFromTheCommittedWorkspace()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    RepositoryItem pump = Workspaces.Repository(form, "Class").Find("Pump");
                    // Giving Pump an end date in the working copy is expected to appear in the
                    // change viewer as a single row: Class, Pump, Deleted.
                    pump.End = new DateTime(2005, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    Gui.Call(form, "menuItemWorkspaceViewChanges_Click", form, EventArgs.Empty);
                    // The viewer is looked up among the open forms after the handler returns, and
                    // Single requires exactly one whose title starts with "View Changes".
                    Form viewer = Application.OpenForms.Cast<Form>().Single(f => f.Text.StartsWith("View Changes"));
                    ListViewItem change = Gui.Get<ListView>(viewer, "changes").Items.Cast<ListViewItem>().Single();
                    Assert.Equal(new[] { "Class", "Pump", "Deleted" }, change.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                });
            }
        }

        /// <summary>
        /// The first case asks for an alias that is not in the alias file; the Plant folder is
        /// still created there so that the alias file exists. The second case opens a file without
        /// a Version component.
        /// </summary>
        [Theory]
        [InlineData("Missing", null, "is not configured")]
        [InlineData("Plant", "<Workspace><Component Name='Class' /></Workspace>", "The required Version component is missing")]
        public void OpenFailuresAreLoggedAndLeaveNoWorkspace(string alias, string workspaceXml, string expected)
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", workspaceXml ?? Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    // WorkspaceOpen is called directly, bypassing the dialog; a failed open must
                    // return false, leave Workspace null and reset WorkspaceAlias to an empty
                    // string.
                    Assert.False(form.WorkspaceOpen(alias, null, false));
                    Assert.Null(form.Workspace);
                    Assert.Equal("", form.WorkspaceAlias);
                    Assert.Contains(Workspaces.Log(form), line => line.Contains(expected));
                });
            }
        }
    }

    public class WorkspaceSaveRuleTests
    {
        /// <summary>
        /// The fragment of the Plant XML that declares Equipment; replacing it with Machine breaks
        /// Pump's reference.
        /// </summary>
        private const string Dangling = "Name='Equipment' Id='1' /";

        [Fact]
        public void SaveIsRefusedWhileTheWorkspaceHasValidationErrors()
        {
            using (TestFolder folder = new TestFolder())
            {
                // With a validation error in the store, Save must leave the file without Valve and
                // show the one error row.
                string path = Workspaces.Create(folder, "Plant", Workspaces.Plant.Replace(Dangling, "Name='Machine' Id='1' /"));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Workspaces.AddValve(form);
                    Gui.Call(form, "menuItemWorkspaceSave_Click", form, EventArgs.Empty);
                    Assert.DoesNotContain("Valve", Workspaces.Committed(path, "Class"));
                    Assert.Single(Workspaces.ValidationRows(form));
                });
            }
        }

        [Fact]
        public void InvalidDataIsCommittedAfterConfirmationWhereTheWorkspaceAllowsIt()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The AllowInvalidData attribute on the root element is what lets this workspace
                // commit invalid data after confirmation.
                string path = Workspaces.Create(folder, "Plant", Workspaces.Plant.Replace(Dangling, "Name='Machine' Id='1' /")
                    .Replace("<Workspace Version='1.0'>", "<Workspace Version='1.0' AllowInvalidData='true'>"));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Workspaces.AddValve(form);
                    // The answerer is registered before Save, and the returned list collects the
                    // texts of the answered boxes, so Single proves the confirmation was asked
                    // exactly once.
                    List<string> asked = Gui.AnswerMessages("Confirm Committing Invalid Data", "OK");
                    Gui.Call(form, "menuItemWorkspaceSave_Click", form, EventArgs.Empty);
                    Assert.Single(asked);
                    Assert.Contains("Valve", Workspaces.Committed(path, "Class"));
                });
            }
        }

        [Fact]
        public void SaveWritesNothingWhenAnotherProcessCommittedFirst()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Workspaces.AddValve(form);
                    // The working copy gets two changes, a new Valve and an emptied Unit
                    // component; the file is then overwritten with version 1.1, as another process
                    // committing first would do.
                    Workspaces.Repository(form, "Unit").Items.Clear();
                    File.WriteAllText(Path.Combine(path, "workspace.xml"), Workspaces.Plant.Replace("Version='1.0'", "Version='1.1'"));
                    Gui.Call(form, "menuItemWorkspaceSave_Click", form, EventArgs.Empty);
                    // Save must detect that the store changed, log it, and write neither change,
                    // so Valve is absent and P-101 is still on disk.
                    Assert.Contains(Workspaces.Log(form), line => line.Contains("may have been modified by another process"));
                    Assert.DoesNotContain("Valve", Workspaces.Committed(path, "Class"));
                    Assert.Equal(new[] { "P-101" }, Workspaces.Committed(path, "Unit"));
                });
            }
        }
    }
}
