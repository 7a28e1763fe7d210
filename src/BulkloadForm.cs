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
  // Token: 0x02000004 RID: 4
  public partial class BulkloadForm : Form
  {
    // Token: 0x04000028 RID: 40
    private HtmlHelpStrongNameInvoker htmlHelpMan;

    // Token: 0x04000042 RID: 66
    private const string PRODUCT_NAME = "Aspen mMDM";

    // Token: 0x04000043 RID: 67
    private const string APP_SHORT_NAME = "Bulkload";

    // Token: 0x04000044 RID: 68
    private const string APP_FORMAL_NAME = "Bulk Load";

    // Token: 0x04000045 RID: 69
    private const string PRODUCT_APP_NAME = "Aspen mMDM Bulk Load";

    // Token: 0x04000051 RID: 81
    private string helpSource;

    // Token: 0x04000052 RID: 82
    private Exception helpError;

    // Token: 0x04000057 RID: 87
    private int cmdlineErrorCode = 0;

    // Token: 0x04000058 RID: 88
    private string cmdlineErrorString = (string) null;

    // Token: 0x04000059 RID: 89
    private string cmdlineWorkspace = (string) null;

    // Token: 0x0400005A RID: 90
    private string cmdlineFile = (string) null;

    // Token: 0x0400005B RID: 91
    private string cmdlineLogFile = (string) null;

    // Token: 0x0400005C RID: 92
    private BulkloadForm.clCommands cmdlineCommands = BulkloadForm.clCommands.Nothing;


    // Token: 0x0400005D RID: 93
    private DateTime T1 = DateTime.Now;

    // Token: 0x0400005E RID: 94
    private DateTime T2;

    // Token: 0x04000061 RID: 97
    private bool colorsEnabled;

    // Token: 0x04000065 RID: 101
    private const string CONST_DEFAULTACTIVEDATE = "1/2/2000";

    // Token: 0x04000066 RID: 102
    private PerUserOptions userOptions;

    // Token: 0x04000068 RID: 104
    public const string USER_OPTION_TRUE = "True";

    // Token: 0x04000069 RID: 105
    public const string USER_OPTION_FALSE = "False";

    // Token: 0x0400006A RID: 106
    public const string OPT_WORKSPACE_OPEN_PROMPT = "OptionAlwaysPromptForWorkspace";

    // Token: 0x0400006B RID: 107
    public const string CONNECT_MODE_ONLINE = "Online";

    // Token: 0x0400006C RID: 108
    public const string CONNECT_MODE_OFFLINE = "Offline";

    // Token: 0x0400006D RID: 109
    public const string AUTOMATICALLY_CONNECT = "AutomaticConnect";

    // Token: 0x0400006E RID: 110
    private bool optionPromptToOpenWorkspace;

    // Token: 0x0400006F RID: 111
    private bool workOffline;

    // Token: 0x04000072 RID: 114
    private string autoConnectWorkspaceAlias;

    // Token: 0x04000073 RID: 115
    private bool autoConnect;

    // Token: 0x04000078 RID: 120
    private bool appStarted;

    // Token: 0x04000079 RID: 121
    public const string OPT_IMPORT_DFLT_IMPORT_TYPE = "OptionImportDefaultImportType";

    // Token: 0x0400007B RID: 123
    public const string OPT_IMPORT_DFLT_DELETE_POLICY = "OptionImportDefaultDeletePolicy";

    // Token: 0x0400007C RID: 124
    public const string OPT_IMPORT_WRITE_ERRS_TO_EXCEL = "OptionImportWriteErrorsToExcel";

    // Token: 0x0400007D RID: 125
    public const string ENUM_IMPORT_TYPE_STANDARD = "Standard";

    // Token: 0x0400007E RID: 126
    public const string ENUM_IMPORT_TYPE_SYNCH = "Synchronize";

    // Token: 0x0400007F RID: 127
    public const string ENUM_IMPORT_DELETE_POLICY_AS_SPECD = "AsSpecified";

    // Token: 0x04000080 RID: 128
    public const string ENUM_IMPORT_DELETE_POLICY_MISSING = "WhenMissingInSource";

    // Token: 0x04000081 RID: 129
    public const string ENUM_IMPORT_DELETE_POLICY_NEVER = "NeverDelete";

    // Token: 0x04000084 RID: 132
    public const string OPT_SETTING_HIDE_START_WIZARD = "OptionShowGettingStartedWizard";

    // Token: 0x04000085 RID: 133
    public const string OPT_SETTING_USE_COLOR = "OptionShowStatusColors";

    // Token: 0x04000086 RID: 134
    private string optionImportDefaultImportType = "Synchronize";

    // Token: 0x04000087 RID: 135
    private string optionImportDefaultDeletePolicy = "As specified in file";

    // Token: 0x04000088 RID: 136
    private bool optionHideGettingStartedWizard = true;

    // Token: 0x04000089 RID: 137
    private bool optionImportWriteErrorsToExcel;

    // Token: 0x0400008A RID: 138
    private bool optionUseColors;

    // Token: 0x0400008D RID: 141
    private IConnection wsConnection;

    // Token: 0x0400008E RID: 142
    private IWorkspace ws;

    // Token: 0x0400008F RID: 143
    private IWorkspace connectedWs;

    // Token: 0x04000090 RID: 144
    private bool connectionComplete;

    // Token: 0x04000091 RID: 145
    private string connectionStatus;

    // Token: 0x04000094 RID: 148
    private bool loadError;

    // Token: 0x04000095 RID: 149
    private string workspaceAlias;

    // Token: 0x04000096 RID: 150
    private string wsIdentificationText;

    // Token: 0x04000097 RID: 151
    private BulkloadForm.BulkloadActivity currentActivity;

    // Token: 0x0400009A RID: 154
    private DateTime activeDate;

    // Token: 0x0400009B RID: 155
    private string activityStep = "";

    // Token: 0x0400009E RID: 158
    public Hashtable bulkloadFileNames = new Hashtable();

    // Token: 0x040000A2 RID: 162
    private BulkloadOpenFileStatistics fileStatistics = new BulkloadOpenFileStatistics();

    // Token: 0x040000A8 RID: 168
    private ExcelWrapper excelWrapper;

    // Token: 0x040000A9 RID: 169
    private bool validatedAllData;

    // Token: 0x040000AE RID: 174
    private ViewXmlFiles xmlFileViewer;

    // Token: 0x040000AF RID: 175
    private bool compareImportResults;

    // Token: 0x040000B0 RID: 176
    private Thread importThread;

    // Token: 0x040000B1 RID: 177
    private XmlImportProcessor importer;

    // Token: 0x040000B4 RID: 180
    private int importErrorCount;

    // Token: 0x040000B6 RID: 182
    private string batchImportMode = "";

    // Token: 0x040000B7 RID: 183
    private string batchDeletePolicy = "";

    // Token: 0x040000B9 RID: 185
    private DateTime batchActiveDate = DateTime.MinValue;

    // Token: 0x040000BA RID: 186
    private bool dataImported;

    // Token: 0x040000BB RID: 187
    private bool exportErrorsToExcel;

    // Token: 0x040000BC RID: 188
    private Dictionary<string, ImportErrorWriter> errorWriters = new Dictionary<string, ImportErrorWriter>();

    // Token: 0x040000BE RID: 190
    private BulkloadIdAssignmentMode idAssignmentMode = BulkloadIdAssignmentMode.Automatic;

    // Token: 0x040000C0 RID: 192
    private bool invalidDataAllowedToBeSaved;

    // Token: 0x040000C1 RID: 193
    private bool validationErrorsCanBeIgnored;

    // Token: 0x040000C2 RID: 194
    private ArrayList validationErrors = new ArrayList();

    // Token: 0x040000C3 RID: 195
    private bool maxValidationErrorsReached;

    // Token: 0x040000C4 RID: 196
    private int exportErrorCount;

    // Token: 0x040000C6 RID: 198
    private Type progressItemType;

    // Token: 0x040000CD RID: 205
    private int progressCount;

    // Token: 0x040000CE RID: 206
    private int itemCount;



    // Token: 0x040000E6 RID: 230
    private AdvancedEditorForm editorForm;

    // Token: 0x040000E7 RID: 231
    private bool advancedEditorChanges;

    // Token: 0x040000E8 RID: 232
    private ControlServices controlServices;

    // Token: 0x040000EC RID: 236
    private bool forceEditorClose;

    // Token: 0x040000ED RID: 237
    private bool editorFormShown;

    // Token: 0x040000EE RID: 238
    private IContainer components;

    // Token: 0x040000EF RID: 239
    private MenuStrip menuStrip1;

    // Token: 0x040000F0 RID: 240
    private ToolStripMenuItem toolStripMenuItemFile;

    // Token: 0x040000F1 RID: 241
    private ToolStripMenuItem menuItemFileNewBulkload;

    // Token: 0x040000F2 RID: 242
    private ToolStripMenuItem menuItemFileOpenBulkload;

    // Token: 0x040000F4 RID: 244
    private ToolStripSeparator toolStripMenuItemFileSepExit;

    // Token: 0x040000F5 RID: 245
    private ToolStripMenuItem menuItemFileExit;

    // Token: 0x040000F6 RID: 246
    private ToolStripMenuItem toolStripMenuItemTools;

    // Token: 0x040000F7 RID: 247
    private ToolStripMenuItem toolStripMenuItemHelp;

    // Token: 0x040000F8 RID: 248
    private ToolStripMenuItem menuItemHelpContents;

    // Token: 0x040000F9 RID: 249
    private ToolStripMenuItem menuItemOnlineDocumentation;

    // Token: 0x040000FA RID: 250
    private ToolStripSeparator toolStripMenuItemHelpSepAbout;

    // Token: 0x040000FB RID: 251
    private ToolStripMenuItem menuItemHelpAbout;

    // Token: 0x040000FC RID: 252
    private ToolStripMenuItem menuItemToolsAdvEditor;

    // Token: 0x040000FD RID: 253
    private ToolStripMenuItem menuItemToolsViewer;

    // Token: 0x04000100 RID: 256
    private SplitContainer splitContainer1;

    // Token: 0x04000101 RID: 257
    private ToolStrip toolStrip1;

    // Token: 0x04000102 RID: 258
    private StatusStrip statusStrip1;

    // Token: 0x04000107 RID: 263
    private ToolStripButton toolStripButtonFileNewExcel;

    // Token: 0x04000108 RID: 264
    private ToolStripButton toolStripButtonFileOpen;

    // Token: 0x04000109 RID: 265
    private ToolStripButton toolStripButtonWorkspaceReload;

    // Token: 0x0400010A RID: 266
    private ToolStripSeparator toolStripSeparator1;

    // Token: 0x0400010B RID: 267
    private ToolStripButton toolStripButtonFileImport;

    // Token: 0x0400010C RID: 268
    private ToolStripButton toolStripButtonFileExport;

    // Token: 0x0400010E RID: 270
    private ToolStripButton toolStripButtonToolsAdvEditor;

    // Token: 0x04000110 RID: 272
    private ToolStripSeparator toolStripMenuItemToolsSepOptions;

    // Token: 0x04000111 RID: 273
    private ToolStripMenuItem menuItemToolsOptions;

    // Token: 0x04000112 RID: 274
    private ToolStripStatusLabel toolStripStatusLabelText;

    // Token: 0x04000113 RID: 275
    private ToolStripProgressBar toolStripStatusLabelProgress;

    // Token: 0x04000114 RID: 276
    private ToolStripStatusLabel toolStripStatusLabelActiveDate;

    // Token: 0x04000115 RID: 277
    private DataSet dataSetValidation;

    // Token: 0x04000117 RID: 279
    private DataTable dataTableValidation;

    // Token: 0x04000118 RID: 280
    private DataColumn dataColumnType;

    // Token: 0x04000119 RID: 281
    private DataColumn dataColumnSource;

    // Token: 0x0400011A RID: 282
    private DataColumn dataColumnIdentifier;

    // Token: 0x0400011B RID: 283
    private DataColumn dataColumnMessage2;

    // Token: 0x0400011F RID: 287
    private TabControl tabControl1;

    // Token: 0x04000120 RID: 288
    private TabPage tabPageSessionLog;

    // Token: 0x04000121 RID: 289
    private TabPage tabPageValidationResults;

    // Token: 0x04000122 RID: 290
    private ToolStripSeparator toolStripSeparatorFileImport;

    // Token: 0x04000123 RID: 291
    private ToolStripMenuItem menuItemFileImport;

    // Token: 0x04000124 RID: 292
    private ToolStripMenuItem menuItemFileExport;

    // Token: 0x04000126 RID: 294
    private ToolStripMenuItem toolStripMenuItem1;

    // Token: 0x04000127 RID: 295
    private ToolStripMenuItem menuItemWorkspaceOpen;

    // Token: 0x04000128 RID: 296
    private ToolStripMenuItem menuItemWorkspaceReload;

    // Token: 0x04000129 RID: 297
    private ToolStripMenuItem menuItemWorkspaceClose;

    // Token: 0x0400012A RID: 298
    private ToolStripMenuItem menuItemWorkspaceValidate;

    // Token: 0x0400012B RID: 299
    private ToolStripSeparator toolStripSeparatorWorkspaceComit;

    // Token: 0x0400012C RID: 300
    private ToolStripMenuItem menuItemWorkspaceSave;

    // Token: 0x0400012D RID: 301
    private ToolStripSeparator toolStripSeparator2;

    // Token: 0x0400012E RID: 302
    private TextBox textBoxWorkspaceName;

    // Token: 0x0400012F RID: 303
    private ContextMenuStrip contextMenuStripFileList;

    // Token: 0x04000130 RID: 304
    private ToolStripMenuItem contextMenuFileNewExcel;

    // Token: 0x04000131 RID: 305
    private ToolStripMenuItem contextMenuFileOpen;

    // Token: 0x04000132 RID: 306
    private ToolStripMenuItem contextMenuOPCUAModelOpen;

    // Token: 0x04000133 RID: 307
    private ToolStripSeparator toolStripSeparator3;

    // Token: 0x04000134 RID: 308
    private ToolStripMenuItem contextMenuFileImport;

    // Token: 0x04000135 RID: 309
    private ToolStripMenuItem contextMenuFileExport;

    // Token: 0x04000136 RID: 310
    private ToolStripSeparator toolStripSeparator5;

    // Token: 0x04000137 RID: 311
    private ToolStripMenuItem menuItemWorkspaceActiveDate;

    // Token: 0x04000139 RID: 313
    private ToolStripButton toolStripButtonWorkspaceActiveDate;

    // Token: 0x0400013A RID: 314
    private ToolStripButton toolStripButtonWorkspaceSave;

    // Token: 0x0400013B RID: 315
    private ToolStripButton toolStripButtonWorkspaceValidate;

    // Token: 0x0400013C RID: 316
    private ToolStripSeparator toolStripSeparator6;

    // Token: 0x0400013D RID: 317
    private DataGridView dataGridViewSessionLog;

    // Token: 0x0400013F RID: 319
    private DataSet dataSetSessionLog;

    // Token: 0x04000140 RID: 320
    private DataTable dataTableSessionLog;

    // Token: 0x04000141 RID: 321
    private DataColumn dataColumnTime;

    // Token: 0x04000142 RID: 322
    private DataColumn dataColumnAction;

    // Token: 0x04000143 RID: 323
    private DataColumn dataColumnMessage;

    // Token: 0x04000144 RID: 324
    private ContextMenuStrip contextMenuStripLog;

    // Token: 0x04000145 RID: 325
    private ToolStripMenuItem openToolStripMenuItem;

    // Token: 0x04000146 RID: 326
    private ToolStripMenuItem saveListToolStripMenuItem;

    // Token: 0x04000148 RID: 328
    private ToolStripMenuItem clearListToolStripMenuItem;

    // Token: 0x0400014B RID: 331
    private ToolStripMenuItem menuItemWorkspaceViewChanges;

    // Token: 0x0400014E RID: 334
    private ToolStripMenuItem menuItemHelpGettingStartedWizard;

    // Token: 0x04000150 RID: 336
    private ToolStripMenuItem windowToolStripMenuItem;

    // Token: 0x04000151 RID: 337
    private ToolStripMenuItem menuItemWindowHideXml;

    // Token: 0x04000152 RID: 338
    private ToolStripSeparator toolStripMenuItemWindowSep;

    // Token: 0x04000153 RID: 339
    private ToolStripMenuItem fileToolStripMenuItem;

    // Token: 0x04000154 RID: 340
    private ToolStripMenuItem menuItemWindowHideExcel;

    // Token: 0x04000157 RID: 343
    private Panel panel1;

    // Token: 0x04000158 RID: 344
    private PictureBox pictureBox3;

    // Token: 0x04000159 RID: 345
    private Button buttonFileToWorkspace;

    // Token: 0x0400015A RID: 346
    private ImageList imageList1;

    // Token: 0x0400015B RID: 347
    private Button buttonDatastoreToWorkspace;

    // Token: 0x0400015C RID: 348
    private Button buttonWorkspaceToFile;

    // Token: 0x0400015D RID: 349
    private Button buttonWorkspaceToDatastore;

    // Token: 0x0400015E RID: 350
    private ProgressBar progressBarWorkspaceDatastore;

    // Token: 0x0400015F RID: 351
    private ProgressBar progressBarFileWorkspace;

    // Token: 0x04000160 RID: 352
    private TextBox textBoxDatastoreStatus;

    // Token: 0x04000161 RID: 353
    private TextBox textBoxWorkspaceStatus;

    // Token: 0x04000162 RID: 354
    private TextBox textBoxFileStatus;

    // Token: 0x04000163 RID: 355
    private ToolTip toolTip1;

    // Token: 0x04000165 RID: 357
    private ToolStripButton toolStripButtonWorkspaceOpen;

    // Token: 0x04000166 RID: 358
    private ToolStripButton toolStripButtonWorkspaceViewChanges;

    // Token: 0x04000167 RID: 359
    private ContextMenuStrip contextMenuStripWorkspace;

    // Token: 0x04000168 RID: 360
    private ToolStripMenuItem contextMenuWorkspaceOpen;

    // Token: 0x04000169 RID: 361
    private ToolStripMenuItem contextMenuWorkspaceReload;

    // Token: 0x0400016A RID: 362
    private ToolStripMenuItem contextMenuWorkspaceValidate;

    // Token: 0x0400016B RID: 363
    private ToolStripSeparator toolStripSeparator10;

    // Token: 0x0400016C RID: 364
    private ToolStripMenuItem contextMenuWorkspaceViewChanges;

    // Token: 0x0400016D RID: 365
    private ToolStripMenuItem contextMenuWorkspaceSaveChanges;

    // Token: 0x0400016E RID: 366
    private ToolStripSeparator toolStripSeparator11;

    // Token: 0x0400016F RID: 367
    private ToolStripMenuItem contextMenuWorkspaceActiveDate;

    // Token: 0x04000170 RID: 368
    private ToolStripSeparator toolStripSeparator12;

    // Token: 0x04000171 RID: 369
    private ToolStripMenuItem contextMenuWorkspaceClose;

    // Token: 0x04000172 RID: 370
    private ContextMenuStrip contextMenuStripDatastore;

    // Token: 0x04000173 RID: 371
    private ToolStripMenuItem contextMenuDatastoreReload;

    // Token: 0x04000174 RID: 372
    private ToolStripMenuItem contextMenuDatastoreValidate;

    // Token: 0x04000175 RID: 373
    private ToolStripSeparator toolStripSeparator4;

    // Token: 0x04000176 RID: 374
    private ToolStripMenuItem contextMenuDatastoreViewChanges;

    // Token: 0x04000177 RID: 375
    private ToolStripMenuItem contextMenuDatastoreSaveChanges;

    // Token: 0x04000178 RID: 376
    private ProgressBar progressBarWorkspace;

    // Token: 0x04000179 RID: 377
    private ProgressBar progressBarFiles;

    // Token: 0x0400017A RID: 378
    private PictureBox pictureBoxDatabase;

    // Token: 0x0400017B RID: 379
    private PictureBox pictureBoxFiles;

    // Token: 0x0400017C RID: 380
    private TableLayoutPanel tableLayoutPanel1;

    // Token: 0x0400017D RID: 381
    private PictureBox pictureBoxWorkspace;

    // Token: 0x0400017E RID: 382
    private OpenFileDialog openFileDialog1;

    // Token: 0x0400017F RID: 383
    private ToolStripMenuItem menuItemFileClose;

    // Token: 0x04000180 RID: 384
    private ToolStripMenuItem menuItemFileCloseAll;

    // Token: 0x04000181 RID: 385
    private ToolStripSeparator menuItemCloseFileSep;

    // Token: 0x04000182 RID: 386
    private Label label1;

    // Token: 0x04000183 RID: 387
    private Label label2;

    // Token: 0x04000184 RID: 388
    private Label label3;

    // Token: 0x04000185 RID: 389
    private DataGridViewTextBoxColumn columnTimeDataGridViewTextBoxColumn;

    // Token: 0x04000186 RID: 390
    private DataGridViewTextBoxColumn columnActionDataGridViewTextBoxColumn;

    // Token: 0x04000187 RID: 391
    private DataGridViewTextBoxColumn columnMessageDataGridViewTextBoxColumn;

    // Token: 0x04000188 RID: 392
    private ValidationExceptionViewer validationExceptionViewer1;

    // Token: 0x04000189 RID: 393
    private ToolStripMenuItem windowsToolStripMenuItem;

    // Token: 0x0400018A RID: 394
    private ToolStripSeparator toolStripMenuItemWindowSep2;

    // Token: 0x0400018B RID: 395
    private ToolStripMenuItem closeToolStripMenuItem;

    // Token: 0x0400018C RID: 396
    private ToolStripMenuItem closeAllToolStripMenuItem;

    // Token: 0x0400018D RID: 397
    private ToolStripSeparator closeToolStripMenuItemSep;

    // Token: 0x0400018E RID: 398
    private SaveFileDialog saveFileDialog1;

    // Token: 0x0400018F RID: 399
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

    private bool IsWorkspaceOpen
    {
      get
      {
        return this.Workspace != null;
      }
    }

    private BulkloadForm.BulkloadActivity CurrentActivity
    {
      get
      {
        return currentActivity;
      }
      set
      {
        currentActivity = value;
        // Every change of activity re-runs CheckControls, so the enabled state of menus and
        // buttons follows the activity. Callers that set it in a finally block rely on this to
        // re-enable the UI even after a failure.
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

    private bool ExcelVisible
    {
      get
      {
        // This property throws if it is read before BulkloadForm_Load has created excelWrapper.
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

    private static string ApplicationName
    {
      get
      {
        // Argument {1} is the product name and {0} is the display version, so the title reads
        // "Aspen mMDM Bulk Load <version> - aspenONE".
        return string.Format("{1} {0} - aspenONE", InstallationLocator.DisplayVersion, PRODUCT_APP_NAME);
      }
    }

    public BulkloadForm()
    {
      InitializeComponent();
      // Both dialogs start in the folder the user last opened a file from. BulkloadFilesAdd
      // updates that folder after each successful open.
      openFileDialog1.InitialDirectory = saveFileDialog1.InitialDirectory = ConfigurationBase.LastFolderForUser;
      InitializeHelpWrapper();
    }

    public BulkloadForm(string workspaceAlias, NameValueCollection args) : this()
    {
      // Setting this alias only marks the form for an automatic connect. The connect itself
      // happens on first activation, queued from OnActivated.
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
      FileInfo configFile = new FileInfo(Assembly.GetEntryAssembly().Location + ".config");
      XmlConfigurator.Configure(configFile);
      FileSystemWatcher configWatcher = new FileSystemWatcher(configFile.DirectoryName, configFile.Name);
      FileSystemEventHandler reconfigure = (sender, e) => XmlConfigurator.Configure(configFile);
      configWatcher.Changed += reconfigure;
      configWatcher.Created += reconfigure;
      configWatcher.Renamed += (sender, e) => reconfigure(sender, e);
      configWatcher.EnableRaisingEvents = true;
      LogHelper.Entering(diagnosticLog, Level.Debug, null, "");
      string workspaceUrl = "";
      string hostName = "";
      string serviceUrl = "";
      int exitCode = 0;
      try
      {
        NameValueCollection parameters = new NameValueCollection();
        // When the tool is launched through ClickOnce, the connection parameters come from the
        // activation URI or the update location, not from the command line.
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
              // Each key=value pair in the query or fragment is collected. A key may appear more
              // than once, because NameValueCollection keeps every value under the same key.
              foreach (Match match in Regex.Matches(activationUri, "(?<Key>[^=#&?]+)=(?<Value>[^=#&]*)"))
              {
                parameters.Add(match.Groups["Key"].ToString(), match.Groups["Value"].ToString());
              }
            }
            else
            {
              workspaceUrl = args[0];
            }
          }
          else
          {
            // Without an activation URI, the host the application was deployed from is used, and
            // the workspace defaults to "BPCWebAdmin".
            parameters.Add("hostname", ApplicationDeployment.CurrentDeployment.UpdateLocation.Host);
            parameters.Add("workspace", "BPCWebAdmin");
          }
          // A hostname is required in every network-deployed launch. If it is missing or empty,
          // the outer catch reports the error and the form never starts.
          if (parameters["hostname"] == null || parameters["hostname"] == string.Empty)
          {
            throw new ArgumentException("Excpecting parameter: Hostname.");
          }
          hostName = parameters["hostname"].Trim();
          serviceUrl = "http://" + hostName + "/BPCS95Webservices/BPCS95WebService.asmx";
          if (parameters["workspace"] != null && parameters["workspace"].Trim().Length > 0)
          {
            workspaceUrl = serviceUrl + "?workspaceAlias=" + parameters["workspace"];
          }
          else
          {
            workspaceUrl = serviceUrl;
          }
          // The workspace is removed here because it is already encoded into workspaceUrl. Only
          // the other parameters are passed to the form.
          parameters.Remove("workspace");
        }
        // Any command-line argument selects batch mode, and the form is not run in that case. In a
        // network-deployed launch that took args[0] as the workspace, args is non-empty, so batch
        // mode runs.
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
            // This runs after the message loop ends, whether or not the form connected. It is
            // skipped if Application.Run throws.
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
            // Batch mode returns its own exit code. An exception escaping it turns into exit code
            // 1 and a console message, not a dialog.
            exitCode = ProcessBatchMode(args);
            Connection.ProcessExitNotification();
          }
          catch (Exception ex)
          {
            Console.WriteLine("Exception caught while processing in batch mode.  Exception: " + ex.Message);
            exitCode = 1;
          }
        }
      }
      catch (Exception ex)
      {
        // Failures in parameter handling are shown to the user, and the exit code stays 0.
        MessageBox.Show(ex.ToString());
      }
      LogHelper.Exiting(diagnosticLog, Level.Debug, null, "", 0);
      configWatcher.Dispose();
      return exitCode;
    }

    public static void HandleException(Exception ex)
    {
      StringBuilder message = new StringBuilder();
      // When an inner exception exists, only its message, source and stack are shown to the user.
      // The full outer exception is still written to the diagnostic log.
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
      RefreshUIDel refreshCallback = new RefreshUIDel(ExcelRefreshCallback);
      // Excel is started when the form loads, so every Excel file operation afterwards can assume
      // excelWrapper is non-null.
      excelWrapper = new ExcelWrapper(refreshCallback);
      excelWrapper.Start();
      AddStatusEntry(DateTime.Now, "Application Start", "Bulk Load application has been started");
      StatusBar = "To Start, Select Workspace and then Connect.";
      SetWorkingFolder();
      ReadUserOptions();
      // batchActiveDate stays at MinValue unless batch processing set it. In that case the fixed
      // default date is used.
      if (batchActiveDate == DateTime.MinValue)
      {
        // The default is parsed with the invariant culture, so "1/2/2000" is always 2 January
        // 2000, month first. It is read as local midnight and then converted to UTC.
        activeDate = DateTime.Parse(CONST_DEFAULTACTIVEDATE, CultureInfo.InvariantCulture).ToUniversalTime();
      }
      else
      {
        activeDate = batchActiveDate;
      }
      toolStripStatusLabelActiveDate.Text = activeDate.ToLocalTime().ToString("G");
      validationExceptionViewer1.Dock = DockStyle.Fill;
      // This runs last so that CheckControls sees the options and active date already loaded.
      CurrentActivity = BulkloadForm.BulkloadActivity.Idle;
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
      if (!optionHideGettingStartedWizard && cmdlineCommands == BulkloadForm.clCommands.Nothing)
      {
        LaunchWizard_GettingStarted();
      }
    }

    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated(e);
      // Activation fires each time the window regains focus. The guard makes the batch run or
      // auto-connect start only on the first activation.
      if (!appStarted)
      {
        appStarted = true;
        if (cmdlineCommands != BulkloadForm.clCommands.Nothing)
        {
          BulkloadForm.BatchRunDel batchRun = new BulkloadForm.BatchRunDel(BatchRun);
          // BeginInvoke defers the batch run until after the activation handler returns, so the
          // form is fully shown before work starts.
          this.BeginInvoke(batchRun);
        }
        else if (string.IsNullOrEmpty(workspaceAlias) && autoConnect)
        {
          BulkloadForm.AutoConnectDel autoConnectCall = new BulkloadForm.AutoConnectDel(AutoConnect);
          this.BeginInvoke(autoConnectCall);
        }
      }
      appStarted = true;
    }

    private void BulkloadForm_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    private void BulkloadForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      try
      {
        if (editorForm != null)
        {
          // Editor and Excel cleanup errors are swallowed, so closing the form never fails. The
          // Excel instance is stopped only if this tool created it.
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

    private void BulkloadFilesAdd()
    {
      try
      {
        if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
        {
          CurrentActivity = BulkloadForm.BulkloadActivity.FileOpen;
          string[] fileNames = openFileDialog1.FileNames;
          if (fileNames.Length != 0)
          {
            // The folder of the first selected file is remembered for the next time the dialog
            // opens.
            ConfigurationBase.LastFolderForUser = Path.GetDirectoryName(fileNames[0]);
            Application.UseWaitCursor = true;
            BulkloadFileInfo lastFile = null;
            string message;
            // Each file is added individually. Failures and duplicates are reported per file, yet
            // the summary still counts every selected name. Only the last file is shown; it may be
            // null if its add failed, and XML duplicates return null.
            foreach (string fileName in fileNames)
            {
              lastFile = BulkloadFileAdd(fileName);
            }
            message = string.Format("Opened {0} Bulk Load files.", fileNames.Length);
            AddStatusEntry(DateTime.Now, message, workspaceAlias);
            StatusBar = message;
            BulkloadFileView(lastFile);
          }
        }
      }
      finally
      {
        CurrentActivity = BulkloadForm.BulkloadActivity.Idle;
      }
    }

    private void OPCUAImport()
    {
      try
      {
        string explorerPath = InstallationLocator.AspenInstallDirectory64;
        // A trailing backslash is added only when the install directory is non-empty and lacks
        // one. An empty directory leaves a relative path.
        if (!string.IsNullOrEmpty(explorerPath) && explorerPath[explorerPath.Length - 1] != '\\')
        {
          explorerPath += "\\";
        }
        explorerPath += "AspenOPCUAExplorer\\BelneLia.UA.Client.AC.OPCUAExplorer.exe";
        if (!File.Exists(explorerPath))
        {
          MessageBox.Show(string.Format("Could not find Aspen OPCUA Explorer at location {0}", explorerPath));
        }
        else
        {
          // The "runas" verb requests elevation, so the user may see a UAC prompt. Declining it
          // raises an exception that the catch below reports.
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
        CurrentActivity = BulkloadForm.BulkloadActivity.Idle;
      }
    }

    private BulkloadFileInfo BulkloadFileAdd(string name)
    {
      // Extension checks are case-insensitive, and any extension other than the Excel ones is
      // treated as XML.
      if (Path.GetExtension(name).ToLower() == ".xls" || Path.GetExtension(name).ToLower() == ".xlsm" || Path.GetExtension(name).ToLower() == ".xlsx")
      {
        return AddExcelFile(name);
      }
      return AddXmlFile(name);
    }

    private BulkloadFileInfo AddXmlFile(string filePath)
    {
      BulkloadFileInfo fileInfo = null;
      string message = "";
      string statusMessage = "";
      // Open files are keyed by the lower-cased path, so the same file opened with different
      // casing counts as a duplicate. A duplicate XML file returns null, while a duplicate Excel
      // file returns the existing entry.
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

    private BulkloadFileInfo AddExcelFile(string filePath, bool updateStatusBar)
    {
      BulkloadFileInfo fileInfo = null;
      string message = "";
      string statusMessage = "";
      // .xlsx files are always rejected. Only the wording of the message depends on whether Excel
      // could be started.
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
        // The wait cursor is cleared before the modal error box, so the box does not show a busy
        // cursor.
        Application.UseWaitCursor = false;
        MessageBoxShow(this, message, "Error Opening Excel File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        if (!bulkloadFileNames.Contains(filePath.ToLower()))
        {
          StatusBar = string.Format("Opening Excel file: \"{0}\".", filePath);
          bool supportsImportXmlFile = false;
          // ValidateExcelFile also reports whether the workbook can import XML files, and that
          // flag is stored on the new entry.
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
            // An invalid-file result is worded differently when Excel itself could not be created,
            // because then the file was never checked.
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

    public string GetFileComment(string fileName)
    {
      // Any failure in reading comments is swallowed and returns null. The cursor is always
      // restored.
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
            if (!bulkloadFileNames.Contains(fileName.ToLower()))
            {
              // Asking for a workbook's comments opens it as a bulk load file if it is not already
              // open. The status bar is left untouched in that case.
              fileInfo = AddExcelFile(fileName, false);
            }
            else
            {
              fileInfo = bulkloadFileNames[fileName.ToLower()] as BulkloadFileInfo;
            }
            if (fileInfo != null)
            {
              // The notes come from a macro inside the workbook. Anything other than a non-empty
              // string leaves comment as null.
              object notes = excelWrapper.ExecuteMacro(fileName, "GetNotesAndComments", (object[]) null);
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
        this.Cursor = previousCursor;
      }
      return comment;
    }

    // Token: 0x0200001E RID: 30
    private enum clCommands
    {
      // Token: 0x04000290 RID: 656
      Nothing,
      // Token: 0x04000291 RID: 657
      ExportAllSchema,
      // Token: 0x04000292 RID: 658
      ExportAllData,
      // Token: 0x04000293 RID: 659
      Validate,
      // Token: 0x04000294 RID: 660
      Save,
      // Token: 0x04000295 RID: 661
      Import
    }
  }
}
