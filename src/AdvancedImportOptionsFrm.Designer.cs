using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
	public partial class AdvancedImportOptionsFrm : global::System.Windows.Forms.Form
	{
		public AdvancedImportOptionsFrm(AdvancedImportOptions advancedImportOptions)
		{
			this.InitializeComponent();
			this.CheckControls();
			if (advancedImportOptions != null)
			{
				this.checkBoxUsePredefinedIDs.Checked = advancedImportOptions.UseImportIDs || advancedImportOptions.UseImportGuids || advancedImportOptions.UseImportTimes;
				this.checkBoxUsePredefinedIDsRequired.Checked = advancedImportOptions.UseImportIDs;
				this.checkBoxUsePredefinedGuid.Checked = advancedImportOptions.UseImportGuids;
				this.checkBoxUseImportTimes.Checked = advancedImportOptions.UseImportTimes;
				if (advancedImportOptions.TimeBeginMode == AdvancedImportTimeMode.useImportTime)
				{
					this.radioButtonUseImportBeginTime.Checked = true;
				}
				else
				{
					this.radioButtonUseActiveDateTime.Checked = true;
				}
				if (advancedImportOptions.TimeEndMode == AdvancedImportTimeMode.useImportTime)
				{
					this.radioButtonUseImportEndTime.Checked = true;
					return;
				}
				this.radioButtonUseMaxTime.Checked = true;
			}
		}

		public AdvancedImportOptions GetAdvancedImportOptons()
		{
			bool usePredefinedIds;
			bool usePredefinedGuid;
			bool useImportTimes;
			bool timeBeginModeIsUseImportTime;
			bool timeEndModeIsUseImportTime;
			if (this.checkBoxUsePredefinedIDs.Checked)
			{
				usePredefinedIds = this.checkBoxUsePredefinedIDsRequired.Checked;
				usePredefinedGuid = this.checkBoxUsePredefinedGuid.Checked;
				useImportTimes = this.checkBoxUseImportTimes.Checked;
				timeBeginModeIsUseImportTime = this.radioButtonUseImportBeginTime.Checked;
				timeEndModeIsUseImportTime = this.radioButtonUseImportEndTime.Checked;
			}
			else
			{
				usePredefinedIds = false;
				usePredefinedGuid = false;
				useImportTimes = false;
				timeBeginModeIsUseImportTime = false;
				timeEndModeIsUseImportTime = false;
			}
			AdvancedImportOptions result = new AdvancedImportOptions(usePredefinedIds, usePredefinedGuid, useImportTimes, timeBeginModeIsUseImportTime, timeEndModeIsUseImportTime);
			return result;
		}

		private void CheckControls()
		{
			this.checkBoxUsePredefinedIDsRequired.Enabled = this.checkBoxUsePredefinedIDs.Checked;
			this.checkBoxUsePredefinedGuid.Enabled = this.checkBoxUsePredefinedIDs.Checked;
			this.checkBoxUseImportTimes.Enabled = this.checkBoxUsePredefinedIDs.Checked;
			this.groupBoxTimeBegin.Enabled = (this.checkBoxUsePredefinedIDs.Checked && this.checkBoxUseImportTimes.Checked);
			this.groupBoxTimeEnd.Enabled = (this.checkBoxUsePredefinedIDs.Checked && this.checkBoxUseImportTimes.Checked);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvancedImportOptionsFrm));
			this.checkBoxUsePredefinedIDs = new CheckBox();
			this.checkBoxUsePredefinedGuid = new CheckBox();
			this.checkBoxUseImportTimes = new CheckBox();
			this.groupBoxTimeBegin = new GroupBox();
			this.radioButtonUseImportBeginTime = new RadioButton();
			this.radioButtonUseActiveDateTime = new RadioButton();
			this.groupBoxTimeEnd = new GroupBox();
			this.radioButtonUseMaxTime = new RadioButton();
			this.radioButtonUseImportEndTime = new RadioButton();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.richTextBox1 = new RichTextBox();
			this.checkBoxUsePredefinedIDsRequired = new CheckBox();
			this.groupBoxTimeBegin.SuspendLayout();
			this.groupBoxTimeEnd.SuspendLayout();
			base.SuspendLayout();
			this.checkBoxUsePredefinedIDs.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.checkBoxUsePredefinedIDs.AutoSize = true;
			this.checkBoxUsePredefinedIDs.Location = new Point(13, 142);
			this.checkBoxUsePredefinedIDs.Name = "checkBoxUsePredefinedIDs";
			this.checkBoxUsePredefinedIDs.Size = new Size(319, 17);
			this.checkBoxUsePredefinedIDs.TabIndex = 0;
			this.checkBoxUsePredefinedIDs.Text = "Enable importing predefined values for newly added definitions";
			this.checkBoxUsePredefinedIDs.UseVisualStyleBackColor = true;
			this.checkBoxUsePredefinedIDs.CheckedChanged += new EventHandler(this.checkBoxUsePredefinedIDs_CheckedChanged);
			this.checkBoxUsePredefinedGuid.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.checkBoxUsePredefinedGuid.AutoSize = true;
			this.checkBoxUsePredefinedGuid.Location = new Point(58, 189);
			this.checkBoxUsePredefinedGuid.Name = "checkBoxUsePredefinedGuid";
			this.checkBoxUsePredefinedGuid.Size = new Size(178, 17);
			this.checkBoxUsePredefinedGuid.TabIndex = 1;
			this.checkBoxUsePredefinedGuid.Text = "Include predefined GUID values";
			this.checkBoxUsePredefinedGuid.UseVisualStyleBackColor = true;
			this.checkBoxUseImportTimes.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.checkBoxUseImportTimes.AutoSize = true;
			this.checkBoxUseImportTimes.Location = new Point(58, 212);
			this.checkBoxUseImportTimes.Name = "checkBoxUseImportTimes";
			this.checkBoxUseImportTimes.Size = new Size(263, 17);
			this.checkBoxUseImportTimes.TabIndex = 2;
			this.checkBoxUseImportTimes.Text = "Include predefined definition begin and end times :";
			this.checkBoxUseImportTimes.UseVisualStyleBackColor = true;
			this.checkBoxUseImportTimes.CheckedChanged += new EventHandler(this.checkBoxUseImportTimes_CheckedChanged);
			this.groupBoxTimeBegin.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.groupBoxTimeBegin.Controls.Add(this.radioButtonUseImportBeginTime);
			this.groupBoxTimeBegin.Controls.Add(this.radioButtonUseActiveDateTime);
			this.groupBoxTimeBegin.Location = new Point(77, 238);
			this.groupBoxTimeBegin.Name = "groupBoxTimeBegin";
			this.groupBoxTimeBegin.Size = new Size(440, 66);
			this.groupBoxTimeBegin.TabIndex = 3;
			this.groupBoxTimeBegin.TabStop = false;
			this.groupBoxTimeBegin.Text = "Time Begin";
			this.radioButtonUseImportBeginTime.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.radioButtonUseImportBeginTime.Checked = true;
			this.radioButtonUseImportBeginTime.Location = new Point(6, 19);
			this.radioButtonUseImportBeginTime.Name = "radioButtonUseImportBeginTime";
			this.radioButtonUseImportBeginTime.Size = new Size(416, 17);
			this.radioButtonUseImportBeginTime.TabIndex = 1;
			this.radioButtonUseImportBeginTime.TabStop = true;
			this.radioButtonUseImportBeginTime.Text = "Use the predefined begin time, as specified for each definition";
			this.radioButtonUseImportBeginTime.UseVisualStyleBackColor = true;
			this.radioButtonUseActiveDateTime.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.radioButtonUseActiveDateTime.Location = new Point(6, 42);
			this.radioButtonUseActiveDateTime.Name = "radioButtonUseActiveDateTime";
			this.radioButtonUseActiveDateTime.Size = new Size(211, 17);
			this.radioButtonUseActiveDateTime.TabIndex = 0;
			this.radioButtonUseActiveDateTime.Text = "Use the standard import time";
			this.radioButtonUseActiveDateTime.UseVisualStyleBackColor = true;
			this.groupBoxTimeEnd.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.groupBoxTimeEnd.Controls.Add(this.radioButtonUseMaxTime);
			this.groupBoxTimeEnd.Controls.Add(this.radioButtonUseImportEndTime);
			this.groupBoxTimeEnd.Location = new Point(77, 310);
			this.groupBoxTimeEnd.Name = "groupBoxTimeEnd";
			this.groupBoxTimeEnd.Size = new Size(440, 66);
			this.groupBoxTimeEnd.TabIndex = 4;
			this.groupBoxTimeEnd.TabStop = false;
			this.groupBoxTimeEnd.Text = "Time End";
			this.radioButtonUseMaxTime.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.radioButtonUseMaxTime.Location = new Point(6, 42);
			this.radioButtonUseMaxTime.Name = "radioButtonUseMaxTime";
			this.radioButtonUseMaxTime.Size = new Size(211, 17);
			this.radioButtonUseMaxTime.TabIndex = 1;
			this.radioButtonUseMaxTime.Text = "Use mMDM's default end time";
			this.radioButtonUseMaxTime.UseVisualStyleBackColor = true;
			this.radioButtonUseImportEndTime.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.radioButtonUseImportEndTime.Checked = true;
			this.radioButtonUseImportEndTime.Location = new Point(6, 19);
			this.radioButtonUseImportEndTime.Name = "radioButtonUseImportEndTime";
			this.radioButtonUseImportEndTime.Size = new Size(416, 17);
			this.radioButtonUseImportEndTime.TabIndex = 0;
			this.radioButtonUseImportEndTime.TabStop = true;
			this.radioButtonUseImportEndTime.Text = "Use the predefined end time, as specified for each definition";
			this.radioButtonUseImportEndTime.UseVisualStyleBackColor = true;
			this.buttonOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(381, 382);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(65, 24);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(452, 382);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(65, 24);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.richTextBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.richTextBox1.BackColor = SystemColors.Control;
			this.richTextBox1.BorderStyle = BorderStyle.None;
			this.richTextBox1.Location = new Point(13, 13);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new Size(504, 105);
			this.richTextBox1.TabIndex = 7;
			this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
			this.checkBoxUsePredefinedIDsRequired.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.checkBoxUsePredefinedIDsRequired.AutoSize = true;
			this.checkBoxUsePredefinedIDsRequired.Location = new Point(58, 166);
			this.checkBoxUsePredefinedIDsRequired.Name = "checkBoxUsePredefinedIDsRequired";
			this.checkBoxUsePredefinedIDsRequired.Size = new Size(196, 17);
			this.checkBoxUsePredefinedIDsRequired.TabIndex = 0;
			this.checkBoxUsePredefinedIDsRequired.Text = "Include predefined integer identifiers";
			this.checkBoxUsePredefinedIDsRequired.UseVisualStyleBackColor = true;
			this.checkBoxUsePredefinedIDsRequired.CheckedChanged += new EventHandler(this.checkBoxUsePredefinedIDs_CheckedChanged);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(529, 416);
			base.Controls.Add(this.richTextBox1);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.groupBoxTimeEnd);
			base.Controls.Add(this.groupBoxTimeBegin);
			base.Controls.Add(this.checkBoxUseImportTimes);
			base.Controls.Add(this.checkBoxUsePredefinedGuid);
			base.Controls.Add(this.checkBoxUsePredefinedIDsRequired);
			base.Controls.Add(this.checkBoxUsePredefinedIDs);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MinimumSize = new Size(545, 451);
			base.Name = "AdvancedImportOptionsFrm";
			this.Text = "Advanced Import Options";
			this.groupBoxTimeBegin.ResumeLayout(false);
			this.groupBoxTimeEnd.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private global::System.ComponentModel.IContainer components = null;

		private CheckBox checkBoxUsePredefinedIDs;

		private CheckBox checkBoxUsePredefinedGuid;

		private CheckBox checkBoxUseImportTimes;

		private GroupBox groupBoxTimeBegin;

		private RadioButton radioButtonUseImportBeginTime;

		private RadioButton radioButtonUseActiveDateTime;

		private GroupBox groupBoxTimeEnd;

		private RadioButton radioButtonUseMaxTime;

		private RadioButton radioButtonUseImportEndTime;

		private Button buttonOK;

		private Button buttonCancel;

		private RichTextBox richTextBox1;

		private CheckBox checkBoxUsePredefinedIDsRequired;
	}
}
