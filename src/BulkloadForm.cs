/*
 * Runs the main window of a bulk-load tool and the program's entry point. The tool moves data
 * between files (XML documents and Excel workbooks), an in-memory workspace and a datastore. Main
 * sets up logging from a watched config file, builds a workspace URL from deployment activation
 * parameters, and then either runs the form with no arguments or hands the arguments to
 * ProcessBatchMode and returns its exit code. When the form loads, it starts the Excel wrapper,
 * reads user options and sets the active date; its first activation then queues a batch run or an
 * auto-connect. Open files are tracked in bulkloadFileNames under lower-cased paths, and every
 * change to CurrentActivity refreshes the controls.
 */
using BelneLia.HtmlHelp.StrongNameInvoke;
using Belnelia.BPC.Windows.Controls;
using Belnelia.BPC.Windows.Forms;
using Belnelia.BPC.WorkspaceForms;
using Belnelia.Enterprise;
using Belnelia.Enterprise.Repository;
using Belnelia.Enterprise.Workspace;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Deployment.Application;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using log4net;
using log4net.Config;
using log4net.Core;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
  public partial class BulkloadForm : Form
  {
    private HtmlHelpStrongNameInvoker htmlHelpMan;

    private const string PRODUCT_NAME = "Aspen mMDM";

    private const string APP_SHORT_NAME = "Bulkload";

    private const string APP_FORMAL_NAME = "Bulk Load";

    private const string PRODUCT_APP_NAME = "Aspen mMDM Bulk Load";

    private string helpSource;

    private Exception helpError;

    private int cmdlineErrorCode = 0;

    private string cmdlineErrorString = null;

    private string cmdlineWorkspace = null;

    private string cmdlineFile = null;

    private string cmdlineLogFile = null;

    /// <summary>
    /// Any value other than Nothing marks a batch run: OnActivated then queues BatchRun, and
    /// BulkloadForm_Shown skips the Getting Started wizard.
    /// </summary>
    private clCommands cmdlineCommands = clCommands.Nothing;


    private DateTime timingStart = DateTime.Now;

    private DateTime timingEnd;

    private bool colorsEnabled;

    /// <summary>
    /// Used by BulkloadForm_Load only when no batch active date was supplied; it is parsed with the
    /// invariant culture so the result does not depend on the user's locale.
    /// </summary>
    private const string CONST_DEFAULTACTIVEDATE = "1/2/2000";

    private PerUserOptions userOptions;

    public const string USER_OPTION_TRUE = "True";

    public const string USER_OPTION_FALSE = "False";

    public const string OPT_WORKSPACE_OPEN_PROMPT = "OptionAlwaysPromptForWorkspace";

    public const string CONNECT_MODE_ONLINE = "Online";

    public const string CONNECT_MODE_OFFLINE = "Offline";

    public const string AUTOMATICALLY_CONNECT = "AutomaticConnect";

    private bool optionPromptToOpenWorkspace;

    private bool workOffline;

    private string autoConnectWorkspaceAlias;

    private bool autoConnect;

    private bool appStarted;

    public const string OPT_IMPORT_DFLT_IMPORT_TYPE = "OptionImportDefaultImportType";

    public const string OPT_IMPORT_DFLT_DELETE_POLICY = "OptionImportDefaultDeletePolicy";

    public const string OPT_IMPORT_WRITE_ERRS_TO_EXCEL = "OptionImportWriteErrorsToExcel";

    public const string ENUM_IMPORT_TYPE_STANDARD = "Standard";

    public const string ENUM_IMPORT_TYPE_SYNCH = "Synchronize";

    public const string ENUM_IMPORT_DELETE_POLICY_AS_SPECD = "AsSpecified";

    public const string ENUM_IMPORT_DELETE_POLICY_MISSING = "WhenMissingInSource";

    public const string ENUM_IMPORT_DELETE_POLICY_NEVER = "NeverDelete";

    public const string OPT_SETTING_HIDE_START_WIZARD = "OptionShowGettingStartedWizard";

    public const string OPT_SETTING_USE_COLOR = "OptionShowStatusColors";

    private string optionImportDefaultImportType = "Synchronize";

    private string optionImportDefaultDeletePolicy = "As specified in file";

    private bool optionHideGettingStartedWizard = true;

    private bool optionImportWriteErrorsToExcel;

    private bool optionUseColors;

    private IConnection wsConnection;

    private IWorkspace ws;

    private IWorkspace connectedWs;

    private bool connectionComplete;

    private string connectionStatus;

    private bool loadError;

    private string workspaceAlias;

    private string wsIdentificationText;

    private BulkloadActivity currentActivity;

    private DateTime activeDate;

    private string activityStep = "";

    /// <summary>
    /// Keys are lower-cased full paths and values are BulkloadFileInfo, so every lookup must
    /// lower-case the path too; otherwise the same file opened with different casing would be
    /// tracked twice.
    /// </summary>
    public Hashtable bulkloadFileNames = new Hashtable();

    private BulkloadOpenFileStatistics fileStatistics = new BulkloadOpenFileStatistics();

    private ExcelWrapper excelWrapper;

    private bool validatedAllData;

    private ViewXmlFiles xmlFileViewer;

    private bool compareImportResults;

    private Thread importThread;

    private XmlImportProcessor importer;

    private int importErrorCount;

    private string batchImportMode = "";

    private string batchDeletePolicy = "";

    /// <summary>
    /// DateTime.MinValue means no batch active date was given; BulkloadForm_Load then falls back to
    /// the default date constant.
    /// </summary>
    private DateTime batchActiveDate = DateTime.MinValue;

    private bool dataImported;

    private bool exportErrorsToExcel;

    private Dictionary<string, ImportErrorWriter> errorWriters = new Dictionary<string, ImportErrorWriter>();

    private BulkloadIdAssignmentMode idAssignmentMode = BulkloadIdAssignmentMode.Automatic;

    private bool invalidDataAllowedToBeSaved;

    private bool validationErrorsCanBeIgnored;

    private ArrayList validationErrors = new ArrayList();

    private bool maxValidationErrorsReached;

    private int exportErrorCount;

    private Type progressItemType;

    private int progressCount;

    private int itemCount;



    private AdvancedEditorForm editorForm;

    private bool advancedEditorChanges;

    private ControlServices controlServices;

    private bool forceEditorClose;

    private bool editorFormShown;

    private IContainer components;

    private MenuStrip menuStrip1;

    private ToolStripMenuItem toolStripMenuItemFile;

    private ToolStripMenuItem menuItemFileNewBulkload;

    private ToolStripMenuItem menuItemFileOpenBulkload;

    private ToolStripSeparator toolStripMenuItemFileSepExit;

    private ToolStripMenuItem menuItemFileExit;

    private ToolStripMenuItem toolStripMenuItemTools;

    private ToolStripMenuItem toolStripMenuItemHelp;

    private ToolStripMenuItem menuItemHelpContents;

    private ToolStripMenuItem menuItemOnlineDocumentation;

    private ToolStripSeparator toolStripMenuItemHelpSepAbout;

    private ToolStripMenuItem menuItemHelpAbout;

    private ToolStripMenuItem menuItemToolsAdvEditor;

    private ToolStripMenuItem menuItemToolsViewer;

    private SplitContainer splitContainer1;

    private ToolStrip toolStrip1;

    private StatusStrip statusStrip1;

    private ToolStripButton toolStripButtonFileNewExcel;

    private ToolStripButton toolStripButtonFileOpen;

    private ToolStripButton toolStripButtonWorkspaceReload;

    private ToolStripSeparator toolStripSeparator1;

    private ToolStripButton toolStripButtonFileImport;

    private ToolStripButton toolStripButtonFileExport;

    private ToolStripButton toolStripButtonToolsAdvEditor;

    private ToolStripSeparator toolStripMenuItemToolsSepOptions;

    private ToolStripMenuItem menuItemToolsOptions;

    private ToolStripStatusLabel toolStripStatusLabelText;

    private ToolStripProgressBar toolStripStatusLabelProgress;

    private ToolStripStatusLabel toolStripStatusLabelActiveDate;

    private DataSet dataSetValidation;

    private DataTable dataTableValidation;

    private DataColumn dataColumnType;

    private DataColumn dataColumnSource;

    private DataColumn dataColumnIdentifier;

    private DataColumn dataColumnMessage2;

    private TabControl tabControl1;

    private TabPage tabPageSessionLog;

    private TabPage tabPageValidationResults;

    private ToolStripSeparator toolStripSeparatorFileImport;

    private ToolStripMenuItem menuItemFileImport;

    private ToolStripMenuItem menuItemFileExport;

    private ToolStripMenuItem toolStripMenuItem1;

    private ToolStripMenuItem menuItemWorkspaceOpen;

    private ToolStripMenuItem menuItemWorkspaceReload;

    private ToolStripMenuItem menuItemWorkspaceClose;

    private ToolStripMenuItem menuItemWorkspaceValidate;

    private ToolStripSeparator toolStripSeparatorWorkspaceComit;

    private ToolStripMenuItem menuItemWorkspaceSave;

    private ToolStripSeparator toolStripSeparator2;

    private TextBox textBoxWorkspaceName;

    private ContextMenuStrip contextMenuStripFileList;

    private ToolStripMenuItem contextMenuFileNewExcel;

    private ToolStripMenuItem contextMenuFileOpen;

    private ToolStripMenuItem contextMenuOPCUAModelOpen;

    private ToolStripSeparator toolStripSeparator3;

    private ToolStripMenuItem contextMenuFileImport;

    private ToolStripMenuItem contextMenuFileExport;

    private ToolStripSeparator toolStripSeparator5;

    private ToolStripMenuItem menuItemWorkspaceActiveDate;

    private ToolStripButton toolStripButtonWorkspaceActiveDate;

    private ToolStripButton toolStripButtonWorkspaceSave;

    private ToolStripButton toolStripButtonWorkspaceValidate;

    private ToolStripSeparator toolStripSeparator6;

    private DataGridView dataGridViewSessionLog;

    private DataSet dataSetSessionLog;

    private DataTable dataTableSessionLog;

    private DataColumn dataColumnTime;

    private DataColumn dataColumnAction;

    private DataColumn dataColumnMessage;

    private ContextMenuStrip contextMenuStripLog;

    private ToolStripMenuItem openToolStripMenuItem;

    private ToolStripMenuItem saveListToolStripMenuItem;

    private ToolStripMenuItem clearListToolStripMenuItem;

    private ToolStripMenuItem menuItemWorkspaceViewChanges;

    private ToolStripMenuItem menuItemHelpGettingStartedWizard;

    private ToolStripMenuItem windowToolStripMenuItem;

    private ToolStripMenuItem menuItemWindowHideXml;

    private ToolStripSeparator toolStripMenuItemWindowSep;

    private ToolStripMenuItem fileToolStripMenuItem;

    private ToolStripMenuItem menuItemWindowHideExcel;

    private Panel panel1;

    private PictureBox pictureBox3;

    private Button buttonFileToWorkspace;

    private ImageList imageList1;

    private Button buttonDatastoreToWorkspace;

    private Button buttonWorkspaceToFile;

    private Button buttonWorkspaceToDatastore;

    private ProgressBar progressBarWorkspaceDatastore;

    private ProgressBar progressBarFileWorkspace;

    private TextBox textBoxDatastoreStatus;

    private TextBox textBoxWorkspaceStatus;

    private TextBox textBoxFileStatus;

    private ToolTip toolTip1;

    private ToolStripButton toolStripButtonWorkspaceOpen;

    private ToolStripButton toolStripButtonWorkspaceViewChanges;

    private ContextMenuStrip contextMenuStripWorkspace;

    private ToolStripMenuItem contextMenuWorkspaceOpen;

    private ToolStripMenuItem contextMenuWorkspaceReload;

    private ToolStripMenuItem contextMenuWorkspaceValidate;

    private ToolStripSeparator toolStripSeparator10;

    private ToolStripMenuItem contextMenuWorkspaceViewChanges;

    private ToolStripMenuItem contextMenuWorkspaceSaveChanges;

    private ToolStripSeparator toolStripSeparator11;

    private ToolStripMenuItem contextMenuWorkspaceActiveDate;

    private ToolStripSeparator toolStripSeparator12;

    private ToolStripMenuItem contextMenuWorkspaceClose;

    private ContextMenuStrip contextMenuStripDatastore;

    private ToolStripMenuItem contextMenuDatastoreReload;

    private ToolStripMenuItem contextMenuDatastoreValidate;

    private ToolStripSeparator toolStripSeparator4;

    private ToolStripMenuItem contextMenuDatastoreViewChanges;

    private ToolStripMenuItem contextMenuDatastoreSaveChanges;

    private ProgressBar progressBarWorkspace;

    private ProgressBar progressBarFiles;

    private PictureBox pictureBoxDatabase;

    private PictureBox pictureBoxFiles;

    private TableLayoutPanel tableLayoutPanel1;

    private PictureBox pictureBoxWorkspace;

    private OpenFileDialog openFileDialog1;

    private ToolStripMenuItem menuItemFileClose;

    private ToolStripMenuItem menuItemFileCloseAll;

    private ToolStripSeparator menuItemCloseFileSep;

    private Label label1;

    private Label label2;

    private Label label3;

    private DataGridViewTextBoxColumn columnTimeDataGridViewTextBoxColumn;

    private DataGridViewTextBoxColumn columnActionDataGridViewTextBoxColumn;

    private DataGridViewTextBoxColumn columnMessageDataGridViewTextBoxColumn;

    private ValidationExceptionViewer validationExceptionViewer1;

    private ToolStripMenuItem windowsToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItemWindowSep2;

    private ToolStripMenuItem closeToolStripMenuItem;

    private ToolStripMenuItem closeAllToolStripMenuItem;

    private ToolStripSeparator closeToolStripMenuItemSep;

    private SaveFileDialog saveFileDialog1;

    private ToolStripMenuItem menuItemFileOpenOpcUaModel;

    public IWorkspace Workspace
    {
      get
      {
        return ws;
      }
    }

    public string WorkspaceAlias
    {
      get
      {
        return workspaceAlias;
      }
      set
      {
        workspaceAlias = value;
      }
    }

    /// <summary>
    /// Depends only on ws through the Workspace property; connectedWs is not consulted.
    /// </summary>
    private bool IsWorkspaceOpen
    {
      get
      {
        return this.Workspace != null;
      }
    }

    /// <summary>
    /// The setter calls CheckControls, so each activity change re-evaluates which controls are
    /// enabled; writing the field directly would skip that refresh.
    /// </summary>
    private BulkloadActivity CurrentActivity
    {
      get
      {
        return currentActivity;
      }
      set
      {
        currentActivity = value;
        CheckControls();
      }
    }

    public string ActivityStep
    {
      get
      {
        return activityStep;
      }
      set
      {
        activityStep = value;
      }
    }

    public bool DataImported
    {
      get
      {
        return dataImported;
      }
      set
      {
        dataImported = value;
      }
    }

    /// <summary>
    /// excelWrapper is created in BulkloadForm_Load, so reading or setting this before the form has
    /// loaded throws NullReferenceException.
    /// </summary>
    private bool ExcelVisible
    {
      get
      {
        return excelWrapper.Visable;
      }
      set
      {
        excelWrapper.Visable = value;
      }
    }

    public string ProductAppName
    {
      get
      {
        return PRODUCT_APP_NAME;
      }
    }

    /// <summary>
    /// The format puts argument 1 (the product application name) first and argument 0 (the
    /// installed display version) second, giving "&lt;app name&gt; &lt;version&gt; - " followed by
    /// a fixed suffix.
    /// </summary>
    private static string ApplicationName
    {
      get
      {
        return string.Format("{1} {0} - aspenONE", InstallationLocator.DisplayVersion, PRODUCT_APP_NAME);
      }
    }

    public BulkloadForm()
    {
      InitializeComponent();
      // The chained assignment gives both the open and save dialogs the same starting folder, the
      // last folder recorded for the user.
      openFileDialog1.InitialDirectory = saveFileDialog1.InitialDirectory = ConfigurationBase.LastFolderForUser;
      InitializeHelpWrapper();
    }

    /// <summary>
    /// Runs the parameterless constructor first, so the dialogs and help are already set up;
    /// OnActivated later queues AutoConnect only if workspaceAlias is still empty at that point.
    /// </summary>
    public BulkloadForm(string workspaceAlias, NameValueCollection args) : this()
    {
      autoConnectWorkspaceAlias = workspaceAlias;
      autoConnect = true;
    }

    [STAThread]
    public static int Main(string[] args)
    {
      // The AppName property is set before log4net is configured, so appenders whose patterns use
      // it resolve it from the first event. The configuration is reloaded whenever the
      // "<exe>.config" file changes. The program keeps that watch itself, not through
      // ConfigureAndWatch, so that it can stop it before it exits: log4net never stops its own, and
      // under Mono a watcher thread still blocked on file events can keep the process from ending.
      GlobalContext.Properties["AppName"] = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
      // The config file is the entry assembly's own path with ".config" appended, so it sits
      // beside the executable.
      FileInfo configFile = new FileInfo(Assembly.GetEntryAssembly().Location + ".config");
      XmlConfigurator.Configure(configFile);
      FileSystemWatcher configWatcher = new FileSystemWatcher(configFile.DirectoryName, configFile.Name);
      FileSystemEventHandler reconfigure = (sender, e) => XmlConfigurator.Configure(configFile);
      configWatcher.Changed += reconfigure;
      configWatcher.Created += reconfigure;
      // Renamed delivers a RenamedEventHandler, which is a different delegate type from
      // FileSystemEventHandler, so the lambda forwards to reconfigure instead of subscribing it
      // directly.
      configWatcher.Renamed += (sender, e) => reconfigure(sender, e);
      configWatcher.EnableRaisingEvents = true;
      LogHelper.Entering(diagnosticLog, Level.Debug, null, "");
      // These stay empty unless the program was network deployed; an empty workspaceUrl selects
      // the parameterless constructor below.
      string workspaceUrl = "";
      string hostName = "";
      string serviceUrl = "";
      int exitCode = 0;
      try
      {
        NameValueCollection parameters = new NameValueCollection();
        // Activation parameters are read only for a network (ClickOnce) deployment. A locally
        // started copy skips this block, so only the presence of command-line arguments decides
        // between interactive and batch mode.
        if (ApplicationDeployment.IsNetworkDeployed)
        {
          if (ApplicationDeployment.CurrentDeployment.ActivationUri != null)
          {
            string activationUri = ApplicationDeployment.CurrentDeployment.ActivationUri.ToString();
            // If the URI has no key=value parameter, the workspace is taken from args[0]. That
            // throws IndexOutOfRangeException when args is empty, and the outer catch then shows
            // the exception text.
            if (activationUri.IndexOf("=") > 0)
            {
              // Each key=value pair in the URI becomes an entry. The key may not contain '=', '#',
              // '&' or '?', and the value stops at '&' or '#'. For example,
              // "...app.application?hostname=host1&workspace=WS1" yields hostname=host1 and
              // workspace=WS1, because the leading part cannot be followed directly by '='.
              foreach (Match match in Regex.Matches(activationUri, "(?<Key>[^=#&?]+)=(?<Value>[^=#&]*)"))
              {
                parameters.Add(match.Groups["Key"].ToString(), match.Groups["Value"].ToString());
              }
            }
            else
            {
              // Because args is not empty in this case, control later falls into the batch-mode
              // branch rather than the interactive one.
              workspaceUrl = args[0];
            }
          }
          else
          {
            // With no activation URI, the host comes from the deployment's update location and the
            // workspace is a fixed alias.
            parameters.Add("hostname", ApplicationDeployment.CurrentDeployment.UpdateLocation.Host);
            parameters.Add("workspace", "BPCWebAdmin");
          }
          if (parameters["hostname"] == null || parameters["hostname"] == string.Empty)
          {
            // The outer catch shows this exception in a message box, and exitCode stays 0.
            throw new ArgumentException("Excpecting parameter: Hostname.");
          }
          hostName = parameters["hostname"].Trim();
          // The service URL is always plain http on the given host; the workspace, if any, is
          // added only as a query parameter on top of it.
          serviceUrl = "http://" + hostName + "/BPCS95Webservices/BPCS95WebService.asmx";
          if (parameters["workspace"] != null && parameters["workspace"].Trim().Length > 0)
          {
            workspaceUrl = serviceUrl + "?workspaceAlias=" + parameters["workspace"];
          }
          else
          {
            workspaceUrl = serviceUrl;
          }
          // The workspace is removed because it is already carried inside workspaceUrl.
          parameters.Remove("workspace");
        }
        // No command-line arguments means interactive mode. Any argument, including args[0] used
        // as the workspace above, sends the run to ProcessBatchMode.
        if (args.Length == 0)
        {
          try
          {
            Application.EnableVisualStyles();
            if (string.IsNullOrEmpty(workspaceUrl))
            {
              Application.Run(new BulkloadForm());
            }
            else
            {
              Application.Run(new BulkloadForm(workspaceUrl, parameters));
            }
            // Reached only when Application.Run returns normally; if the form throws, the inner
            // catch shows the exception and this notification is skipped.
            Connection.ProcessExitNotification();
          }
          catch (Exception ex)
          {
            MessageBox.Show(ex.ToString());
          }
        }
        else
        {
          try
          {
            exitCode = ProcessBatchMode(args);
            Connection.ProcessExitNotification();
          }
          catch (Exception ex)
          {
            Console.WriteLine("Exception caught while processing in batch mode.  Exception: " + ex.Message);
            // A batch-mode exception is reported on the console rather than in a dialog, and the
            // process exits with the ErrorExit code.
            exitCode = (int)ConsoleModeErrors.ErrorExit;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
      LogHelper.Exiting(diagnosticLog, Level.Debug, null, "", 0);
      // Disposing the watcher stops reload events before the method returns the exit code.
      configWatcher.Dispose();
      return exitCode;
    }

    /// <summary>
    /// Only one level of nesting is unwrapped. When an inner exception exists, the dialog shows
    /// that exception's message, source and stack instead of the outer one. The log always receives
    /// the outer exception, so the full chain is kept there.
    /// </summary>
    public static void HandleException(Exception ex)
    {
      StringBuilder message = new StringBuilder();
      if (ex.InnerException != null)
      {
        message.Append("Error Message: " + ex.InnerException.Message);
        message.Append("\nError Source:" + ex.InnerException.Source);
        message.Append("\nError Stack Trace:" + ex.InnerException.StackTrace);
      }
      else
      {
        message.Append("Error Message: " + ex.Message);
        message.Append("\nError Source:" + ex.Source);
        message.Append("\nError Stack Trace:" + ex.StackTrace);
      }
      diagnosticLog.Error("Unexpected exception", ex);
      MessageBoxShow(message.ToString(), "Application Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    private void BulkloadForm_Load(object sender, EventArgs e)
    {
      // The wrapper is given this callback at construction, so the form can refresh when the
      // wrapper calls back.
      RefreshUIDel refreshCallback = new RefreshUIDel(ExcelRefreshCallback);
      excelWrapper = new ExcelWrapper(refreshCallback);
      excelWrapper.Start();
      AddStatusEntry(DateTime.Now, "Application Start", "Bulk Load application has been started");
      StatusBar = "To Start, Select Workspace and then Connect.";
      SetWorkingFolder();
      ReadUserOptions();
      // A batch run may already have set batchActiveDate; otherwise the default is used.
      if (batchActiveDate == DateTime.MinValue)
      {
        // The default is parsed as local midnight and converted to UTC; the status label below
        // converts it back to local time, so it shows the same calendar date.
        activeDate = DateTime.Parse(CONST_DEFAULTACTIVEDATE, CultureInfo.InvariantCulture).ToUniversalTime();
      }
      else
      {
        activeDate = batchActiveDate;
      }
      toolStripStatusLabelActiveDate.Text = activeDate.ToLocalTime().ToString("G");
      validationExceptionViewer1.Dock = DockStyle.Fill;
      // Goes through the property so CheckControls runs once the options and wrapper are in place.
      CurrentActivity = BulkloadActivity.Idle;
      this.Text = ApplicationName;
    }

    private void BulkloadForm_Shown(object sender, EventArgs e)
    {
      // Without a window manager (Mono under Xvfb) a shown form is never activated, so the first
      // activation, which starts a batch run or auto-connect, is raised here.
      if (Form.ActiveForm != this)
      {
        OnActivated(EventArgs.Empty);
      }
      // The Getting Started wizard greets the user at start unless the user options hide it. A
      // batch run never shows it.
      if (!optionHideGettingStartedWizard && cmdlineCommands == clCommands.Nothing)
      {
        LaunchWizard_GettingStarted();
      }
    }

    /// <summary>
    /// appStarted makes the start-up work run only on the first activation, whether that comes from
    /// Windows or from BulkloadForm_Shown. BeginInvoke queues the batch run or auto-connect to the
    /// message loop, so it runs after the current activation handling has finished. A batch command
    /// takes precedence over auto-connect.
    /// </summary>
    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated(e);
      if (!appStarted)
      {
        appStarted = true;
        if (cmdlineCommands != clCommands.Nothing)
        {
          BatchRunDel batchRun = new BatchRunDel(BatchRun);
          this.BeginInvoke(batchRun);
        }
        else if (string.IsNullOrEmpty(workspaceAlias) && autoConnect)
        {
          AutoConnectDel autoConnectCall = new AutoConnectDel(AutoConnect);
          this.BeginInvoke(autoConnectCall);
        }
      }
      appStarted = true;
    }

    private void BulkloadForm_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    /// <summary>
    /// Returns the editor's license if the advanced editor was created, and stops Excel only when
    /// the wrapper reports it created the Excel application. Any exception here is discarded so
    /// that closing still completes.
    /// </summary>
    private void BulkloadForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      try
      {
        if (editorForm != null)
        {
          editorForm.CheckInLicense();
        }
        if (excelWrapper != null && excelWrapper.WasExcelAppCreated)
        {
          excelWrapper.Stop();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Lets the user pick several files at once. The first file's folder becomes the user's last
    /// folder, each file is routed through BulkloadFileAdd, and the last returned info is shown.
    /// That info may be null if the last file was rejected or was an XML file already open. The
    /// finally block returns the activity to Idle even if the dialog or a file add throws.
    /// </summary>
    private void BulkloadFilesAdd()
    {
      try
      {
        if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
        {
          CurrentActivity = BulkloadActivity.FileOpen;
          string[] fileNames = openFileDialog1.FileNames;
          if (fileNames.Length != 0)
          {
            ConfigurationBase.LastFolderForUser = Path.GetDirectoryName(fileNames[0]);
            Application.UseWaitCursor = true;
            BulkloadFileInfo lastFile = null;
            string message;
            foreach (string fileName in fileNames)
            {
              lastFile = BulkloadFileAdd(fileName);
            }
            // The count is the number of files selected, not the number that were added.
            message = string.Format("Opened {0} Bulk Load files.", fileNames.Length);
            AddStatusEntry(DateTime.Now, message, workspaceAlias);
            StatusBar = message;
            BulkloadFileView(lastFile);
          }
        }
      }
      finally
      {
        CurrentActivity = BulkloadActivity.Idle;
      }
    }

    /// <summary>
    /// Builds the explorer path from the 64-bit install directory and adds a backslash only when
    /// one is missing, so the directory and the relative path join correctly. The "runas" verb asks
    /// Windows to start the process elevated. The using block disposes only this Process object,
    /// and the launched program keeps running.
    /// </summary>
    private void OPCUAImport()
    {
      try
      {
        string explorerPath = InstallationLocator.AspenInstallDirectory64;
        if (!string.IsNullOrEmpty(explorerPath) && explorerPath[explorerPath.Length - 1] != '\\')
        {
          explorerPath += "\\";
        }
        explorerPath += "AspenOPCUAExplorer\\BelneLia.UA.Client.AC.OPCUAExplorer.exe";
        if (!File.Exists(explorerPath))
        {
          // A missing executable is reported in a message box instead of throwing, so the catch
          // below handles only launch failures.
          MessageBox.Show(string.Format("Could not find Aspen OPCUA Explorer at location {0}", explorerPath));
        }
        else
        {
          using (Process explorer = new Process { StartInfo = { FileName = explorerPath, Arguments = "/mmdmint", Verb = "runas" } })
          {
            explorer.Start();
          }
        }
      }
      catch (Exception ex)
      {
        MessageBoxShow(this, ex.Message, "Error launching Aspen OPCUA Explorer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        CurrentActivity = BulkloadActivity.Idle;
      }
    }

    /// <summary>
    /// The extension is compared in lower case, so ".XLS" also counts as Excel. Any extension other
    /// than .xls, .xlsm or .xlsx, including none, is treated as XML.
    /// </summary>
    private BulkloadFileInfo BulkloadFileAdd(string name)
    {
      if (Path.GetExtension(name).ToLower() == ".xls" || Path.GetExtension(name).ToLower() == ".xlsm" || Path.GetExtension(name).ToLower() == ".xlsx")
      {
        return AddExcelFile(name);
      }
      return AddXmlFile(name);
    }

    /// <summary>
    /// Returns null when the path is already open, which differs from the Excel path: that one
    /// returns the existing BulkloadFileInfo. The session log records both success and refusal.
    /// </summary>
    private BulkloadFileInfo AddXmlFile(string filePath)
    {
      BulkloadFileInfo fileInfo = null;
      string message = "";
      string statusMessage = "";
      if (!bulkloadFileNames.Contains(filePath.ToLower()))
      {
        fileInfo = new BulkloadFileInfo(filePath);
        bulkloadFileNames.Add(filePath.ToLower(), fileInfo);
        message = string.Format("Successfully opened XML file \"{0}\".", filePath);
      }
      else
      {
        statusMessage = "XML file is already open.";
        message = string.Format("Failed to open XML file \"{0}\" because it is already open.", filePath);
      }
      if (!string.IsNullOrEmpty(message))
      {
        AddStatusEntry(DateTime.Now, "Open XML File", message);
        StatusBar = string.IsNullOrEmpty(statusMessage) ? message : statusMessage;
      }
      return fileInfo;
    }

    private BulkloadFileInfo AddExcelFile(string filePath)
    {
      return AddExcelFile(filePath, true);
    }

    /// <summary>
    /// .xlsx files are always rejected with a message box. Other workbooks are checked by
    /// ValidateExcelFile, which also reports through its ref argument whether the workbook supports
    /// XML import. A workbook already open returns its existing info. The wording of a failure
    /// depends on whether the wrapper created the Excel application.
    /// </summary>
    private BulkloadFileInfo AddExcelFile(string filePath, bool updateStatusBar)
    {
      BulkloadFileInfo fileInfo = null;
      string message = "";
      string statusMessage = "";
      if (Path.GetExtension(filePath).ToLower() == ".xlsx")
      {
        statusMessage = "Failed to open Excel file.  See Session Log for more.";
        if (excelWrapper.WasExcelAppCreated)
        {
          message = string.Format("Failed to open Excel file \"{0}\" because .xlsx file format is not supported.", filePath);
        }
        else
        {
          message = string.Format("Failed to open Excel file \"{0}\" because the file format is not supported. Please save your file to a file with .xlsm extension and try again.", filePath);
        }
        // The wait cursor is cleared before the modal box, so the user is not left with a busy
        // cursor while reading the error.
        Application.UseWaitCursor = false;
        MessageBoxShow(this, message, "Error Opening Excel File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        if (!bulkloadFileNames.Contains(filePath.ToLower()))
        {
          StatusBar = string.Format("Opening Excel file: \"{0}\".", filePath);
          bool supportsImportXmlFile = false;
          if (ValidateExcelFile(filePath, ref supportsImportXmlFile))
          {
            fileInfo = new BulkloadFileInfo(filePath);
            fileInfo.SupportsImportXmlFile = supportsImportXmlFile;
            bulkloadFileNames.Add(filePath.ToLower(), fileInfo);
            message = string.Format("Successfully opened Excel file \"{0}\".", filePath);
          }
          else
          {
            statusMessage = "Failed to open Excel file.  See Session Log for more.";
            if (excelWrapper.WasExcelAppCreated)
            {
              message = string.Format("Failed to open Excel file \"{0}\" because it is not a valid Bulk Load Excel file.", filePath);
            }
            else
            {
              message = string.Format("Failed to open Excel file \"{0}\" because could not create an instance of the Excel application.  Ensure that Excel is installed correctly.  See Session Log for more.", filePath);
            }
            Application.UseWaitCursor = false;
            MessageBoxShow(this, message, "Error Opening Excel File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
        }
        else
        {
          // The existing entry is reused, so callers such as GetFileComment get the same
          // BulkloadFileInfo for a workbook that is already tracked.
          fileInfo = (BulkloadFileInfo) bulkloadFileNames[filePath.ToLower()];
          statusMessage = "Excel file is already open.";
          message = string.Format("Excel file \"{0}\" is already open.", filePath);
        }
        if (!string.IsNullOrEmpty(message))
        {
          AddStatusEntry(DateTime.Now, "Open Excel File", message);
          StatusBar = string.IsNullOrEmpty(statusMessage) ? message : statusMessage;
        }
      }
      return fileInfo;
    }

    /// <summary>
    /// Returns null when the file does not exist, when its extension is neither XML nor .xls/.xlsm,
    /// or when any step throws, because every exception is caught. Both branches pass an XmlReader
    /// to readNotesAndComments.
    /// </summary>
    public string GetFileComment(string fileName)
    {
      Cursor previousCursor = this.Cursor;
      string comment = null;
      string extension = Path.GetExtension(fileName);
      try
      {
        if (File.Exists(fileName))
        {
          if (string.Compare(extension, ".xml", true) == 0)
          {
            XmlReader reader = null;
            try
            {
              XmlTextReader textReader = new XmlTextReader(fileName);
              // Setting XmlResolver to null stops the reader from fetching external DTDs or
              // entities named in the file.
              textReader.XmlResolver = null;
              reader = textReader;
              comment = readNotesAndComments(reader);
            }
            finally
            {
              if (reader != null)
              {
                reader.Close();
              }
            }
          }
          else if (string.Compare(extension, ".xls", true) == 0 || string.Compare(extension, ".xlsm", true) == 0)
          {
            this.Cursor = Cursors.WaitCursor;
            BulkloadFileInfo fileInfo;
            // Reading a workbook's comment adds it to bulkloadFileNames if it was not already
            // open, with a session-log entry but no status-bar text argument in use. It can also
            // show the Excel error box when the workbook is rejected.
            if (!bulkloadFileNames.Contains(fileName.ToLower()))
            {
              fileInfo = AddExcelFile(fileName, false);
            }
            else
            {
              fileInfo = bulkloadFileNames[fileName.ToLower()] as BulkloadFileInfo;
            }
            if (fileInfo != null)
            {
              // The workbook's own macro returns the notes as an XML string. A result that is not
              // a string, or is empty, leaves comment null.
              object notes = excelWrapper.ExecuteMacro(fileName, "GetNotesAndComments", null);
              string notesXml = notes as string;
              if (!string.IsNullOrEmpty(notesXml))
              {
                XmlReader reader = null;
                try
                {
                  XmlTextReader textReader = new XmlTextReader(new StringReader(notesXml));
                  textReader.XmlResolver = null;
                  reader = textReader;
                  comment = readNotesAndComments(reader);
                }
                finally
                {
                  if (reader != null)
                  {
                    reader.Close();
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        // The wait cursor is set only in the Excel branch, but the cursor saved at entry is
        // restored on every path.
        this.Cursor = previousCursor;
      }
      return comment;
    }

    /// <summary>
    /// Nothing means interactive use; each other member names one batch command for BatchRun to
    /// carry out.
    /// </summary>
    private enum clCommands
    {
      Nothing,
      ExportAllSchema,
      ExportAllData,
      Validate,
      Save,
      Import
    }
  }
}
