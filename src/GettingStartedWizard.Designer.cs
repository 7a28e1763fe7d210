namespace Belnelia.Enterprise.BPC_BulkLoader
{
	partial class GettingStartedWizard
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GettingStartedWizard));
			this.advancedWizard1 = new Belnelia.Enterprise.CommonDialogs.AdvancedWizard();
			this.wizardPageWelcome = new Belnelia.Enterprise.CommonDialogs.WizardPage();
			this.radioButtonExportData = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonLoadData = new System.Windows.Forms.RadioButton();
			this.radioButtonMakeChanges = new System.Windows.Forms.RadioButton();
			this.radioButtonStartAddingData = new System.Windows.Forms.RadioButton();
			this.radioButtonLearnAbout = new System.Windows.Forms.RadioButton();
			this.checkBoxDisableWizard = new System.Windows.Forms.CheckBox();
			this.wizardPageOverview = new Belnelia.Enterprise.CommonDialogs.WizardPage();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.wizardPageOpenExcelFile = new Belnelia.Enterprise.CommonDialogs.WizardPage();
			this.textBoxFilename = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.wizardPageSelectWorkspace = new Belnelia.Enterprise.CommonDialogs.WizardPage();
			this.radioButtonCurrentWorkspace = new System.Windows.Forms.RadioButton();
			this.label8 = new System.Windows.Forms.Label();
			this.labelWorkspaceName = new System.Windows.Forms.Label();
			this.textBoxWorkspaceName = new System.Windows.Forms.TextBox();
			this.radioButtonDifferentWorkspace = new System.Windows.Forms.RadioButton();
			this.buttonChooseWorkspace = new System.Windows.Forms.Button();
			this.wizardPageSummary = new Belnelia.Enterprise.CommonDialogs.WizardPage();
			this.richTextBoxSummary = new System.Windows.Forms.RichTextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.advancedWizard1.SuspendLayout();
			this.wizardPageWelcome.SuspendLayout();
			this.wizardPageOverview.SuspendLayout();
			this.wizardPageOpenExcelFile.SuspendLayout();
			this.wizardPageSelectWorkspace.SuspendLayout();
			this.wizardPageSummary.SuspendLayout();
			this.SuspendLayout();
			// 
			// advancedWizard1
			// 
			this.advancedWizard1.BackButtonEnabled = false;
			this.advancedWizard1.BackButtonText = "< Back";
			this.advancedWizard1.ButtonLayout = Belnelia.Enterprise.CommonDialogs.ButtonLayoutKind.Simple;
			this.advancedWizard1.CancelButtonText = "&Cancel";
			this.advancedWizard1.Controls.Add(this.wizardPageWelcome);
			this.advancedWizard1.Controls.Add(this.wizardPageOverview);
			this.advancedWizard1.Controls.Add(this.wizardPageOpenExcelFile);
			this.advancedWizard1.Controls.Add(this.wizardPageSelectWorkspace);
			this.advancedWizard1.Controls.Add(this.wizardPageSummary);
			this.advancedWizard1.CurrentPageIsFinishPage = false;
			this.advancedWizard1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedWizard1.FinishButton = false;
			this.advancedWizard1.FinishButtonEnabled = true;
			this.advancedWizard1.FinishButtonText = "&Finish";
			this.advancedWizard1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.advancedWizard1.HelpButton = false;
			this.advancedWizard1.HelpButtonText = "&Help";
			this.advancedWizard1.Location = new System.Drawing.Point(0, 0);
			this.advancedWizard1.Name = "advancedWizard1";
			this.advancedWizard1.NextButtonEnabled = true;
			this.advancedWizard1.NextButtonText = "Next >";
			this.advancedWizard1.ProcessKeys = false;
			this.advancedWizard1.Size = new System.Drawing.Size(592, 396);
			this.advancedWizard1.TabIndex = 0;
			this.advancedWizard1.WizardPages.Add(this.wizardPageWelcome);
			this.advancedWizard1.WizardPages.Add(this.wizardPageOverview);
			this.advancedWizard1.WizardPages.Add(this.wizardPageOpenExcelFile);
			this.advancedWizard1.WizardPages.Add(this.wizardPageSelectWorkspace);
			this.advancedWizard1.WizardPages.Add(this.wizardPageSummary);
			this.advancedWizard1.Finish += new System.EventHandler(this.advancedWizard1_Finish);
			this.advancedWizard1.Cancel += new System.EventHandler(this.advancedWizard1_Cancel);
			this.advancedWizard1.Back += new Belnelia.Enterprise.CommonDialogs.WizardEventHandler(this.advancedWizard1_Back);
			this.advancedWizard1.Next += new Belnelia.Enterprise.CommonDialogs.WizardEventHandler(this.advancedWizard1_Next);
			// 
			// wizardPageWelcome
			// 
			this.wizardPageWelcome.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.wizardPageWelcome.Controls.Add(this.radioButtonExportData);
			this.wizardPageWelcome.Controls.Add(this.label1);
			this.wizardPageWelcome.Controls.Add(this.radioButtonLoadData);
			this.wizardPageWelcome.Controls.Add(this.radioButtonMakeChanges);
			this.wizardPageWelcome.Controls.Add(this.radioButtonStartAddingData);
			this.wizardPageWelcome.Controls.Add(this.radioButtonLearnAbout);
			this.wizardPageWelcome.Controls.Add(this.checkBoxDisableWizard);
			this.wizardPageWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPageWelcome.Header = true;
			this.wizardPageWelcome.HeaderBackgroundColor = System.Drawing.Color.White;
			this.wizardPageWelcome.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizardPageWelcome.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
			this.wizardPageWelcome.HeaderImageVisible = true;
			this.wizardPageWelcome.HeaderTitle = "Getting Started Wizard";
			this.wizardPageWelcome.Location = new System.Drawing.Point(0, 0);
			this.wizardPageWelcome.Name = "wizardPageWelcome";
			this.wizardPageWelcome.PreviousPage = 0;
			this.wizardPageWelcome.Size = new System.Drawing.Size(592, 356);
			this.wizardPageWelcome.SubTitle = "Welcome to the Contoso mMDM Bulk Load Getting Started Wizard.";
			this.wizardPageWelcome.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
			this.wizardPageWelcome.TabIndex = 0;
			this.wizardPageWelcome.TabStops = new string[] {
        "radioButtonStartAddingData",
        "radioButtonLoadData",
        "radioButtonExportData",
        "radioButtonMakeChanges",
        "radioButtonLearnAbout",
        "checkBoxDisableWizard"};
			// 
			// radioButtonExportData
			// 
			this.radioButtonExportData.AutoSize = true;
			this.radioButtonExportData.Location = new System.Drawing.Point(28, 183);
			this.radioButtonExportData.Name = "radioButtonExportData";
			this.radioButtonExportData.Size = new System.Drawing.Size(342, 17);
			this.radioButtonExportData.TabIndex = 7;
			this.radioButtonExportData.Text = "&Export data from an existing mMDM datastore to an Excel or XML file.";
			this.radioButtonExportData.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(12, 89);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(564, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "This wizard will guide you through the steps to accomplish common Bulk Load tasks" +
    ". Select an option below.";
			// 
			// radioButtonLoadData
			// 
			this.radioButtonLoadData.AutoSize = true;
			this.radioButtonLoadData.Location = new System.Drawing.Point(28, 156);
			this.radioButtonLoadData.Name = "radioButtonLoadData";
			this.radioButtonLoadData.Size = new System.Drawing.Size(345, 17);
			this.radioButtonLoadData.TabIndex = 3;
			this.radioButtonLoadData.Text = "&Import data from one or more Bulk Load files into an mMDM datastore.";
			this.radioButtonLoadData.UseVisualStyleBackColor = true;
			// 
			// radioButtonMakeChanges
			// 
			this.radioButtonMakeChanges.AutoSize = true;
			this.radioButtonMakeChanges.Location = new System.Drawing.Point(28, 210);
			this.radioButtonMakeChanges.Name = "radioButtonMakeChanges";
			this.radioButtonMakeChanges.Size = new System.Drawing.Size(295, 17);
			this.radioButtonMakeChanges.TabIndex = 2;
			this.radioButtonMakeChanges.Text = "&Make changes to data in an existing Bulk Load Excel file.";
			this.radioButtonMakeChanges.UseVisualStyleBackColor = true;
			// 
			// radioButtonStartAddingData
			// 
			this.radioButtonStartAddingData.AutoSize = true;
			this.radioButtonStartAddingData.Checked = true;
			this.radioButtonStartAddingData.Location = new System.Drawing.Point(28, 129);
			this.radioButtonStartAddingData.Name = "radioButtonStartAddingData";
			this.radioButtonStartAddingData.Size = new System.Drawing.Size(249, 17);
			this.radioButtonStartAddingData.TabIndex = 1;
			this.radioButtonStartAddingData.TabStop = true;
			this.radioButtonStartAddingData.Text = "&Start adding data to a new Bulk Load Excel file.";
			this.radioButtonStartAddingData.UseVisualStyleBackColor = true;
			// 
			// radioButtonLearnAbout
			// 
			this.radioButtonLearnAbout.AutoSize = true;
			this.radioButtonLearnAbout.Location = new System.Drawing.Point(28, 237);
			this.radioButtonLearnAbout.Name = "radioButtonLearnAbout";
			this.radioButtonLearnAbout.Size = new System.Drawing.Size(249, 17);
			this.radioButtonLearnAbout.TabIndex = 5;
			this.radioButtonLearnAbout.Text = "&Learn about Bulk Load by reading an overview.";
			this.radioButtonLearnAbout.UseVisualStyleBackColor = true;
			// 
			// checkBoxDisableWizard
			// 
			this.checkBoxDisableWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxDisableWizard.AutoSize = true;
			this.checkBoxDisableWizard.Location = new System.Drawing.Point(373, 316);
			this.checkBoxDisableWizard.Name = "checkBoxDisableWizard";
			this.checkBoxDisableWizard.Size = new System.Drawing.Size(191, 17);
			this.checkBoxDisableWizard.TabIndex = 6;
			this.checkBoxDisableWizard.Text = "&Do not show this wizard on startup.";
			this.checkBoxDisableWizard.UseVisualStyleBackColor = true;
			// 
			// wizardPageOverview
			// 
			this.wizardPageOverview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.wizardPageOverview.Controls.Add(this.label3);
			this.wizardPageOverview.Controls.Add(this.label4);
			this.wizardPageOverview.Controls.Add(this.label2);
			this.wizardPageOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPageOverview.Header = true;
			this.wizardPageOverview.HeaderBackgroundColor = System.Drawing.Color.White;
			this.wizardPageOverview.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizardPageOverview.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
			this.wizardPageOverview.HeaderImageVisible = true;
			this.wizardPageOverview.HeaderTitle = "Overview of Bulk Load";
			this.wizardPageOverview.Location = new System.Drawing.Point(0, 0);
			this.wizardPageOverview.Name = "wizardPageOverview";
			this.wizardPageOverview.PreviousPage = 0;
			this.wizardPageOverview.Size = new System.Drawing.Size(592, 356);
			this.wizardPageOverview.SubTitle = "This wizard page gives an overview of the Bulk Load application.";
			this.wizardPageOverview.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
			this.wizardPageOverview.TabIndex = 1;
			this.wizardPageOverview.TabStops = new string[0];
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoEllipsis = true;
			this.label3.Location = new System.Drawing.Point(12, 89);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(564, 83);
			this.label3.TabIndex = 0;
			this.label3.Text = resources.GetString("label3.Text");
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.AutoEllipsis = true;
			this.label4.Location = new System.Drawing.Point(12, 178);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(561, 60);
			this.label4.TabIndex = 1;
			this.label4.Text = resources.GetString("label4.Text");
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoEllipsis = true;
			this.label2.Location = new System.Drawing.Point(12, 244);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(561, 64);
			this.label2.TabIndex = 2;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// wizardPageOpenExcelFile
			// 
			this.wizardPageOpenExcelFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.wizardPageOpenExcelFile.Controls.Add(this.textBoxFilename);
			this.wizardPageOpenExcelFile.Controls.Add(this.buttonBrowse);
			this.wizardPageOpenExcelFile.Controls.Add(this.label6);
			this.wizardPageOpenExcelFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPageOpenExcelFile.Header = true;
			this.wizardPageOpenExcelFile.HeaderBackgroundColor = System.Drawing.Color.White;
			this.wizardPageOpenExcelFile.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizardPageOpenExcelFile.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
			this.wizardPageOpenExcelFile.HeaderImageVisible = true;
			this.wizardPageOpenExcelFile.HeaderTitle = "Open Bulk Load Excel File";
			this.wizardPageOpenExcelFile.Location = new System.Drawing.Point(0, 0);
			this.wizardPageOpenExcelFile.Name = "wizardPageOpenExcelFile";
			this.wizardPageOpenExcelFile.PreviousPage = 0;
			this.wizardPageOpenExcelFile.Size = new System.Drawing.Size(592, 356);
			this.wizardPageOpenExcelFile.SubTitle = "Specify the Bulk Load Excel file to open.";
			this.wizardPageOpenExcelFile.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
			this.wizardPageOpenExcelFile.TabIndex = 4;
			this.wizardPageOpenExcelFile.TabStops = new string[] {
        "textBoxFilename",
        "buttonBrowse"};
			// 
			// textBoxFilename
			// 
			this.textBoxFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFilename.Location = new System.Drawing.Point(12, 132);
			this.textBoxFilename.Name = "textBoxFilename";
			this.textBoxFilename.Size = new System.Drawing.Size(477, 20);
			this.textBoxFilename.TabIndex = 1;
			this.textBoxFilename.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxFilename_Validating);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.Location = new System.Drawing.Point(495, 129);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(81, 25);
			this.buttonBrowse.TabIndex = 2;
			this.buttonBrowse.Text = "&Browse...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 116);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(52, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "&Filename:";
			// 
			// wizardPageSelectWorkspace
			// 
			this.wizardPageSelectWorkspace.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.wizardPageSelectWorkspace.Controls.Add(this.radioButtonCurrentWorkspace);
			this.wizardPageSelectWorkspace.Controls.Add(this.label8);
			this.wizardPageSelectWorkspace.Controls.Add(this.labelWorkspaceName);
			this.wizardPageSelectWorkspace.Controls.Add(this.textBoxWorkspaceName);
			this.wizardPageSelectWorkspace.Controls.Add(this.radioButtonDifferentWorkspace);
			this.wizardPageSelectWorkspace.Controls.Add(this.buttonChooseWorkspace);
			this.wizardPageSelectWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPageSelectWorkspace.Header = true;
			this.wizardPageSelectWorkspace.HeaderBackgroundColor = System.Drawing.Color.White;
			this.wizardPageSelectWorkspace.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizardPageSelectWorkspace.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
			this.wizardPageSelectWorkspace.HeaderImageVisible = true;
			this.wizardPageSelectWorkspace.HeaderTitle = "Select Workspace";
			this.wizardPageSelectWorkspace.Location = new System.Drawing.Point(0, 0);
			this.wizardPageSelectWorkspace.Name = "wizardPageSelectWorkspace";
			this.wizardPageSelectWorkspace.PreviousPage = 0;
			this.wizardPageSelectWorkspace.Size = new System.Drawing.Size(592, 356);
			this.wizardPageSelectWorkspace.SubTitle = "Select the workspace to open.";
			this.wizardPageSelectWorkspace.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
			this.wizardPageSelectWorkspace.TabIndex = 5;
			this.wizardPageSelectWorkspace.TabStops = new string[] {
        "radioButtonCurrentWorkspace",
        "radioButtonDifferentWorkspace",
        "textBoxWorkspaceName",
        "buttonChooseWorkspace"};
			// 
			// radioButtonCurrentWorkspace
			// 
			this.radioButtonCurrentWorkspace.AutoSize = true;
			this.radioButtonCurrentWorkspace.Enabled = false;
			this.radioButtonCurrentWorkspace.Location = new System.Drawing.Point(28, 133);
			this.radioButtonCurrentWorkspace.Name = "radioButtonCurrentWorkspace";
			this.radioButtonCurrentWorkspace.Size = new System.Drawing.Size(297, 17);
			this.radioButtonCurrentWorkspace.TabIndex = 1;
			this.radioButtonCurrentWorkspace.Text = "Use the &current connected workspace (none connected).";
			this.radioButtonCurrentWorkspace.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.Location = new System.Drawing.Point(12, 101);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(564, 23);
			this.label8.TabIndex = 0;
			this.label8.Text = "Specify the workspace to be opened. ";
			// 
			// labelWorkspaceName
			// 
			this.labelWorkspaceName.AutoSize = true;
			this.labelWorkspaceName.Enabled = false;
			this.labelWorkspaceName.Location = new System.Drawing.Point(53, 191);
			this.labelWorkspaceName.Name = "labelWorkspaceName";
			this.labelWorkspaceName.Size = new System.Drawing.Size(94, 13);
			this.labelWorkspaceName.TabIndex = 3;
			this.labelWorkspaceName.Text = "&Workspace name:";
			// 
			// textBoxWorkspaceName
			// 
			this.textBoxWorkspaceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxWorkspaceName.Enabled = false;
			this.textBoxWorkspaceName.Location = new System.Drawing.Point(153, 188);
			this.textBoxWorkspaceName.Name = "textBoxWorkspaceName";
			this.textBoxWorkspaceName.ReadOnly = true;
			this.textBoxWorkspaceName.Size = new System.Drawing.Size(352, 20);
			this.textBoxWorkspaceName.TabIndex = 4;
			// 
			// radioButtonDifferentWorkspace
			// 
			this.radioButtonDifferentWorkspace.AutoSize = true;
			this.radioButtonDifferentWorkspace.Checked = true;
			this.radioButtonDifferentWorkspace.Location = new System.Drawing.Point(28, 160);
			this.radioButtonDifferentWorkspace.Name = "radioButtonDifferentWorkspace";
			this.radioButtonDifferentWorkspace.Size = new System.Drawing.Size(152, 17);
			this.radioButtonDifferentWorkspace.TabIndex = 2;
			this.radioButtonDifferentWorkspace.TabStop = true;
			this.radioButtonDifferentWorkspace.Text = "Use a &different workspace.";
			this.radioButtonDifferentWorkspace.UseVisualStyleBackColor = true;
			this.radioButtonDifferentWorkspace.CheckedChanged += new System.EventHandler(this.radioButtonDifferentWorkspace_CheckedChanged);
			// 
			// buttonChooseWorkspace
			// 
			this.buttonChooseWorkspace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonChooseWorkspace.Enabled = false;
			this.buttonChooseWorkspace.Location = new System.Drawing.Point(511, 186);
			this.buttonChooseWorkspace.Name = "buttonChooseWorkspace";
			this.buttonChooseWorkspace.Size = new System.Drawing.Size(65, 23);
			this.buttonChooseWorkspace.TabIndex = 5;
			this.buttonChooseWorkspace.Text = "&Select...";
			this.buttonChooseWorkspace.UseVisualStyleBackColor = true;
			this.buttonChooseWorkspace.Click += new System.EventHandler(this.buttonChooseWorkspace_Click);
			// 
			// wizardPageSummary
			// 
			this.wizardPageSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.wizardPageSummary.Controls.Add(this.richTextBoxSummary);
			this.wizardPageSummary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPageSummary.Header = true;
			this.wizardPageSummary.HeaderBackgroundColor = System.Drawing.Color.White;
			this.wizardPageSummary.HeaderFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizardPageSummary.HeaderImage = ((System.Drawing.Image)(resources.GetObject("HeaderImageIcon")));
			this.wizardPageSummary.HeaderImageVisible = true;
			this.wizardPageSummary.HeaderTitle = "Wizard Summary";
			this.wizardPageSummary.Location = new System.Drawing.Point(0, 0);
			this.wizardPageSummary.Name = "wizardPageSummary";
			this.wizardPageSummary.PreviousPage = 0;
			this.wizardPageSummary.Size = new System.Drawing.Size(592, 356);
			this.wizardPageSummary.SubTitle = "This page summarizes the actions that will be performed.";
			this.wizardPageSummary.SubTitleFont = new System.Drawing.Font("Tahoma", 8F);
			this.wizardPageSummary.TabIndex = 6;
			this.wizardPageSummary.TabStops = new string[0];
			// 
			// richTextBoxSummary
			// 
			this.richTextBoxSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBoxSummary.Location = new System.Drawing.Point(15, 86);
			this.richTextBoxSummary.Name = "richTextBoxSummary";
			this.richTextBoxSummary.ReadOnly = true;
			this.richTextBoxSummary.Size = new System.Drawing.Size(558, 247);
			this.richTextBoxSummary.TabIndex = 3;
			this.richTextBoxSummary.Text = "";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.CheckFileExists = false;
			this.openFileDialog1.DefaultExt = "xls";
			this.openFileDialog1.Filter = "All Bulk Load Excel Files (*.xls,*.xlsm)|*.xls;*.xlsm|Bulk Load Excel (97-2003) Fi" +
    "les (*.xls)|*.xls|Bulk Load Excel (2007+) Files (*.xlsm)|*.xlsm|All Files (*.*)|" +
    "*.*";
			this.openFileDialog1.Title = "Create Bulk Load Workbook";
			// 
			// GettingStartedWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(592, 396);
			this.Controls.Add(this.advancedWizard1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "GettingStartedWizard";
			this.Text = "Bulk Load Getting Started Wizard";
			this.Load += new System.EventHandler(this.GettingStartedWizard_Load);
			this.advancedWizard1.ResumeLayout(false);
			this.wizardPageWelcome.ResumeLayout(false);
			this.wizardPageWelcome.PerformLayout();
			this.wizardPageOverview.ResumeLayout(false);
			this.wizardPageOpenExcelFile.ResumeLayout(false);
			this.wizardPageOpenExcelFile.PerformLayout();
			this.wizardPageSelectWorkspace.ResumeLayout(false);
			this.wizardPageSelectWorkspace.PerformLayout();
			this.wizardPageSummary.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Belnelia.Enterprise.CommonDialogs.AdvancedWizard advancedWizard1;
		private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageOverview;
		private System.Windows.Forms.Label label3;
		private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageWelcome;
		private System.Windows.Forms.RadioButton radioButtonLoadData;
		private System.Windows.Forms.RadioButton radioButtonLearnAbout;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxDisableWizard;
		private System.Windows.Forms.Label label4;
		private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageOpenExcelFile;
		private System.Windows.Forms.RadioButton radioButtonStartAddingData;
		private System.Windows.Forms.RadioButton radioButtonMakeChanges;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.TextBox textBoxFilename;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageSelectWorkspace;
		private System.Windows.Forms.Label labelWorkspaceName;
		private Belnelia.Enterprise.CommonDialogs.WizardPage wizardPageSummary;
		private System.Windows.Forms.RichTextBox richTextBoxSummary;
		private System.Windows.Forms.TextBox textBoxWorkspaceName;
		private System.Windows.Forms.Button buttonChooseWorkspace;
		private System.Windows.Forms.RadioButton radioButtonExportData;
		private System.Windows.Forms.RadioButton radioButtonCurrentWorkspace;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.RadioButton radioButtonDifferentWorkspace;
	}
}
