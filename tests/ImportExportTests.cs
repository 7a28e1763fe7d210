/*
 * Covers importing and exporting bulk-load XML files through the main form. BulkLoadFiles builds
 * transaction files from Item and Reference fragments, drives the import and export wizards, calls
 * the form's import directly, waits for the import thread, and flattens repository items into
 * sortable strings. The job tests round-trip data between a Plant workspace and an empty Copy. The
 * rule tests check synchronize and delete policies, rejected items, id assignment, advanced
 * options, partial export and export notes. Each test creates its workspaces in a TestFolder and
 * runs its form steps inside Gui.Run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Belnelia.Enterprise.Repository;
using Xunit;

namespace Belnelia.Enterprise.BPC_BulkLoader.Tests
{
    public static class BulkLoadFiles
    {
        /// <summary>
        /// The transaction root and its items are written in this namespace; a root without it is
        /// refused (see AFileThatIsNotABulkLoadTransaction).
        /// </summary>
        public const string Namespace = "http://www.vendor.example/namespace/bpc/bulkload";

        /// <summary>Writes a bulk-load XML file of the items given as Item elements.</summary>
        public static string Write(TestFolder folder, string name, string items, string time = "2000-01-02T00:00:00Z")
        {
            string path = folder.File(name);
            // Fragments are inserted as raw, unescaped text, so names and content must already be
            // valid XML; single-quoted attributes let them sit inside the format string.
            File.WriteAllText(path, string.Format("<Transaction xmlns='{0}' Time='{1}'>{2}</Transaction>", Namespace, time, items));
            return path;
        }

        public static string Item(string component, string name, string content = "")
        {
            // Content holds child elements such as Property or the References block that Reference
            // builds, which has a single entry.
            return string.Format("<Item Component='{0}' Name='{1}'>{2}</Item>", component, name, content);
        }

        public static string Reference(string component, string name)
        {
            return string.Format("<References><Reference Component='{0}' Name='{1}' /></References>", component, name);
        }

        /// <summary>Imports the open files the way File > Import does, through the wizard's pages.</summary>
        public static void ImportWithWizard(BulkloadForm form, Action<Form> setOptions = null)
        {
            // Two Next presses reach the options page, where setOptions may change controls before
            // the last Next and Finish.
            Gui.Answer("Bulk Load Import Wizard", wizard =>
            {
                Gui.Press(wizard, "Next >");
                Gui.Press(wizard, "Next >");
                if (setOptions != null)
                {
                    setOptions(wizard);
                }
                Gui.Press(wizard, "Next >");
                Gui.Press(wizard, "Finish");
            });
            // The import runs on the form's import thread, so the helper waits for it before
            // returning.
            Gui.Call(form, "menuItemFileImport_Click", form, EventArgs.Empty);
            WaitForImport(form);
        }

        /// <summary>Waits until no import runs and the form is idle again.</summary>
        /// <summary>Exports the workspace the way File > Export does, through the wizard's pages.</summary>
        public static void ExportWithWizard(BulkloadForm form, string path, string refusedName = null)
        {
            // The first Next leaves the introduction. An optional name that must be refused is
            // tried on the file page before the real path is entered.
            Gui.Answer("Bulk Load Export Wizard", wizard =>
            {
                Gui.Press(wizard, "Next >");
                if (refusedName != null)
                {
                    // The wizard stays on the file page.
                    Gui.Get<TextBox>(wizard, "textBoxFilename").Text = refusedName;
                    Gui.Press(wizard, "Next >");
                }
                Gui.Get<TextBox>(wizard, "textBoxFilename").Text = path;
                Gui.Press(wizard, "Next >");
                Gui.Press(wizard, "Next >");
                Gui.Press(wizard, "Finish");
            });
            // No wait follows, unlike the import, and the tests read the exported file straight
            // after this call.
            Gui.Call(form, "menuItemFileExport_Click", form, EventArgs.Empty);
        }

        public static void WaitForImport(BulkloadForm form)
        {
            // Polls until both conditions hold: the importThread field is null and the current
            // activity reads Idle.
            Gui.Until(() => Gui.Get<Thread>(form, "importThread") == null && Gui.Get<object>(form, "currentActivity").ToString() == "Idle");
        }

        /// <summary>Imports files with the given settings, as BulkloadImport does for the wizard and the batch run.</summary>
        public static void Import(BulkloadForm form, string importType, string deletePolicy, params string[] files)
        {
            // Keyed by lower-cased path, like the form's own file list. Hashtable.Add throws
            // ArgumentException if the same file is passed twice in any letter case.
            Hashtable list = new Hashtable();
            foreach (string file in files)
            {
                list.Add(file.ToLower(), new BulkloadFileInfo(file));
            }
            // Goes straight to BulkloadImport with the given import type and delete policy,
            // skipping the wizard. The final null passes no advanced options.
            Gui.Call(form, "BulkloadImport", list, false, importType, deletePolicy, false, true, null);
            WaitForImport(form);
        }

        /// <summary>Each item as "Component/Name" with its properties and references, as of the time.</summary>
        public static List<string> Describe(IEnumerable<RepositoryItem> items, DateTime time)
        {
            // Items that do not exist at the time are skipped. Each line is the identifier, the
            // properties as Key=Value, then the references after an arrow; for example,
            // Class/Valve with a Description of Valves and no references gives "Class/Valve
            // Description=Valves -> ". Sorting makes the comparison independent of repository
            // order.
            return items.Where(i => i.AsOf(time) != null).Select(i => i.Identifier + " " + string.Join(",", i.AsOf(time).Properties.Select(p => p.Key + "=" + p.Value))
                + " -> " + string.Join(",", i.AsOf(time).References)).OrderBy(s => s).ToList();
        }
    }

    public class ImportExportJobTests
    {
        /// <summary>
        /// Items from two files reach the open repository in one import, but the workspace file on
        /// disk changes only when Save is used.
        /// </summary>
        [Fact]
        public void ImportedFilesStayUncommittedUntilSave()
        {
            using (TestFolder folder = new TestFolder())
            {
                string path = Workspaces.Create(folder, "Plant", Workspaces.Plant);
                string valves = BulkLoadFiles.Write(folder, "valves.xml", BulkLoadFiles.Item("Class", "Valve", "<Property Name='Description'>Valves</Property>"));
                // V-1 refers to Valve from the other file, so the reference must resolve across
                // files within one import.
                string units = BulkLoadFiles.Write(folder, "units.xml", BulkLoadFiles.Item("Unit", "V-1", BulkLoadFiles.Reference("Class", "Valve")));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Gui.Call(form, "BulkloadFileAdd", valves);
                    Gui.Call(form, "BulkloadFileAdd", units);
                    BulkLoadFiles.ImportWithWizard(form);
                    Assert.Contains("Import: Successfully imported the selected Bulk Load files.", Workspaces.Log(form));
                    Assert.NotNull(Workspaces.Repository(form, "Unit").Find("V-1"));
                    // Committed reads the saved workspace, which still lacks Valve after the
                    // import.
                    Assert.DoesNotContain("Valve", Workspaces.Committed(path, "Class"));
                    // The unsaved change enables the Save menu item.
                    Assert.True(Gui.Get<ToolStripMenuItem>(form, "menuItemWorkspaceSave").Enabled);

                    Gui.Call(form, "menuItemWorkspaceSave_Click", form, EventArgs.Empty);
                    Assert.Contains("Valve", Workspaces.Committed(path, "Class"));
                    Assert.Contains("V-1", Workspaces.Committed(path, "Unit"));
                });
            }
        }

        [Fact]
        public void ExportedFileImportsBackToTheSameItems()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Workspaces.Create(folder, "Copy", Workspaces.Empty);
                string exported = folder.File("plant.xml");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    DateTime time = Gui.Get<DateTime>(form, "activeDate");
                    List<string> original = BulkLoadFiles.Describe(Workspaces.Repository(form, "Class").Items.Concat(Workspaces.Repository(form, "Unit").Items), time);
                    // The first name tried, a bare server share, must be refused with one Invalid
                    // Path message before the real path is accepted.
                    List<string> refused = Gui.AnswerMessages("Invalid Path", "OK");
                    BulkLoadFiles.ExportWithWizard(form, exported, @"\\server");
                    Assert.Single(refused);
                    Assert.Contains(string.Format("Export: Successfully exported workspace to file \"{0}\".", exported), Workspaces.Log(form));

                    Gui.Call(form, "menuItemWorkspaceClose_Click", form, EventArgs.Empty);
                    Workspaces.Open(form, "Copy");
                    Gui.Call(form, "BulkloadFileAdd", exported);
                    BulkLoadFiles.ImportWithWizard(form);
                    List<string> copied = BulkLoadFiles.Describe(Workspaces.Repository(form, "Class").Items.Concat(Workspaces.Repository(form, "Unit").Items), time);
                    Assert.Equal(original, copied);
                    // The count keeps two equal but empty lists from passing the comparison.
                    Assert.Equal(2, original.Count);
                });
            }
        }

        [Fact]
        public void AFileWithABadItemShowsTheErrorInTheValidationResults()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                string bad = BulkLoadFiles.Write(folder, "bad.xml", BulkLoadFiles.Item("Unit", "V-2", BulkLoadFiles.Reference("Class", "Nothing")));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Gui.Call(form, "BulkloadFileAdd", bad);
                    BulkLoadFiles.ImportWithWizard(form);
                    // There must be exactly one row; its columns are source, file name, item
                    // identifier and message.
                    string row = Assert.Single(Workspaces.ValidationRows(form));
                    Assert.Equal("Validation | bad.xml | Unit/V-2 | Unit/V-2 refers to Class/Nothing, which does not exist.", row);
                    Assert.Equal(0, Gui.Get<TabPage>(form, "tabPageValidationResults").ImageIndex);
                    // The failing Unit is not added, and the form counts one import error.
                    Assert.Null(Workspaces.Repository(form, "Unit").Find("V-2"));
                    Assert.Equal(1, Gui.Get<int>(form, "importErrorCount"));
                });
            }
        }
    }

    public class ImportRuleTests
    {
        /// <summary>
        /// The file keeps Equipment and marks Pump for deletion. Standard keeps every class.
        /// Synchronized with As specified removes only the marked Pump, Delete if missing also
        /// removes Motor because the file omits it, and Do not delete keeps all three.
        /// </summary>
        [Theory]
        [InlineData("Standard", "As specified in file", "Equipment,Motor,Pump")]
        [InlineData("Synchronized", "As specified in file", "Equipment,Motor")]
        [InlineData("Synchronized", "Delete if missing in file", "Equipment")]
        [InlineData("Synchronized", "Do not delete anything", "Equipment,Motor,Pump")]
        public void SynchronizeDeletesAsTheDeletePolicySays(string importType, string deletePolicy, string remaining)
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.ThreeClasses);
                string file = BulkLoadFiles.Write(folder, "sync.xml", BulkLoadFiles.Item("Class", "Equipment") + "<Item Component='Class' Name='Pump' Delete='true' />");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    BulkLoadFiles.Import(form, importType, deletePolicy, file);
                    // Names are read as of Workspaces.After and sorted, so the joined string
                    // matches the expected order.
                    Assert.Equal(remaining, string.Join(",", Workspaces.Repository(form, "Class").AsOf(Workspaces.After).Select(i => i.Name).OrderBy(n => n)));
                });
            }
        }

        /// <summary>
        /// An unknown component and the Version component get the same message. A bad item is left
        /// out while Good is still imported, except for an unreadable Begin time, which stops the
        /// whole file.
        /// </summary>
        [Theory]
        [InlineData("<Item Component='Nowhere' Name='X' />", "Nowhere/X: the workspace has no component \"Nowhere\".", true)]
        [InlineData("<Item Component='Version' Name='X' />", "Version/X: the workspace has no component \"Version\".", true)]
        [InlineData("<Item Component='Class' Name='' />", "The item of component \"Class\" has no name.", true)]
        [InlineData("<Item Component='Class' Name='X' /><Item Component='Class' Name='X' />", "Class/X is given more than once.", true)]
        [InlineData("<Item Component='Class' Name='X' Begin='soon' />", "The Begin attribute \"soon\" is not a time.", false)]
        public void BadItemsAreReportedWithTheirFileAndLeftOut(string items, string message, bool othersImported)
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.ThreeClasses);
                string file = BulkLoadFiles.Write(folder, "bad.xml", items + BulkLoadFiles.Item("Class", "Good"));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    BulkLoadFiles.Import(form, "Standard", "", file);
                    // Only the first validation row is checked; it must name the file and carry
                    // the message.
                    string row = Workspaces.ValidationRows(form).First();
                    Assert.Contains("| bad.xml |", row);
                    Assert.Contains(message, row);
                    Assert.Equal(othersImported, Workspaces.Repository(form, "Class").Find("Good") != null);
                    // X is never added, even in the row where it appears twice.
                    Assert.Null(Workspaces.Repository(form, "Class").Find("X"));
                });
            }
        }

        [Fact]
        public void AFileThatIsNotABulkLoadTransactionIsRefusedBeforeTheImport()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.ThreeClasses);
                string file = folder.File("other.xml");
                // The root has no bulk-load namespace, so the file is refused while the import
                // time is checked and the import is logged as cancelled.
                File.WriteAllText(file, "<Transaction Time='2000-01-02T00:00:00Z' />");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    BulkLoadFiles.Import(form, "Standard", "", file);
                    List<string> log = Workspaces.Log(form);
                    Assert.Contains("Check Import Time: Unrecognized Element in XML file.", log);
                    Assert.Contains("Import: The import operation was cancelled by the user.", log);
                });
            }
        }

        [Fact]
        public void AFileThatCannotBeReadFailsTheImportAndLeavesTheFormIdle()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.ThreeClasses);
                string file = BulkLoadFiles.Write(folder, "gone.xml", BulkLoadFiles.Item("Class", "Valve"));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Gui.Call(form, "BulkloadFileAdd", file);
                    // Deleting the file after BulkloadFileAdd keeps its entry in the form's list
                    // while the file itself is gone.
                    File.Delete(file);
                    // Passes the form's own list. The failure message names the step, here the
                    // validation of that file.
                    Gui.Call(form, "BulkloadImport", form.bulkloadFileNames, false, "Standard", "", false, true, null);
                    Assert.Contains(Workspaces.Log(form), line => line.StartsWith("Import: Failed to import files during step \"Validating 'gone.xml'\"."));
                    // The form must be back to Idle after the failure.
                    Assert.Equal("Idle", Gui.Get<object>(form, "currentActivity").ToString());
                });
            }
        }

        /// <summary>
        /// The two new ids are 4 and 5. In document order, V-1 is listed first and gets 4, and
        /// Valve gets 5. In processing order, Valve, which V-1 refers to, is handled first and gets
        /// 4.
        /// </summary>
        [Theory]
        [InlineData(BulkloadIdAssignmentMode.DocumentOrder, 4, 5)]
        [InlineData(BulkloadIdAssignmentMode.ProcessingOrder, 5, 4)]
        public void NewItemsGetIdsInTheChosenOrder(BulkloadIdAssignmentMode mode, int unitId, int valveId)
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.ThreeClasses);
                string file = BulkLoadFiles.Write(folder, "ids.xml",
                    BulkLoadFiles.Item("Unit", "V-1", BulkLoadFiles.Reference("Class", "Valve")) + BulkLoadFiles.Item("Class", "Valve"));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    // Sets the form's id mode field directly before the import reads it.
                    Gui.Set(form, "idAssignmentMode", mode);
                    BulkLoadFiles.Import(form, "Standard", "", file);
                    Assert.Equal(unitId, Workspaces.Repository(form, "Unit").Find("V-1").Id);
                    Assert.Equal(valveId, Workspaces.Repository(form, "Class").Find("Valve").Id);
                });
            }
        }

        [Fact]
        public void AdvancedOptionsKeepTheIdsAndTimesTheFileGives()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.ThreeClasses);
                // The item gives its own Id and its own Begin and End times.
                string file = BulkLoadFiles.Write(folder, "advanced.xml",
                    "<Item Component='Class' Name='Valve' Id='42' Begin='2000-03-01T00:00:00Z' End='2000-09-01T00:00:00Z' />");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Hashtable list = new Hashtable { { file.ToLower(), new BulkloadFileInfo(file) } };
                    // Advanced options take the place of the null that Import passes; with these
                    // flags the file's id and times are kept.
                    Gui.Call(form, "BulkloadImport", list, false, "Standard", "", false, true, new AdvancedImportOptions(true, false, true, true, true));
                    BulkLoadFiles.WaitForImport(form);
                    RepositoryItem valve = Workspaces.Repository(form, "Class").Find("Valve");
                    Assert.Equal(42, valve.Id);
                    // The item keeps a single revision stamped with the Begin time, and its End
                    // comes from the file.
                    Assert.Equal(new DateTime(2000, 3, 1, 0, 0, 0, DateTimeKind.Utc), valve.Revisions.Single().Time);
                    Assert.Equal(new DateTime(2000, 9, 1, 0, 0, 0, DateTimeKind.Utc), valve.End);
                });
            }
        }
    }

    public class ExportRuleTests
    {
        [Fact]
        public void PartialExportWritesOnlyTheChosenItems()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                string exported = folder.File("partial.xml");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    // Both dialogs are answered by type. The partial-export dialog opens from the
                    // export wizard's partialExport button, so its answer is registered first.
                    Gui.Answer(dialog => dialog is PartialExport, dialog =>
                    {
                        TreeView tree = Gui.Get<TreeView>(Gui.Get<Control>(dialog, "definitionTreeViewer"), "tree");
                        // With the Class node selected, the Pump row is picked in the grid and
                        // moved to the export set.
                        tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Class");
                        DataGridView grid = Gui.Get<DataGridView>(Gui.Get<Control>(dialog, "definitionGridViewer"), "grid");
                        grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Pump").Selected = true;
                        Gui.Get<Button>(dialog, "moveToExport").PerformClick();
                        Gui.Press(dialog, "Accept");
                    });
                    Gui.Answer(dialog => dialog is ExportWizard, dialog =>
                    {
                        Gui.Press(dialog, "Next >");
                        Gui.Get<TextBox>(dialog, "textBoxFilename").Text = exported;
                        Gui.Press(dialog, "Next >");
                        Gui.Get<Button>(dialog, "partialExport").PerformClick();
                        Gui.Press(dialog, "Next >");
                        Gui.Press(dialog, "Finish");
                    });
                    Gui.Call(form, "menuItemFileExport_Click", form, EventArgs.Empty);
                    XNamespace ns = BulkLoadFiles.Namespace;
                    // Only Pump appears, although Plant also holds Equipment.
                    Assert.Equal(new[] { "Pump" }, XElement.Load(exported).Elements(ns + "Item").Select(i => (string)i.Attribute("Name")));
                });
            }
        }

        [Theory]
        [InlineData(false, "2000-01-02T00:00:00Z")]
        [InlineData(true, null)]
        public void ExportWritesNotesAndLeavesOutAuditInfoOnRequest(bool excludeAuditInfo, string begin)
        {
            using (TestFolder folder = new TestFolder())
            {
                // Gives Equipment a revision time, so there is a Begin value to export or to leave
                // out.
                Workspaces.Create(folder, "Plant", Workspaces.Plant.Replace("<Item Name='Equipment' Id='1' />", "<Item Name='Equipment' Id='1' Time='2000-01-02T00:00:00Z' />"));
                string exported = folder.File("notes.xml");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    DateTime time = new DateTime(2000, 6, 1, 0, 0, 0, DateTimeKind.Utc);
                    // Calls the export directly at a later time than that revision, with the
                    // exclude-audit flag from the row and a comment split by \n.
                    Gui.Call(form, "BulkloadExport", new BulkloadFileInfo(exported), time, false, false, false, true, excludeAuditInfo, "First note\nSecond note", false, null);
                    XNamespace ns = BulkLoadFiles.Namespace;
                    XElement equipment = XElement.Load(exported).Elements(ns + "Item").First(i => (string)i.Attribute("Name") == "Equipment");
                    // With audit info excluded, Begin is absent and the attribute reads as null.
                    Assert.Equal(begin, (string)equipment.Attribute("Begin"));
                    // The comment read back has the platform newline in place of \n.
                    Assert.Equal("First note" + Environment.NewLine + "Second note", form.GetFileComment(exported));
                });
            }
        }
    }
}
