// Stand-in for the maker's workspace forms library (namespace Belnelia.BPC.WorkspaceForms): the
// Excel automation wrapper, the window list dialog and the publish dialog.
//
// Excel is a host program and is not rebuilt. ExcelWrapper is a plain stand-in: no Excel file
// format and no VBA. It counts Excel as installed when the Excel stand-in program (stubs/Excel) is
// registered under the App Paths key where Excel registers itself, and it keeps each workbook,
// whatever its extension, as a plain XML file:
//
//   <Workbook VersionInfo="Bulkload Version 8.1" SupportsImportXmlFile="true">
//     <Data>(the bulk-load Transaction)</Data>
//     <Results>(the errors of the last import)</Results>
//   </Workbook>
//
// and answers the workbook macros the program runs from that file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Belnelia.Enterprise.Workspace;
using Microsoft.Win32;

namespace Belnelia.BPC.WorkspaceForms
{
    /// <summary>Reports progress of Excel; true asks it to stop.</summary>
    public delegate bool RefreshUIDel(string status, bool log);

    public class ExcelWrapper
    {
        public const string AppPathsKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\excel.exe";
        private static readonly XNamespace BulkLoad = "http://www.vendor.example/namespace/bpc/bulkload";
        private readonly RefreshUIDel refreshCallback;
        private readonly Dictionary<string, XDocument> workbooks = new Dictionary<string, XDocument>(StringComparer.OrdinalIgnoreCase);
        private string cellChangeWorkbook;
        private string cellChangeFormat;

        public ExcelWrapper(RefreshUIDel refreshCallback)
        {
            this.refreshCallback = refreshCallback;
        }

        public bool WasExcelAppCreated { get; private set; }

        public bool Visable { get; set; }

        /// <summary>Starts Excel, which succeeds when Excel is installed.</summary>
        public void Start()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AppPathsKey, false) ?? Registry.LocalMachine.OpenSubKey(AppPathsKey, false))
            {
                string path = key == null ? null : key.GetValue("") as string;
                WasExcelAppCreated = !string.IsNullOrEmpty(path) && File.Exists(path);
            }
        }

        public void Stop()
        {
            Stop(0);
        }

        public void Stop(int waitMilliseconds)
        {
            workbooks.Clear();
            Visable = false;
            WasExcelAppCreated = false;
        }

        /// <summary>Opens a workbook file; false when Excel is not running or the file is not a workbook.</summary>
        public bool OpenWorkbook(string fullPath)
        {
            if (!WasExcelAppCreated)
            {
                return false;
            }
            string path = Path.GetFullPath(fullPath);
            if (workbooks.ContainsKey(path))
            {
                return true;
            }
            try
            {
                XDocument workbook = XDocument.Load(path);
                if (workbook.Root.Name != "Workbook")
                {
                    return false;
                }
                workbooks[path] = workbook;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsWorkbookOpen(string fullPath)
        {
            return workbooks.ContainsKey(Path.GetFullPath(fullPath));
        }

        public void CloseWorkbook(string fileName)
        {
            workbooks.Remove(PathOf(fileName));
        }

        public void EnableCellChangeEvent(string workbook, string sheetName, string statusFormat)
        {
            cellChangeWorkbook = PathOf(workbook);
            cellChangeFormat = statusFormat;
        }

        public void DisableCellChangeEvent()
        {
            cellChangeWorkbook = null;
        }

        /// <summary>Runs a macro of an open workbook, named by its full path or its file name.</summary>
        public object ExecuteMacro(string workbook, string macroName, object[] args)
        {
            string path = PathOf(workbook);
            XElement root = workbooks[path].Root;
            XElement data = root.Element("Data");
            XElement transaction = data == null ? null : data.Element(BulkLoad + "Transaction");
            switch (macroName)
            {
                case "VersionInfo":
                    return (string)root.Attribute("VersionInfo");
                case "SupportsImportXmlFile":
                    if (root.Attribute("SupportsImportXmlFile") == null)
                    {
                        throw new InvalidOperationException(string.Format("Cannot run the macro '{0}!SupportsImportXmlFile'.", Path.GetFileName(path)));
                    }
                    return (bool)root.Attribute("SupportsImportXmlFile");
                case "GetNotesAndComments":
                    XElement notes = transaction == null ? null : transaction.Element(BulkLoad + "NotesAndComments");
                    return notes == null ? null : notes.ToString();
                case "GenerateXmlDoc":
                    if (transaction == null)
                    {
                        return "Error: the workbook holds no Bulk Load data.";
                    }
                    ReportSheets(path, transaction);
                    return transaction.ToString();
                case "ClearInputData":
                    root.Elements("Data").Remove();
                    root.Elements("Results").Remove();
                    Save(path);
                    return null;
                case "ImportXmlDoc":
                case "ImportXmlFile":
                    try
                    {
                        XElement imported = macroName == "ImportXmlDoc" ? XElement.Parse((string)args[0]) : XDocument.Load((string)args[0]).Root;
                        root.Elements("Data").Remove();
                        root.Add(new XElement("Data", imported));
                        ReportSheets(path, imported);
                        Save(path);
                        return "";
                    }
                    catch (Exception ex)
                    {
                        return "Error: " + ex.Message;
                    }
                case "ProcessResults":
                    root.Elements("Results").Remove();
                    root.Add(new XElement("Results", XElement.Parse((string)args[0])));
                    Save(path);
                    return null;
                default:
                    throw new InvalidOperationException(string.Format("Cannot run the macro '{0}!{1}'.", Path.GetFileName(path), macroName));
            }
        }

        /// <summary>Names each sheet (component) the data fills, while cell-change events are on.</summary>
        private void ReportSheets(string path, XElement transaction)
        {
            if (cellChangeWorkbook != path || refreshCallback == null)
            {
                return;
            }
            foreach (string sheet in transaction.Elements(BulkLoad + "Item").Select(item => (string)item.Attribute("Component")).Distinct())
            {
                refreshCallback(string.Format(cellChangeFormat, sheet), false);
            }
        }

        private void Save(string path)
        {
            workbooks[path].Save(path);
        }

        private string PathOf(string workbook)
        {
            string path = Path.GetFullPath(workbook);
            if (workbooks.ContainsKey(path))
            {
                return path;
            }
            string match = workbooks.Keys.FirstOrDefault(open => string.Equals(Path.GetFileName(open), workbook, StringComparison.OrdinalIgnoreCase));
            if (match == null)
            {
                throw new InvalidOperationException(string.Format("The workbook \"{0}\" is not open.", workbook));
            }
            return match;
        }
    }

    /// <summary>Lists the program's open windows and brings the chosen one to the front.</summary>
    public class WindowListForm : Form
    {
        private readonly ListBox windows = new ListBox();

        public WindowListForm(Form owner)
        {
            Text = "Windows";
            ClientSize = new Size(360, 260);
            windows.SetBounds(10, 10, 340, 200);
            windows.DisplayMember = "Text";
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Visible && form != this))
            {
                windows.Items.Add(form);
            }
            Button activateButton = new Button { Text = "Activate" };
            activateButton.SetBounds(190, 225, 75, 25);
            activateButton.Click += (sender, e) =>
            {
                Form chosen = windows.SelectedItem as Form;
                if (chosen != null)
                {
                    Close();
                    chosen.WindowState = chosen.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : chosen.WindowState;
                    chosen.Activate();
                }
            };
            Button closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            closeButton.SetBounds(275, 225, 75, 25);
            Controls.AddRange(new Control[] { windows, activateButton, closeButton });
            CancelButton = closeButton;
        }
    }

    /// <summary>
    /// The publish dialog. Publishing is done by the workspace server, which is not part of this
    /// installation; this plain stand-in says so.
    /// </summary>
    public class PublishXmlFrm : Form
    {
        public PublishXmlFrm(IWorkspace workspace)
        {
            Text = "Publish";
            ClientSize = new Size(360, 100);
            Label text = new Label { Text = "Publishing needs the workspace server, which this installation does not include." };
            text.SetBounds(10, 10, 340, 50);
            Controls.Add(text);
        }
    }
}
