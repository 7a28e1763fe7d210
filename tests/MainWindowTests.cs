/*
 * Exercises the main bulk load window's menu handlers. Each test makes a temporary folder and
 * shows the window inside Gui.Run. It then registers answers for the dialogs that a handler will
 * open, calls the handler by name, and asserts on what those answers captured and on the form's
 * fields. Answers are registered before the handler call, because the dialogs open while that call
 * runs. Some tests reload per-user options after the run to prove they were written to storage.
 * The help and explorer tests set registry values or an environment variable and restore them in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Belnelia.Enterprise.BPC_BulkLoader.Tests
{
    /// <summary>
    /// Drives each choice of the getting-started wizard and checks which wizard, file or workspace
    /// it leads to, and that the opt-out is saved.
    /// </summary>
    public class GettingStartedTests
    {
        private const string Title = "Bulk Load Getting Started Wizard";

        /// <summary>Runs the wizard from the Help menu, choosing an option and filling its page.</summary>
        private static void RunWizard(BulkloadForm form, string choice, Action<Form> fillPage = null)
        {
            // The answer is registered first so the wizard is handled when the menu handler opens
            // it. It checks the choice, moves to that option's page, optionally fills the page and
            // advances again, then finishes.
            Gui.Answer(Title, wizard =>
            {
                Gui.Get<RadioButton>(wizard, choice).Checked = true;
                Gui.Press(wizard, "Next >");
                // Choices with no page to fill pass no callback, so only one Next is pressed
                // before Finish.
                if (fillPage != null)
                {
                    fillPage(wizard);
                    Gui.Press(wizard, "Next >");
                }
                Gui.Press(wizard, "Finish");
            });
            Gui.Call(form, "menuItemHelpGettingStartedWizard_Click", form, EventArgs.Empty);
        }

        [Fact]
        public void StartAddingDataLeadsToTheNewWorkbookWizard()
        {
            using (new TestFolder())
            using (new ExcelInstalled())
            {
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    // The new-workbook wizard is cancelled at once; the returned list only proves
                    // it was reached exactly once.
                    List<string> next = Gui.Answer("Create Bulk Load Excel File Wizard", wizard => Gui.Press(wizard, "Cancel"));
                    RunWizard(form, "radioButtonStartAddingData");
                    Assert.Single(next);
                });
            }
        }

        [Fact]
        public void MakeChangesOpensTheChosenFile()
        {
            using (TestFolder folder = new TestFolder())
            {
                string file = BulkLoadFiles.Write(folder, "changes.xml", BulkLoadFiles.Item("Class", "Valve"));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    // The invalid-path message is answered with OK and counted; the server-only
                    // name entered below must raise it exactly once.
                    List<string> refused = Gui.AnswerMessages("Invalid Path", "OK");
                    RunWizard(form, "radioButtonMakeChanges", wizard =>
                    {
                        // A bare server name is tried before the real path, so the wizard must
                        // refuse it and keep the page open.
                        Assert.True(Gui.RefusesName(wizard, "textBoxFilename", @"\\server"));
                        Gui.Get<TextBox>(wizard, "textBoxFilename").Text = file;
                    });
                    Assert.Single(refused);
                    // The expected path is lowercased because the form's file table is compared
                    // here by lowercase key.
                    Assert.Contains(file.ToLower(), form.bulkloadFileNames.Keys.Cast<string>());
                });
            }
        }

        [Theory]
        [InlineData("radioButtonLoadData", "Bulk Load Import Wizard")]
        [InlineData("radioButtonExportData", "Bulk Load Export Wizard")]
        public void ImportAndExportOpenTheChosenWorkspaceThenTheirWizard(string choice, string nextWizard)
        {
            using (TestFolder folder = new TestFolder())
            {
                // A single alias is created, so the open dialog's list has exactly the one item
                // selected at index 0.
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Gui.Answer("Open Workspace", dialog =>
                    {
                        Gui.Get<ListView>(dialog, "aliasList").Items[0].Selected = true;
                        Gui.Press(dialog, "OK");
                    });
                    // The predicate leaves out PartialExport forms with the same text, so only the
                    // full wizard is cancelled and counted.
                    List<string> next = Gui.Answer(f => f.Text == nextWizard && !(f is PartialExport), wizard => Gui.Press(wizard, "Cancel"));
                    // Select... on the wizard page opens the workspace dialog answered above,
                    // which picks the first alias.
                    RunWizard(form, choice, wizard => Gui.Press(wizard, "Select..."));
                    Assert.Equal("Plant", form.WorkspaceAlias);
                    Assert.NotNull(form.Workspace);
                    Assert.Single(next);
                });
            }
        }

        [Fact]
        public void DoNotShowAgainIsKeptAndObeyedAtTheNextStart()
        {
            using (new TestFolder())
            {
                Gui.Run(() =>
                {
                    // The answer ticks the opt-out box and cancels, so the setting is stored
                    // without running any choice.
                    List<string> shown = Gui.Answer(Title, wizard =>
                    {
                        Gui.Get<CheckBox>(wizard, "checkBoxDisableWizard").Checked = true;
                        Gui.Press(wizard, "Cancel");
                    });
                    BulkloadForm first = new BulkloadForm();
                    first.Show();
                    // Waiting until the wizard was answered and only this form is open ensures the
                    // start-up wizard has come and gone before closing.
                    Gui.Until(() => shown.Count == 1 && Application.OpenForms.Count == 1);
                    first.Close();

                    BulkloadForm second = new BulkloadForm();
                    bool secondShown = false;
                    // Shown is awaited so the second form has passed start-up; the count still
                    // being one proves the wizard was not shown again.
                    second.Shown += (sender, e) => secondShown = true;
                    second.Show();
                    Gui.Until(() => secondShown);
                    Assert.Single(shown);
                });
                // A fresh PerUserOptions is loaded after the run, so the flag is read from storage
                // and not from the form's memory.
                PerUserOptions saved = new PerUserOptions();
                saved.LoadConfigurationData();
                Assert.Equal(BulkloadForm.USER_OPTION_TRUE, saved.Values[BulkloadForm.OPT_SETTING_HIDE_START_WIZARD]);
            }
        }
    }

    public class OptionsTests
    {
        [Fact]
        public void OptionsShowWhatWasSavedAndOkKeepsTheChangesForTheForm()
        {
            using (new TestFolder())
            {
                // Standard is stored before the window opens and differs from the Synchronized
                // value chosen later, so the captured text shows what the dialog loaded.
                Options.Store(BulkloadForm.OPT_IMPORT_DFLT_IMPORT_TYPE, "Standard");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    string shownType = null;
                    Gui.Answer("Bulk Load Options", dialog =>
                    {
                        // Read before the combo box is changed, to record the value the dialog
                        // started with.
                        shownType = Gui.Get<ComboBox>(dialog, "comboBoxImportType").Text;
                        Gui.Get<ComboBox>(dialog, "comboBoxImportType").SelectedItem = "Synchronized";
                        Gui.Get<ComboBox>(dialog, "comboBoxDeletePolicy").SelectedItem = "Do not delete anything";
                        Gui.Get<CheckBox>(dialog, "checkBoxWriteErrorsToExcel").Checked = true;
                        Gui.Get<CheckBox>(dialog, "checkBoxUseColor").Checked = true;
                        Gui.Get<RadioButton>(dialog, "radioButtonWorkspacePrompt").Checked = true;
                        Gui.Press(dialog, "OK");
                    });
                    Gui.Call(form, "menuItemToolsOptions_Click", form, EventArgs.Empty);
                    Assert.Equal("Standard", shownType);
                    // After OK the form's private option fields must hold the new values; they are
                    // read by field name.
                    Assert.Equal("Synchronized", Gui.Get<string>(form, "optionImportDefaultImportType"));
                    Assert.Equal("Do not delete anything", Gui.Get<string>(form, "optionImportDefaultDeletePolicy"));
                    Assert.True(Gui.Get<bool>(form, "optionImportWriteErrorsToExcel"));
                    Assert.True(Gui.Get<bool>(form, "optionPromptToOpenWorkspace"));
                    Assert.True(Gui.Get<bool>(form, "colorsEnabled"));
                    Assert.True(Gui.Get<bool>(form, "optionHideGettingStartedWizard"));
                });
                // Only the delete policy and the workspace prompt are checked in storage; the
                // prompt is stored as the text True.
                PerUserOptions saved = new PerUserOptions();
                saved.LoadConfigurationData();
                Assert.Equal("Do not delete anything", saved.Values[BulkloadForm.OPT_IMPORT_DFLT_DELETE_POLICY]);
                Assert.Equal("True", saved.Values[BulkloadForm.OPT_WORKSPACE_OPEN_PROMPT]);
            }
        }
    }

    public class SessionLogAndWindowTests
    {
        [Fact]
        public void SaveListWritesTheLogAndClearListEmptiesIt()
        {
            using (TestFolder folder = new TestFolder())
            {
                string saved = folder.File("session.csv");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    // The save dialog is answered with a path inside the test folder so the
                    // written file can be read back.
                    Gui.AnswerFileDialog("Select Session Output File", saved, "Save");
                    Gui.Call(form, "saveListToolStripMenuItem_Click", form, EventArgs.Empty);
                    // Entries are written as quoted, comma-separated action and message; the
                    // start-up entry is looked for because it is there from the moment the window
                    // opens.
                    Assert.Contains("\"Application Start\",\"Bulk Load application has been started\"", File.ReadAllText(saved));

                    Gui.Call(form, "clearListToolStripMenuItem_Click", form, EventArgs.Empty);
                    // Clearing empties the backing DataTable itself, not only the grid.
                    Assert.Empty(Gui.Get<DataTable>(form, "dataTableSessionLog").Rows);
                });
            }
        }

        [Fact]
        public void OpenAndDoubleClickShowTheSelectedEntry()
        {
            using (new TestFolder())
            {
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    // A right-button press on column 1, row 0 selects that row, which the Open
                    // menu item then acts on.
                    Gui.Call(form, "dataGridViewSessionLog_CellMouseDown", form,
                        new DataGridViewCellMouseEventArgs(1, 0, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                    // Both paths write the entry to the console, so their output is captured as
                    // text and compared.
                    string opened = Gui.Console(() => Gui.Call(form, "openToolStripMenuItem_Click", form, EventArgs.Empty));
                    string clicked = Gui.Console(() => Gui.Call(form, "dataGridViewSessionLog_CellDoubleClick", form, new DataGridViewCellEventArgs(0, 0)));
                    Assert.Contains("Session Log Row: Time: ", opened);
                    Assert.Contains("Action: Application Start\nMessage: Bulk Load application has been started", opened);
                    Assert.Equal(opened, clicked);
                });
            }
        }

        [Fact]
        public void WindowMenuListsTheFilesHidesTheXmlViewerAndListsTheWindows()
        {
            using (TestFolder folder = new TestFolder())
            {
                string file = BulkLoadFiles.Write(folder, "view.xml", BulkLoadFiles.Item("Class", "Valve"));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Gui.AnswerFileDialog("Select Bulk Load File(s)", file, "Open");
                    Gui.Call(form, "menuItemFileOpen_Click", form, EventArgs.Empty);
                    // Single fails if no viewer or more than one is open, so exactly one XML
                    // viewer must exist.
                    Form viewer = Application.OpenForms.Cast<Form>().Single(f => f.Text == "XML Files");
                    Assert.True(viewer.Visible);

                    ToolStripMenuItem window = Gui.Get<ToolStripMenuItem>(form, "windowToolStripMenuItem");
                    // The Window menu fills its items when it opens, so the DropDownOpening
                    // handler runs before the items are read; the file appears numbered with an
                    // accelerator.
                    Gui.Call(form, "windowToolStripMenuItem_DropDownOpening", form, EventArgs.Empty);
                    Assert.Contains("&1 view.xml", window.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    Assert.True(Gui.Get<ToolStripMenuItem>(form, "menuItemWindowHideXml").Enabled);
                    Gui.Call(form, "menuItemWindowHideXml_Click", form, EventArgs.Empty);
                    Assert.False(viewer.Visible);

                    List<string> listed = new List<string>();
                    Gui.Answer("Windows", dialog =>
                    {
                        // The dialog's list holds the Form objects themselves; their titles are
                        // gathered before it is closed.
                        listed.AddRange(Gui.Get<ListBox>(dialog, "windows").Items.Cast<Form>().Select(f => f.Text));
                        Gui.Press(dialog, "Close");
                    });
                    Gui.Call(form, "windowsToolStripMenuItem_Click", form, EventArgs.Empty);
                    // With the XML viewer hidden, the main form is the only window listed.
                    Assert.Equal(new[] { form.Text }, listed);
                });
            }
        }
    }

    public class HelpAndToolsTests
    {
        /// <summary>
        /// Registry key under the current user where the help command finds its source; tests add
        /// values here and remove them afterwards.
        /// </summary>
        private const string HelpKey = @"Software\Belnelia\Bulkload";

        [Fact]
        public void AboutShowsTheProgramYearsAndVersion()
        {
            using (new TestFolder())
            {
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    List<string> texts = new List<string>();
                    Gui.Answer("About", dialog =>
                    {
                        // All label texts of one showing are joined into one string, so
                        // Assert.Single also proves the dialog appeared once.
                        texts.Add(string.Join("\n", Gui.All<Label>(dialog).Select(label => label.Text)));
                        Gui.Press(dialog, "OK");
                    });
                    Gui.Call(form, "menuItemHelpAbout_Click", form, EventArgs.Empty);
                    string about = Assert.Single(texts);
                    Assert.Contains(form.ProductAppName, about);
                    Assert.Contains("Version " + InstallationLocator.DisplayVersion, about);
                    Assert.Contains("2004-2026", about);
                });
            }
        }

        [Fact]
        public void HelpContentsShowsTheRegisteredHelpSource()
        {
            using (TestFolder folder = new TestFolder())
            {
                string source = folder.File("help.txt");
                File.WriteAllText(source, "How to load bulk data.");
                // CreateSubKey opens the key if it already exists, so other values under it are
                // left alone.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(HelpKey))
                {
                    key.SetValue("HelpSource", source);
                    key.SetValue("Extractor", "extract");
                }
                try
                {
                    Gui.Run(() =>
                    {
                        BulkloadForm form = Workspaces.Show();
                        Gui.Call(form, "menuItemHelpContents_Click", form, EventArgs.Empty);
                        // The help form is found by its title ending and must show the text of the
                        // registered source file.
                        Form help = Application.OpenForms.Cast<Form>().Single(f => f.Text.EndsWith(" Help"));
                        Assert.Equal("How to load bulk data.", help.Controls[0].Text);
                    });
                }
                finally
                {
                    // DeleteValue with false does not throw for an absent value, so cleanup still
                    // works if setup stopped partway.
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(HelpKey))
                    {
                        key.DeleteValue("HelpSource", false);
                        key.DeleteValue("Extractor", false);
                    }
                }
            }
        }

        [Fact]
        public void HelpContentsWithoutAHelpSourceShowsTheErrorForm()
        {
            using (new TestFolder())
            {
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    string message = null;
                    Gui.Answer("Error", dialog =>
                    {
                        // The error form is cast to read its Message property directly.
                        message = ((Belnelia.BPC.Windows.Controls.ExceptionDetailForm)dialog).Message;
                        Gui.Press(dialog, "OK");
                    });
                    Gui.Call(form, "menuItemHelpContents_Click", form, EventArgs.Empty);
                    Assert.Equal("Cannot show help window.  No help source was defined in the Windows Registry for this component.", message);
                });
            }
        }

        [Fact]
        public void OnlineDocumentationAndViewerNoticeAreShown()
        {
            using (new TestFolder())
            {
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    List<string> documentation = Gui.AnswerMessages("Online Documentation", "OK");
                    Gui.Call(form, "menuItemOnlineDocumentation_Click", form, EventArgs.Empty);
                    Assert.Single(documentation);
                    // The viewer notice is written to the console, so it is captured as console
                    // output.
                    string notice = Gui.Console(() => Gui.Call(form, "menuItemToolsViewer_Click", form, EventArgs.Empty));
                    Assert.Contains("Advanced Viewer: The Advanced Viewer is an unsupported tool", notice);
                });
            }
        }

        [Fact]
        public void AdvancedEditorIsRefusedItsLicenceAndClosesWhileTheProgramCarriesOn()
        {
            using (TestFolder folder = new TestFolder())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    // The editor is started with a workspace open, and the test checks that the
                    // refusal leaves that workspace open.
                    Workspaces.Open(form, "Plant");
                    List<string> refused = Gui.AnswerMessages("Advanced Editor", "OK");
                    Gui.Call(form, "menuItemToolsAdvEditor_Click", form, EventArgs.Empty);
                    // Both conditions are polled together because they need not hold when the
                    // handler returns.
                    Gui.Until(() => refused.Count == 1 && Gui.Get<object>(form, "editorForm") == null);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == "Advanced Editor");
                    Assert.NotNull(form.Workspace);
                    // The menu item is enabled again, so the editor can be tried once more.
                    Assert.True(Gui.Get<ToolStripMenuItem>(form, "menuItemToolsAdvEditor").Enabled);
                });
            }
        }

        [Fact]
        public void OpcUaModelStartsTheExplorerFromTheInstallFolder()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The explorer from the test output is copied into a subfolder of the test folder,
                // and the install variable points at that folder, so the handler has to find it
                // there.
                string explorer = Path.Combine(folder.File("AspenOPCUAExplorer"), "BelneLia.UA.Client.AC.OPCUAExplorer.exe");
                Directory.CreateDirectory(Path.GetDirectoryName(explorer));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BelneLia.UA.Client.AC.OPCUAExplorer.exe"), explorer);
                Environment.SetEnvironmentVariable("BULKLOAD_INSTALL_DIR", folder.Path);
                try
                {
                    Gui.Run(() =>
                    {
                        BulkloadForm form = Workspaces.Show();
                        Gui.Call(form, "menuItemOPCUAModelOpen_Click", form, EventArgs.Empty);
                    });
                    Process started = null;
                    // The program names the explorer with a backslash path, which MONO_IOMAP resolves.
                    Gui.Until(() => (started = Process.GetProcesses().FirstOrDefault(p => CommandLineOf(p).Contains("OPCUAExplorer.exe /"))) != null, 30);
                    // The command line must hold the test folder, proving the path came from the
                    // variable; the process is killed because it outlives the GUI run.
                    Assert.Contains(folder.Path, CommandLineOf(started));
                    started.Kill();
                }
                finally
                {
                    // Cleared in finally so later tests don't inherit the install folder.
                    Environment.SetEnvironmentVariable("BULKLOAD_INSTALL_DIR", null);
                }
            }
        }

        [Fact]
        public void OpcUaModelWithoutTheExplorerSaysItCannotBeFound()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The install folder is empty, so the explorer the handler looks for is missing.
                Environment.SetEnvironmentVariable("BULKLOAD_INSTALL_DIR", folder.Path);
                try
                {
                    Gui.Run(() =>
                    {
                        BulkloadForm form = Workspaces.Show();
                        List<string> texts = new List<string>();
                        // Messages with an empty caption are answered with OK and their text
                        // collected into texts.
                        Gui.AnswerMessages("", "OK", texts);
                        Gui.Call(form, "menuItemOPCUAModelOpen_Click", form, EventArgs.Empty);
                        Assert.Contains("OPCUA Explorer at location " + folder.Path, Assert.Single(texts));
                    });
                }
                finally
                {
                    Environment.SetEnvironmentVariable("BULKLOAD_INSTALL_DIR", null);
                }
            }
        }

        /// <summary>
        /// Reads a process's command line from the Linux proc file system, where arguments are
        /// separated by NUL characters. For example, mono NUL x.exe NUL becomes mono x.exe with a
        /// trailing space. Any failure, such as a process that has already exited, gives an empty
        /// string, so the search above skips that process.
        /// </summary>
        private static string CommandLineOf(Process process)
        {
            try
            {
                return File.ReadAllText("/proc/" + process.Id + "/cmdline").Replace('\0', ' ');
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
