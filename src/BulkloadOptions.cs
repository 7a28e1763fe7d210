/*
 * Shows a tabbed options dialog that reads per-user settings from a string NameValueCollection and
 * can write the user's edits back into a collection. The constructor keeps the collection, and the
 * designer code builds the controls. The Load event then copies each stored string into its
 * control, with exact, case-sensitive matching on "True" or "False", and a missing or empty value
 * leaves the designer default in place. After the dialog closes, the caller passes a collection to
 * UpdateUserOptions, which replaces the seven option keys with the current control state. Choosing
 * the import type turns the delete-policy controls on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
	/// <summary>
	/// User options for bulk load tool.
	/// </summary>
	public class BulkloadOptions : System.Windows.Forms.Form
	{
		private const string NO_DEFAULT_ALIAS = "(none)";
        #region Member Variables
#pragma warning disable 649
        /// <summary>
        /// OK and Cancel set DialogResult in the designer code, so clicking either one closes a
        /// modal dialog and gives ShowDialog its result without a Click handler.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl tbcOptions;
		private System.Windows.Forms.TabPage tpWorkspace;
		private System.Windows.Forms.TabPage tabPageImport;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.OpenFileDialog openFileDialogBrowseXmlEditor;
		private System.Windows.Forms.Label labelDefaultImportType;
		private System.Windows.Forms.Label labelDefaultDeletePolicy;
		/// <summary>
		/// This collection is only read, in the Load handler; UpdateUserOptions writes to whatever
		/// collection it is given.
		/// </summary>
		private System.Collections.Specialized.NameValueCollection userOptions;
		private System.Windows.Forms.CheckBox checkBoxAutoConnect;
		private System.Windows.Forms.ComboBox comboBoxImportType;
		private System.Windows.Forms.ComboBox comboBoxDeletePolicy;
		private System.Windows.Forms.CheckBox checkBoxWriteErrorsToExcel;
		private System.Windows.Forms.TabPage tabPageSettings;
		private System.Windows.Forms.CheckBox checkBoxShowGettingStartedWizard;
		private System.Windows.Forms.CheckBox checkBoxUseColor;
		private System.Windows.Forms.RadioButton radioButtonWorkspaceUseDefault;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButtonWorkspacePrompt;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label3;
#pragma warning restore 649
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion Member Variables
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BulkloadOptions"/> class.
        /// </summary>
        /// <param name="userOptions">A collection of name/value pairs that represent the per-user options.
        /// The caller will need to instantiate an instance of the PerUserOption class and obtain 
        /// the Values collection from that instance.</param>
        public BulkloadOptions(System.Collections.Specialized.NameValueCollection userOptions)
		{
			this.userOptions = userOptions;

			// Fail if the userOptions collection is null.
			if (userOptions == null)
			{
				throw new ArgumentException("userOptions");
			}
			this.userOptions = userOptions;

            // The stored values are applied to the controls later, when Load fires on first
            // display, and not here in the constructor.
            this.InitializeComponent();
		}
        #endregion Constructors
        #region Events
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     <c>true</c> to release both managed and unmanaged resources.
        ///     <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
		{
			// The container holds the tooltip component, so disposing it also releases the
			// tooltip.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// User Options window is being loaded.
		/// </summary>
		/// <param name="sender">Object that was raising the protected event.</param>
		/// <param name="e">Arguments for the Load event.</param>
		private void BulkloadOptions_Load(object sender, System.EventArgs e)
		{
			object objValue = null;

			// Get the workspace options and set them on the screen.
			objValue = userOptions["OptionAlwaysPromptForWorkspace"];
			// NameValueCollection returns null for a missing key. Here a missing or empty value
			// keeps the designer default, which is "Use default workspace".
			if (objValue != null && objValue is string && ((string)objValue).Length > 0)
			{
				// The comparison is case-sensitive, so a value such as "true" selects the
				// default-workspace option.
				if ((string)objValue == "True")
				{
					this.radioButtonWorkspacePrompt.Checked = true;
				}
				else
				{
					this.radioButtonWorkspaceUseDefault.Checked = true;
				}
			}

			// Get the automatic connect flag.
			objValue = userOptions["AutomaticConnect"];
			if (objValue != null && objValue is string && ((string)objValue).Length > 0)
			{
				this.checkBoxAutoConnect.Checked = ((string)objValue) == "True";
			}

			// Get the default import type.
			objValue = userOptions["OptionImportDefaultImportType"];
			if (objValue != null && objValue is string && ((string)objValue).Length > 0)
			{
				// Setting the item raises SelectedIndexChanged, which enables or disables the
				// delete-policy controls before the delete policy is read below. A stored text
				// that matches no item leaves nothing selected, and the check below handles that
				// case.
				this.comboBoxImportType.SelectedItem = (string)objValue;
			}
			if (this.comboBoxImportType.SelectedIndex == -1)
			{
				// Index 1 is "Synchronized", so with no stored type the handler leaves the
				// delete-policy controls enabled.
				this.comboBoxImportType.SelectedIndex = 1;
			}

            // Get the default delete policy.
            objValue = userOptions["OptionImportDefaultDeletePolicy"];
			if (objValue != null && objValue is string && ((string)objValue).Length > 0)
			{
				this.comboBoxDeletePolicy.SelectedItem = (string)objValue;
			}
			if (this.comboBoxDeletePolicy.SelectedIndex == -1)
			{
				// Index 0 is "As specified in file".
				this.comboBoxDeletePolicy.SelectedIndex = 0;
			}

			// Get the Excel error option.
			objValue = userOptions["OptionImportWriteErrorsToExcel"];
			if (objValue != null && objValue is string && ((string)objValue).Length > 0)
			{
                // UpdateUserOptions saves this value with bool.ToString, which gives "True" or
                // "False", so this comparison matches what was saved.
                this.checkBoxWriteErrorsToExcel.Checked = ((string)objValue)== "True";
			}

            // Get the Show Getting Started Wizard flag.
            objValue = userOptions["OptionShowGettingStartedWizard"];
            // A stored "True" means the wizard is suppressed, so the box is cleared. Only "False"
            // checks it. When the key is absent, the designer default (checked) stays.
            if (objValue != null && objValue is string && ((string)objValue).Length > 0)
            {
                // Checkbox has reverse meaning of flag.
                this.checkBoxShowGettingStartedWizard.Checked = ((string)objValue) == "False";
            }

            // Get the option to use status colors.
            objValue = userOptions["OptionShowStatusColors"];
            if (objValue != null && objValue is string && ((string)objValue).Length > 0)
            {
                this.checkBoxUseColor.Checked = ((string)objValue) == "True";
            }

        }
        #endregion Events
        #region Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkloadOptions));
            this.checkBoxAutoConnect = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbcOptions = new System.Windows.Forms.TabControl();
            this.tpWorkspace = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonWorkspacePrompt = new System.Windows.Forms.RadioButton();
            this.radioButtonWorkspaceUseDefault = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageImport = new System.Windows.Forms.TabPage();
            this.comboBoxDeletePolicy = new System.Windows.Forms.ComboBox();
            this.labelDefaultDeletePolicy = new System.Windows.Forms.Label();
            this.comboBoxImportType = new System.Windows.Forms.ComboBox();
            this.checkBoxWriteErrorsToExcel = new System.Windows.Forms.CheckBox();
            this.labelDefaultImportType = new System.Windows.Forms.Label();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.checkBoxUseColor = new System.Windows.Forms.CheckBox();
            this.checkBoxShowGettingStartedWizard = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.openFileDialogBrowseXmlEditor = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tbcOptions.SuspendLayout();
            this.tpWorkspace.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageImport.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxAutoConnect
            // 
            this.checkBoxAutoConnect.Location = new System.Drawing.Point(14, 148);
            this.checkBoxAutoConnect.Name = "checkBoxAutoConnect";
            this.checkBoxAutoConnect.Size = new System.Drawing.Size(285, 19);
            this.checkBoxAutoConnect.TabIndex = 3;
            this.checkBoxAutoConnect.Text = "&Automatically open workspace on start up.";
            this.toolTip1.SetToolTip(this.checkBoxAutoConnect, "Indicates to automatically open the workspace when Bulk Load starts up.");
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(343, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(258, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            // 
            // tbcOptions
            // 
            this.tbcOptions.Controls.Add(this.tpWorkspace);
            this.tbcOptions.Controls.Add(this.tabPageImport);
            this.tbcOptions.Controls.Add(this.tabPageSettings);
            this.tbcOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcOptions.Location = new System.Drawing.Point(0, 0);
            this.tbcOptions.Name = "tbcOptions";
            this.tbcOptions.SelectedIndex = 0;
            this.tbcOptions.Size = new System.Drawing.Size(434, 246);
            this.tbcOptions.TabIndex = 0;
            // 
            // tpWorkspace
            // 
            this.tpWorkspace.Controls.Add(this.groupBox1);
            this.tpWorkspace.Controls.Add(this.checkBoxAutoConnect);
            this.tpWorkspace.Location = new System.Drawing.Point(4, 22);
            this.tpWorkspace.Name = "tpWorkspace";
            this.tpWorkspace.Padding = new System.Windows.Forms.Padding(3);
            this.tpWorkspace.Size = new System.Drawing.Size(426, 220);
            this.tpWorkspace.TabIndex = 0;
            this.tpWorkspace.Text = "Workspace";
            this.tpWorkspace.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonWorkspacePrompt);
            this.groupBox1.Controls.Add(this.radioButtonWorkspaceUseDefault);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(412, 125);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Open Preference";
            // 
            // radioButtonWorkspacePrompt
            // 
            this.radioButtonWorkspacePrompt.AutoSize = true;
            this.radioButtonWorkspacePrompt.Location = new System.Drawing.Point(6, 72);
            this.radioButtonWorkspacePrompt.Name = "radioButtonWorkspacePrompt";
            this.radioButtonWorkspacePrompt.Size = new System.Drawing.Size(93, 17);
            this.radioButtonWorkspacePrompt.TabIndex = 2;
            this.radioButtonWorkspacePrompt.Text = "Always &prompt";
            this.toolTip1.SetToolTip(this.radioButtonWorkspacePrompt, "When user chooses to open a workspace, always prompt them to choose a workspace.");
            this.radioButtonWorkspacePrompt.UseVisualStyleBackColor = true;
            // 
            // radioButtonWorkspaceUseDefault
            // 
            this.radioButtonWorkspaceUseDefault.AutoSize = true;
            this.radioButtonWorkspaceUseDefault.Checked = true;
            this.radioButtonWorkspaceUseDefault.Location = new System.Drawing.Point(6, 19);
            this.radioButtonWorkspaceUseDefault.Name = "radioButtonWorkspaceUseDefault";
            this.radioButtonWorkspaceUseDefault.Size = new System.Drawing.Size(134, 17);
            this.radioButtonWorkspaceUseDefault.TabIndex = 1;
            this.radioButtonWorkspaceUseDefault.TabStop = true;
            this.radioButtonWorkspaceUseDefault.Text = "Use &default workspace";
            this.toolTip1.SetToolTip(this.radioButtonWorkspaceUseDefault, "When user chooses to open a workspace, use the one that was configured as the def" +
        "ault for this computer.");
            this.radioButtonWorkspaceUseDefault.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(23, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(367, 28);
            this.label3.TabIndex = 6;
            this.label3.Text = "When user chooses to open a workspace, always prompt them to choose a workspace.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(23, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(367, 30);
            this.label2.TabIndex = 6;
            this.label2.Text = "When user chooses to open a workspace, use the one that was configured as the def" +
    "ault for this computer.";
            // 
            // tabPageImport
            // 
            this.tabPageImport.Controls.Add(this.comboBoxDeletePolicy);
            this.tabPageImport.Controls.Add(this.labelDefaultDeletePolicy);
            this.tabPageImport.Controls.Add(this.comboBoxImportType);
            this.tabPageImport.Controls.Add(this.checkBoxWriteErrorsToExcel);
            this.tabPageImport.Controls.Add(this.labelDefaultImportType);
            this.tabPageImport.Location = new System.Drawing.Point(4, 22);
            this.tabPageImport.Name = "tabPageImport";
            this.tabPageImport.Size = new System.Drawing.Size(426, 220);
            this.tabPageImport.TabIndex = 2;
            this.tabPageImport.Text = "Import";
            this.tabPageImport.UseVisualStyleBackColor = true;
            // 
            // comboBoxDeletePolicy
            // 
            this.comboBoxDeletePolicy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDeletePolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeletePolicy.Enabled = false;
            this.comboBoxDeletePolicy.FormattingEnabled = true;
            this.comboBoxDeletePolicy.Items.AddRange(new object[] {
            "As specified in file",
            "Delete if missing in file",
            "Do not delete anything"});
            this.comboBoxDeletePolicy.Location = new System.Drawing.Point(125, 46);
            this.comboBoxDeletePolicy.Name = "comboBoxDeletePolicy";
            this.comboBoxDeletePolicy.Size = new System.Drawing.Size(118, 21);
            this.comboBoxDeletePolicy.TabIndex = 8;
            // 
            // labelDefaultDeletePolicy
            // 
            this.labelDefaultDeletePolicy.AutoSize = true;
            this.labelDefaultDeletePolicy.Enabled = false;
            this.labelDefaultDeletePolicy.Location = new System.Drawing.Point(7, 49);
            this.labelDefaultDeletePolicy.Name = "labelDefaultDeletePolicy";
            this.labelDefaultDeletePolicy.Size = new System.Drawing.Size(106, 13);
            this.labelDefaultDeletePolicy.TabIndex = 7;
            this.labelDefaultDeletePolicy.Text = "Default &delete policy:";
            // 
            // comboBoxImportType
            // 
            this.comboBoxImportType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxImportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImportType.FormattingEnabled = true;
            this.comboBoxImportType.Items.AddRange(new object[] {
            "Standard",
            "Synchronized"});
            this.comboBoxImportType.Location = new System.Drawing.Point(125, 10);
            this.comboBoxImportType.Name = "comboBoxImportType";
            this.comboBoxImportType.Size = new System.Drawing.Size(118, 21);
            this.comboBoxImportType.TabIndex = 6;
            this.comboBoxImportType.SelectedIndexChanged += new System.EventHandler(this.comboBoxImportType_SelectedIndexChanged);
            // 
            // checkBoxWriteErrorsToExcel
            // 
            this.checkBoxWriteErrorsToExcel.Location = new System.Drawing.Point(9, 81);
            this.checkBoxWriteErrorsToExcel.Name = "checkBoxWriteErrorsToExcel";
            this.checkBoxWriteErrorsToExcel.Size = new System.Drawing.Size(272, 17);
            this.checkBoxWriteErrorsToExcel.TabIndex = 9;
            this.checkBoxWriteErrorsToExcel.Text = "&Write errors back to source Excel workbook.";
            // 
            // labelDefaultImportType
            // 
            this.labelDefaultImportType.AutoSize = true;
            this.labelDefaultImportType.Location = new System.Drawing.Point(7, 13);
            this.labelDefaultImportType.Name = "labelDefaultImportType";
            this.labelDefaultImportType.Size = new System.Drawing.Size(98, 13);
            this.labelDefaultImportType.TabIndex = 0;
            this.labelDefaultImportType.Text = "Default &import type:";
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.checkBoxUseColor);
            this.tabPageSettings.Controls.Add(this.checkBoxShowGettingStartedWizard);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSettings.Size = new System.Drawing.Size(426, 220);
            this.tabPageSettings.TabIndex = 3;
            this.tabPageSettings.Text = "Settings";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseColor
            // 
            this.checkBoxUseColor.AutoSize = true;
            this.checkBoxUseColor.Location = new System.Drawing.Point(5, 45);
            this.checkBoxUseColor.Name = "checkBoxUseColor";
            this.checkBoxUseColor.Size = new System.Drawing.Size(274, 17);
            this.checkBoxUseColor.TabIndex = 0;
            this.checkBoxUseColor.Text = "Use &color to visually emphasize the application state.";
            this.checkBoxUseColor.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowGettingStartedWizard
            // 
            this.checkBoxShowGettingStartedWizard.AutoSize = true;
            this.checkBoxShowGettingStartedWizard.Checked = true;
            this.checkBoxShowGettingStartedWizard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowGettingStartedWizard.Location = new System.Drawing.Point(5, 22);
            this.checkBoxShowGettingStartedWizard.Name = "checkBoxShowGettingStartedWizard";
            this.checkBoxShowGettingStartedWizard.Size = new System.Drawing.Size(277, 17);
            this.checkBoxShowGettingStartedWizard.TabIndex = 0;
            this.checkBoxShowGettingStartedWizard.Text = "&Show \"Getting Started\" wizard on application startup.";
            this.checkBoxShowGettingStartedWizard.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 213);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(434, 33);
            this.panel1.TabIndex = 4;
            // 
            // openFileDialogBrowseXmlEditor
            // 
            this.openFileDialogBrowseXmlEditor.FileName = "openFileDialog1";
            this.openFileDialogBrowseXmlEditor.Filter = "Executable files (*.exe)|*.exe|All files (*.*)|*.*";
            this.openFileDialogBrowseXmlEditor.Title = "Select XML File Editor";
            // 
            // BulkloadOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(434, 246);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbcOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(250, 199);
            this.Name = "BulkloadOptions";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Bulk Load Options";
            this.Load += new System.EventHandler(this.BulkloadOptions_Load);
            this.tbcOptions.ResumeLayout(false);
            this.tpWorkspace.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageImport.ResumeLayout(false);
            this.tabPageImport.PerformLayout();
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Methods
        #region Public Methods
        /// <summary>
        /// Update the collection of user options with changes made on the screen. 
        /// The caller needs to call Flush to persist the options.
        /// </summary>
        /// <param name="userOptions">A collection to 
        /// updated with the user options.</param>
        public void UpdateUserOptions(NameValueCollection userOptions)
        {
            //remove if the key exists
            userOptions.Remove("OptionAlwaysPromptForWorkspace");
            // Each key is removed before it is added because NameValueCollection.Add appends to an
            // existing key. A second add would then read back as "True,True", which never equals
            // "True" in the Load checks.
            userOptions.Remove("AutomaticConnect");
            userOptions.Remove("OptionImportDefaultImportType");
            userOptions.Remove("OptionImportDefaultDeletePolicy");
            userOptions.Remove("OptionImportWriteErrorsToExcel");
            userOptions.Remove("OptionShowGettingStartedWizard");
            userOptions.Remove("OptionShowStatusColors");

            // A "False" value is not written; a missing entry has the same effect.
            if (this.radioButtonWorkspacePrompt.Checked)
            {
                // When "Use default workspace" is chosen, the key stays absent, and Load then
                // keeps that radio button's designer default.
                userOptions.Add("OptionAlwaysPromptForWorkspace", "True");
            }

            if (this.checkBoxAutoConnect.Checked)
            {
                userOptions.Add("AutomaticConnect", "True");
            }

            // Save the default import type.
            userOptions.Add("OptionImportDefaultImportType", this.comboBoxImportType.Text);

            // Save the default delete policy.
            userOptions.Add("OptionImportDefaultDeletePolicy", this.comboBoxDeletePolicy.Text);

            // Save the Excel error option.
            userOptions.Add("OptionImportWriteErrorsToExcel", this.checkBoxWriteErrorsToExcel.Checked.ToString());

            // Save the Getting Started option.
            if (!this.checkBoxShowGettingStartedWizard.Checked)
            {
                // CheckBox is reverse boolean from the user option.
                userOptions.Add("OptionShowGettingStartedWizard", "True");
            }

            // Save the Show Status Color option.
            if (this.checkBoxUseColor.Checked)
            {
                // With the box cleared, the key stays absent, and Load keeps the designer default
                // (unchecked).
                userOptions.Add("OptionShowStatusColors", "True");
            }
        }
        #endregion Public Methods

        /// <summary>
        /// This handler runs both when the user picks a type and when the Load handler sets
        /// SelectedItem or SelectedIndex.
        /// </summary>
        private void comboBoxImportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chained assignment gives the label and the combo the same Enabled value. Both
            // are enabled for any type other than "Standard".
            labelDefaultDeletePolicy.Enabled = comboBoxDeletePolicy.Enabled = (this.comboBoxImportType.Text != "Standard");
            if (!comboBoxDeletePolicy.Enabled)
            {
                // For "Standard", the policy is forced to "As specified in file", so
                // UpdateUserOptions saves that text for standard imports.
                comboBoxDeletePolicy.SelectedIndex = 0;
            }
        }
	}
}
