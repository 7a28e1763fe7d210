/*
 * Drives the Excel workbook features end to end through the main form. ExcelInstalled writes or
 * removes the per-user App Paths registry entry for excel.exe. Workbooks writes and reads workbook
 * files as XML and walks the new-workbook wizard. The test classes combine these with the
 * workspace, bulk-load file and batch helpers. Each test makes its own TestFolder, sets the Excel
 * entry for its duration and runs its form steps inside Gui.Run, then checks log lines, workbook
 * contents and repository items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace Belnelia.Enterprise.BPC_BulkLoader.Tests
{
    /// <summary>Registers the Excel stand-in program, as "EXCEL /regserver" does.</summary>
    public sealed class ExcelInstalled : IDisposable
    {
        /// <summary>
        /// When this per-user key is absent, the program logs that it could not create an Excel
        /// instance (see OpeningAWorkbookChecksItsVersion).
        /// </summary>
        private const string AppPathsKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\excel.exe";

        public ExcelInstalled(bool installed = true)
        {
            // Any leftover entry is removed first, so passing false really leaves Excel
            // unregistered; the false argument keeps DeleteSubKeyTree from throwing when the key
            // is missing.
            Registry.CurrentUser.DeleteSubKeyTree(AppPathsKey, false);
            if (installed)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppPathsKey))
                {
                    // The empty value name sets the key's default value, which holds the full path
                    // of EXCEL.exe in the test output folder.
                    key.SetValue("", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EXCEL.exe"));
                }
            }
        }

        public void Dispose()
        {
            // Removes the entry whether or not the constructor created it, so no test leaves it
            // behind.
            Registry.CurrentUser.DeleteSubKeyTree(AppPathsKey, false);
        }
    }

    public static class Workbooks
    {
        /// <summary>
        /// Only the transaction and its Item elements use the bulk-load namespace; Workbook, Data
        /// and Results have none.
        /// </summary>
        private static readonly XNamespace BulkLoad = BulkLoadFiles.Namespace;

        public static string Write(TestFolder folder, string name, string versionInfo, string items = null)
        {
            string path = folder.File(name);
            // The workbook is plain XML. VersionInfo is what the program validates on open, and
            // SupportsImportXmlFile is always written as false.
            XElement workbook = new XElement("Workbook", new XAttribute("VersionInfo", versionInfo), new XAttribute("SupportsImportXmlFile", false));
            if (items != null)
            {
                // Items are raw XML text wrapped in a Transaction with a fixed time, the same
                // layout BulkLoadFiles.Write uses for plain files.
                workbook.Add(new XElement("Data", XElement.Parse(string.Format("<Transaction xmlns='{0}' Time='2000-01-02T00:00:00Z'>{1}</Transaction>", BulkLoadFiles.Namespace, items))));
            }
            workbook.Save(path);
            return path;
        }

        /// <summary>The names of the items the workbook's data holds, in order.</summary>
        public static List<string> Items(string path)
        {
            XElement data = XElement.Load(path).Element("Data");
            // Descendants finds Item elements at any depth under Data; a workbook written without
            // items has no Data element and yields an empty list.
            return data == null ? new List<string>() : data.Descendants(BulkLoad + "Item").Select(i => (string)i.Attribute("Name")).ToList();
        }

        /// <summary>Creates a workbook the way File > New Excel Workbook does, with the preload choice given.</summary>
        public static void CreateWithWizard(BulkloadForm form, string path, string preloadChoice, int excelVersion = 0)
        {
            // The answer is registered before the menu call below opens the wizard. The three Next
            // presses move past the introduction, file-name and preload pages, and Finish then
            // creates the workbook.
            Gui.Answer("Create Bulk Load Excel File Wizard", wizard =>
            {
                if (excelVersion != 0)
                {
                    // As if that Excel version were the one installed.
                    Gui.Set(wizard, "InstalledExcelVersion", excelVersion);
                }
                Gui.Press(wizard, "Next >");
                Gui.Get<TextBox>(wizard, "txtFilename").Text = path;
                Gui.Press(wizard, "Next >");
                Gui.Get<RadioButton>(wizard, preloadChoice).Checked = true;
                Gui.Press(wizard, "Next >");
                Gui.Press(wizard, "Finish");
            });
            // Calls the menu handler directly with the form as sender, as a click would.
            Gui.Call(form, "menuItemFileNewExcel_Click", form, EventArgs.Empty);
        }
    }

    public class ExcelJobTests
    {
        [Fact]
        public void WorkbookPreloadedFromAWorkspaceImportsTheSameItemsIntoAnother()
        {
            using (TestFolder folder = new TestFolder())
            using (new ExcelInstalled())
            {
                // Plant holds the data and Copy starts empty, so the final comparison can only
                // pass if the workbook carried every Class and Unit item.
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Workspaces.Create(folder, "Copy", Workspaces.Empty);
                string workbook = folder.File("plant.xlsm");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    DateTime time = Gui.Get<DateTime>(form, "activeDate");
                    // Items are described at the form's active date, so both workspaces are
                    // compared at the same point in time.
                    List<string> original = BulkLoadFiles.Describe(Workspaces.Repository(form, "Class").Items.Concat(Workspaces.Repository(form, "Unit").Items), time);
                    Workbooks.CreateWithWizard(form, workbook, "rdbtnPreloadWorkspace");
                    Assert.Contains(string.Format("Load New Excel File: Finished loading Excel file \"{0}\".", workbook), Workspaces.Log(form));
                    // Creating the workbook leaves Excel shown; the hide menu item turns
                    // ExcelVisible off.
                    Assert.True(Gui.Get<bool>(form, "ExcelVisible"));
                    Gui.Call(form, "menuItemWindowHideExcel_Click", form, EventArgs.Empty);
                    Assert.False(Gui.Get<bool>(form, "ExcelVisible"));

                    Gui.Call(form, "menuItemWorkspaceClose_Click", form, EventArgs.Empty);
                    Workspaces.Open(form, "Copy");
                    // There is no BulkloadFileAdd here. The import relies on the new workbook
                    // still being in the form's file list after the Plant workspace is closed.
                    BulkLoadFiles.ImportWithWizard(form);
                    Assert.Equal(original, BulkLoadFiles.Describe(Workspaces.Repository(form, "Class").Items.Concat(Workspaces.Repository(form, "Unit").Items), time));
                });
            }
        }

        /// <summary>
        /// The second row sets InstalledExcelVersion to 12 instead of the detected version. Both
        /// empty rows expect no items, and the standard row expects three items in file order.
        /// </summary>
        [Theory]
        [InlineData("radioButtonEmpty", "", 0)]
        [InlineData("radioButtonEmpty", "", 12)]
        [InlineData("rdbtnPreloadStandard", "Equipment,Material,Unit of Measure", 0)]
        public void NewWorkbookStartsEmptyOrWithTheStandardData(string choice, string items, int excelVersion)
        {
            using (TestFolder folder = new TestFolder())
            using (new ExcelInstalled())
            {
                string workbook = folder.File("new.xlsm");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workbooks.CreateWithWizard(form, workbook, choice, excelVersion);
                    Assert.Equal(items, string.Join(",", Workbooks.Items(workbook)));
                    // The new workbook joins the open files, keyed by its lower-cased path.
                    Assert.Contains(workbook.ToLower(), form.bulkloadFileNames.Keys.Cast<string>());
                });
            }
        }

        [Fact]
        public void ExportToANewWorkbookImportsBack()
        {
            using (TestFolder folder = new TestFolder())
            using (new ExcelInstalled())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                Workspaces.Create(folder, "Copy", Workspaces.Empty);
                string workbook = folder.File("export.xlsm");
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    DateTime time = Gui.Get<DateTime>(form, "activeDate");
                    List<string> original = BulkLoadFiles.Describe(Workspaces.Repository(form, "Class").Items, time);
                    // The list collects each confirmation message as it is answered with Yes, so
                    // the test can check below that exactly one appeared.
                    List<string> created = Gui.AnswerMessages("Confirm Excel File Creation", "Yes");
                    BulkLoadFiles.ExportWithWizard(form, workbook);
                    Assert.Single(created);
                    // Only the two Class items are exported, in this order.
                    Assert.Equal(new[] { "Equipment", "Pump" }, Workbooks.Items(workbook));

                    Gui.Call(form, "menuItemWorkspaceClose_Click", form, EventArgs.Empty);
                    Workspaces.Open(form, "Copy");
                    // Unlike the preload case, the exported workbook is added to the list
                    // explicitly before the import.
                    Gui.Call(form, "BulkloadFileAdd", workbook);
                    BulkLoadFiles.ImportWithWizard(form);
                    Assert.Equal(original, BulkLoadFiles.Describe(Workspaces.Repository(form, "Class").Items, time));
                });
            }
        }

        [Fact]
        public void ImportErrorsAreWrittenBackToTheWorkbook()
        {
            using (TestFolder folder = new TestFolder())
            using (new ExcelInstalled())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                // A workbook with the current version header and a Unit that refers to a Class
                // absent from Plant, so validation fails for that one item.
                string workbook = Workbooks.Write(folder, "bad.xls", "Bulkload Version " + InstallationLocator.FileMajorMinorVersion,
                    BulkLoadFiles.Item("Unit", "V-2", BulkLoadFiles.Reference("Class", "Nothing")));
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    Gui.Call(form, "BulkloadFileAdd", workbook);
                    // Ticks the option to write errors back while the wizard is on its options
                    // page.
                    BulkLoadFiles.ImportWithWizard(form, wizard => Gui.Get<CheckBox>(wizard, "checkBoxWriteErrorsToExcel").Checked = true);
                    // Errors land in the workbook itself under Results/ImportErrors, with the
                    // item's Component/Name as the Identifier.
                    XElement error = XElement.Load(workbook).Element("Results").Element("ImportErrors").Element("Error");
                    Assert.Equal("Unit/V-2", (string)error.Attribute("Identifier"));
                    Assert.Equal("Unit/V-2 refers to Class/Nothing, which does not exist.", error.Value);
                });
            }
        }

        [Fact]
        public void BatchExportMakesAWorkbookThatABatchImportReads()
        {
            using (TestFolder folder = new TestFolder())
            using (new ExcelInstalled())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                string copy = Workspaces.Create(folder, "Copy", Workspaces.Empty);
                string workbook = folder.File("batch.xlsm");
                string output;
                // Exit code 0 means success. /e exports Plant to the workbook, and the later /i
                // imports that workbook into Copy.
                Assert.Equal(0, Batch.Run(folder, out output, "/e", "/w=Plant", "/f=" + workbook));
                Assert.Equal(new[] { "Equipment", "Pump" }, Workbooks.Items(workbook));
                Assert.Equal(0, Batch.Run(folder, out output, "/i", "/w=Copy", "/f=" + workbook));
                // An import from the form stays uncommitted until saved, but this check reads the
                // batch import back from the committed workspace file.
                Assert.Equal(new[] { "Equipment", "Pump" }, Workspaces.Committed(copy, "Class"));
            }
        }
    }

    public class ExcelRuleTests
    {
        /// <summary>
        /// "RIGHT" is replaced below with the current version string. The other texts must cause
        /// the logged error, null selects a file that is not XML, and the last row runs with Excel
        /// unregistered.
        /// </summary>
        [Theory]
        [InlineData("RIGHT", true, "Open Excel File: Successfully opened Excel file")]
        [InlineData("Bulkload Version 7.0", true, "Validate Excel File: Bulk Load Excel File Version Error.")]
        [InlineData("Workbook Version 8.1", true, "Validate Excel File: Bulk Load Excel File Version Error.")]
        [InlineData("Error: the sheet is locked", true, "Validate Excel File: Error: the sheet is locked")]
        [InlineData(null, true, "Validate Excel File: Error opening Excel file")]
        [InlineData("RIGHT", false, "because could not create an instance of the Excel application")]
        public void OpeningAWorkbookChecksItsVersion(string versionInfo, bool excelInstalled, string logged)
        {
            using (TestFolder folder = new TestFolder())
            using (new ExcelInstalled(excelInstalled))
            {
                string version = "Bulkload Version " + InstallationLocator.FileMajorMinorVersion;
                // Only the null row skips Workbooks.Write; it gets raw bytes below instead.
                string workbook = versionInfo == null ? folder.File("binary.xls") : Workbooks.Write(folder, "book.xls", versionInfo.Replace("RIGHT", version));
                if (versionInfo == null)
                {
                    // Four raw bytes, so the file exists and has content but is not a readable
                    // workbook.
                    File.WriteAllBytes(workbook, new byte[] { 0xD0, 0xCF, 0x11, 0xE0 });
                }
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    BulkloadFileInfo added = (BulkloadFileInfo)Gui.Call(form, "BulkloadFileAdd", workbook);
                    // Some messages begin a log line and others sit inside one, so either form is
                    // accepted.
                    Assert.Contains(Workspaces.Log(form), line => line.StartsWith(logged) || line.Contains(logged));
                    // BulkloadFileAdd returns the added file's info only on success; every refusal
                    // here gives null.
                    Assert.Equal(logged.Contains("Successfully"), added != null);
                });
            }
        }

        [Fact]
        public void NewWorkbookWizardRefusesBadNamesThenLoadsTheNewWorkbook()
        {
            using (TestFolder folder = new TestFolder())
            using (new ExcelInstalled())
            {
                Workspaces.Create(folder, "Plant", Workspaces.Plant);
                string existing = Workbooks.Write(folder, "existing.xlsm", "Bulkload Version " + InstallationLocator.FileMajorMinorVersion);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    Workspaces.Open(form, "Plant");
                    // Each list records the messages shown with that caption, and the assertion
                    // after the wizard expects exactly one of each.
                    List<string> refused = Gui.AnswerMessages("Invalid Path", "OK");
                    List<string> unsupported = Gui.AnswerMessages("Excel file extension not supported", "OK");
                    // Answering No to the overwrite warning leaves the existing workbook as it
                    // was.
                    List<string> overwrite = Gui.AnswerMessages("File Exists Warning", "No");
                    // The Browse... button on the file page is answered with an .xls file name.
                    Gui.AnswerFileDialog("Save As", folder.File("old.xls"), "Save");
                    Gui.Answer("Create Bulk Load Excel File Wizard", wizard =>
                    {
                        Gui.Press(wizard, "Next >");
                        Gui.Press(wizard, "Browse...");
                        // RefusesName reports whether the file page rejects a name: a bare server
                        // share is refused, and an existing workbook is not.
                        Assert.True(Gui.RefusesName(wizard, "txtFilename", @"\\server"));
                        Assert.False(Gui.RefusesName(wizard, "txtFilename", existing));
                        Gui.Press(wizard, "Next >");
                        Gui.Get<TextBox>(wizard, "txtFilename").Text = folder.File("new.xlsm");
                        Gui.Press(wizard, "Next >");
                        Gui.Get<RadioButton>(wizard, "rdbtnPreloadWorkspace").Checked = true;
                        Gui.Press(wizard, "Next >");
                        Gui.Press(wizard, "Finish");
                    });
                    Gui.Call(form, "menuItemFileNewExcel_Click", form, EventArgs.Empty);
                    Assert.Equal(new[] { 1, 1, 1 }, new[] { refused.Count, unsupported.Count, overwrite.Count });
                    // The log names the new file without its folder.
                    Assert.Contains("Load Excel file: Successfully loaded workspace to file \"new.xlsm\".", Workspaces.Log(form));
                    Assert.Equal(new[] { "Equipment", "Pump" }, Workbooks.Items(folder.File("new.xlsm")));
                });
            }
        }

        [Fact]
        public void NewWorkbookWithoutStandardDataOrWorkspaceStartsEmpty()
        {
            using (TestFolder folder = new TestFolder())
            using (new ExcelInstalled())
            {
                string programFolder = Environment.CurrentDirectory;
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    object fileType = null;
                    Gui.Answer("Create Bulk Load Excel File Wizard", wizard =>
                    {
                        // The file type is read from the wizard as it opens, before Cancel closes
                        // it, and it is checked after the menu call returns.
                        fileType = Gui.Get<object>(wizard, "FileType");
                        Gui.Press(wizard, "Cancel");
                    });
                    // The standard data is looked for in the current folder, which lacks it.
                    Environment.CurrentDirectory = folder.Path;
                    try
                    {
                        Gui.Call(form, "menuItemFileNewExcel_Click", form, EventArgs.Empty);
                    }
                    finally
                    {
                        // Restored in finally, so a failure does not leave later tests running in
                        // the temporary folder.
                        Environment.CurrentDirectory = programFolder;
                    }
                    // With no standard data found and no workspace open, the wizard starts with
                    // the Empty type.
                    Assert.Equal(NewWorkbookWizard.CreateFileType.Empty, fileType);
                });
            }
        }

        [Fact]
        public void AnXlsxWorkbookIsRefused()
        {
            using (TestFolder folder = new TestFolder())
            using (new ExcelInstalled())
            {
                // Apart from its .xlsx extension the file is a valid current-version workbook, so
                // the extension alone causes the refusal. BulkloadFileInfo types .xlsx as Xml, not
                // Workbook.
                string workbook = Workbooks.Write(folder, "book.xlsx", "Bulkload Version " + InstallationLocator.FileMajorMinorVersion);
                Gui.Run(() =>
                {
                    BulkloadForm form = Workspaces.Show();
                    // Gui.Console captures console output while the call runs; the error is
                    // written there and BulkloadFileAdd returns null.
                    string console = Gui.Console(() => Assert.Null(Gui.Call(form, "BulkloadFileAdd", workbook)));
                    Assert.Contains(string.Format("Error Opening Excel File: Failed to open Excel file \"{0}\" because .xlsx file format is not supported.", workbook), console);
                    // Nothing is added to the open files.
                    Assert.Empty(form.bulkloadFileNames);
                });
            }
        }
    }
}
