/*
 * Runs a five-page getting-started dialog for the bulk loader and hands the user's choice back
 * through read-only properties. The Welcome page's radio buttons pick a route through the pages.
 * Start adding data goes straight to Summary, and Make changes goes through the file page. Import
 * and Export both go through the workspace page, and Learn about shows the overview, whose Next
 * leads back to Welcome. The Next and Back handlers set NewTabIndex to follow these routes and
 * block a page change when input fails its checks. Finish stores the follow-on wizard in
 * NextWizard and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Belnelia.Enterprise.Workspace;
using Belnelia.BPC.Windows.Controls;
using System.IO;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
	/// <summary>
	/// This wizard guides the user through common Bulk Load tasks.
	/// </summary>
	public partial class GettingStartedWizard : System.Windows.Forms.Form
	{
		#region Data Members

		/// <summary>
		/// Which follow-on wizard to launch. It changes only in Finish, so a cancelled dialog
		/// leaves it Unknown.
		/// </summary>
		private BulkloadForm.Wizard _nextWizard = BulkloadForm.Wizard.Unknown;

		/// <summary>
		/// Contains the workspace dialog if the user wants to switch workspaces
		/// </summary>
		private WorkspaceConnectionForm _workspaceDialog;

		/// <summary>
		/// Contains the Bulkload form that started up this wizard.
		/// </summary>
		private BulkloadForm _bulkloadForm;

		#endregion

		#region Constructors - Destructors

		/// <summary>
		/// The constructor initializes the required fields for the wizard
		/// </summary>
		public GettingStartedWizard(BulkloadForm bulkloadForm)
		{
			// The owner form is read for its workspace alias on Load and on Next, and the Select
			// button asks it for a workspace dialog.
			_bulkloadForm = bulkloadForm;

			// Required for Windows Form Designer support
			InitializeComponent();

			// Set the default folder.
			openFileDialog1.InitialDirectory = ConfigurationBase.LastFolderForUser;
		}

		#endregion

		#region Getters/Setters

		/// <summary>
		/// Returns the dialog from the last Select click only while Use a different workspace is
		/// checked. Switching back to the current workspace therefore hides an earlier pick. It is
		/// also null if Select was never clicked.
		/// </summary>
		public Belnelia.BPC.Windows.Controls.WorkspaceConnectionForm WorkspaceDialog
		{
			get 
			{ 
				if (this.radioButtonDifferentWorkspace.Checked)
				{
					return _workspaceDialog;
				}
				else
				{
					return null;
				}
			}
		}
		
		public BulkloadForm.Wizard NextWizard
		{
			get { return _nextWizard; }
		}

		/// <summary>
		/// Raw text box content. Validating may already have replaced it with a full path, with
		/// .xml added when no extension was typed.
		/// </summary>
		public string FileName
		{
			get { return textBoxFilename.Text; }
		}

		/// <summary>
		/// Backed directly by the check box, so setting it before the dialog is shown pre-checks
		/// the box.
		/// </summary>
		public bool RequestDisableWizard
		{
			get { return this.checkBoxDisableWizard.Checked; }
			set { this.checkBoxDisableWizard.Checked = value; }
		}
		
		#endregion

		#region GUI Event Handlers

		/// <summary>
		/// When the GUI loads, we determine if there is a connected workspace.
		/// </summary>
		private void GettingStartedWizard_Load(object sender, EventArgs e)
		{
			// With no alias, the current-workspace option stays disabled and the
			// different-workspace option is forced. Otherwise the connected workspace is
			// preselected and its alias replaces the placeholder in the option's label.
			if (String.IsNullOrEmpty(_bulkloadForm.WorkspaceAlias))
			{
				this.radioButtonCurrentWorkspace.Enabled = false;
				this.radioButtonDifferentWorkspace.Checked = true;
				this.radioButtonCurrentWorkspace.Checked = false;
			}
			else
			{
				this.radioButtonCurrentWorkspace.Enabled = true;
				this.radioButtonDifferentWorkspace.Checked = false;
				this.radioButtonCurrentWorkspace.Checked = true;
				this.radioButtonCurrentWorkspace.Text = this.radioButtonCurrentWorkspace.Text.Replace("none connected", _bulkloadForm.WorkspaceAlias);
			}

			// With no alias, the different-workspace option is already checked from the designer,
			// so setting it again raises no CheckedChanged. This call syncs the name controls in
			// every case.
			CheckControls();
		}

		/// <summary>
		/// Called before moving to the next page
		/// </summary>
		private void advancedWizard1_Next(object sender, Belnelia.Enterprise.CommonDialogs.WizardEventArgs e)
		{
			// Pages are matched by their position in WizardPages, so the designer's add order sets
			// these indexes: Welcome is 0, Overview 1, Open file 2, Select workspace 3 and Summary
			// 4.
			if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf(this.wizardPageWelcome))
			{
				if (this.radioButtonStartAddingData.Checked)
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSummary );						
					this.richTextBoxSummary.Text = "Tasks to be performed:\n   - Launch the \"New Bulk Load Excel file wizard.\".";						
					return;
				}
				else if (this.radioButtonMakeChanges.Checked)
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageOpenExcelFile );						
					return;
				}
				else if (this.radioButtonLoadData.Checked || this.radioButtonExportData.Checked)
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSelectWorkspace );						
					return;
				}
				else if (this.radioButtonLearnAbout.Checked)
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageOverview );						
					return;
				}

			}
			else if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf(this.wizardPageOverview))
			{
				e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageWelcome );						
				return;
			}
			else if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf( this.wizardPageOpenExcelFile ) )
			{
				// Only an empty or blank name is caught here. Whether the path is valid is checked
				// by the text box's Validating handler.
				if (String.IsNullOrEmpty(textBoxFilename.Text.Trim()))
				{
                    MessageBox.Show(this, "No filename was specified.", "Validation Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.AllowPageChange = false;
					return;
				}
				e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSummary );						
				this.richTextBoxSummary.Text = String.Format("Tasks to be performed:\n   - Open file \"{0}\" for editing.", this.FileName);

			}
			else if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSelectWorkspace ))
			{
				// Leaving this page is refused in two cases. One is a different workspace chosen
				// with no name set. The other is a move away from the connected alias when the
				// owner's CheckNonCommittedData returns false. Keeping the current workspace needs
				// no check.
				bool okay = true;
				if ( this.radioButtonDifferentWorkspace.Checked )
				{
					if (String.IsNullOrEmpty(textBoxWorkspaceName.Text))
					{
                        MessageBox.Show(this, "Please specify a workspace name.", "Validation Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						okay = false;
					} 
					else if (String.IsNullOrEmpty(_bulkloadForm.WorkspaceAlias) || _bulkloadForm.WorkspaceAlias != textBoxWorkspaceName.Text)
					{
						if (!_bulkloadForm.CheckNonCommittedData)
						{
							okay = false;
						}
					}
				}

				if (okay)
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSummary );						
					// Starts as the connected alias and is replaced by the typed name only when a
					// connect step is added. For example, connected to A and choosing B gives
					// disconnect A, connect B, launch for B. Choosing A again gives only the
					// launch line.
					string workspaceAlias = _bulkloadForm.WorkspaceAlias;
					String summary = "Tasks to be performed:";

					if ( this.radioButtonDifferentWorkspace.Checked )
					{
						if (String.IsNullOrEmpty(_bulkloadForm.WorkspaceAlias) || _bulkloadForm.WorkspaceAlias != textBoxWorkspaceName.Text)
						{
							if (!String.IsNullOrEmpty(_bulkloadForm.WorkspaceAlias))
							{
								summary += String.Format("\n   - Disconnect from workspace \"{0}\".", _bulkloadForm.WorkspaceAlias);
							}
							workspaceAlias = this.textBoxWorkspaceName.Text;
							summary += String.Format("\n   - Connect to workspace \"{0}\".", workspaceAlias);
						}
					}
					// Any workspace route that is not Import is reported as Export.
					summary += String.Format("\n   - Launch {0} wizard for workspace \"{1}\".", this.radioButtonLoadData.Checked ? "Import" : "Export", workspaceAlias);

					this.richTextBoxSummary.Text = summary; 
				}
				else
				{
					e.AllowPageChange = false;
				}
			}
		}

		/// <summary>
		/// Called on a back event.  We redirect to the page that led to the current one.
		/// </summary>
		private void advancedWizard1_Back(object sender, Belnelia.Enterprise.CommonDialogs.WizardEventArgs e)
		{
			// Routes back by the Welcome choice rather than by the current page alone, mirroring
			// the Next routes. A Summary reached through the file or workspace page returns to
			// that page, not to Welcome.
			if (this.radioButtonStartAddingData.Checked)
			{
				if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSummary ) )
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageWelcome );						
					return;
				}
			}
			else if (this.radioButtonMakeChanges.Checked)
			{
				if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf( this.wizardPageOpenExcelFile ) )
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageWelcome );						
					return;
				}
				else if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSummary ) )
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageOpenExcelFile );						
					return;
				}
			}
			else if (this.radioButtonLoadData.Checked || this.radioButtonExportData.Checked)
			{
				if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSelectWorkspace ) )
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageWelcome );						
					return;
				}
				else if (e.CurrentTabIndex == this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSummary ) )
				{
					e.NewTabIndex = this.advancedWizard1.WizardPages.IndexOf( this.wizardPageSelectWorkspace );						
				}
			}
		}

		#endregion

		#region Click Event Handlers

		/// <summary>
		/// Called when the user clicks the "finish" button.
		/// </summary>
		private void advancedWizard1_Finish(object sender, System.EventArgs e)
		{
			// Make changes and Learn about both end up as Unknown.
			if (this.radioButtonStartAddingData.Checked)
			{
				_nextWizard = BulkloadForm.Wizard.NewExcelFile;
			} 
			else if (this.radioButtonLoadData.Checked)
			{
				_nextWizard = BulkloadForm.Wizard.Import;
			}
			else if (this.radioButtonExportData.Checked)
			{
				_nextWizard = BulkloadForm.Wizard.Export;
			}
			else
			{
				_nextWizard = BulkloadForm.Wizard.Unknown;
			}
			// Setting DialogResult before Close lets a ShowDialog caller tell Finish apart from
			// Cancel.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		
		/// <summary>
		/// Called if the user decides to cancel at the last minute 
		/// </summary>
		private void advancedWizard1_Cancel(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Called when the user hits the browse button.
		/// </summary>
		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog or an empty name leaves the text box unchanged. On success, the
			// folder is saved as the user's last folder, which the constructor uses as the
			// dialog's starting directory.
			if ( this.openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK 
				&& !String.IsNullOrEmpty(this.openFileDialog1.FileName) )
			{
				string filename = this.openFileDialog1.FileName;
				ConfigurationBase.LastFolderForUser = Path.GetDirectoryName(filename);
				
				this.textBoxFilename.Text = filename;
			}
		}

		/// <summary>
		/// Called when the user hits the Select button to select a workspace
		/// </summary>
		private void buttonChooseWorkspace_Click(object sender, EventArgs e)
		{
			// The field is overwritten even when nothing is picked, so WorkspaceDialog then
			// reports that result. A null dialog or an empty selection leaves the name box as it
			// was.
			_workspaceDialog = _bulkloadForm.PromptForWorkspaceToOpen(false);
			
			if (_workspaceDialog != null && String.IsNullOrEmpty(_workspaceDialog.SelectedWorkspace) == false)
			{
				this.textBoxWorkspaceName.Text = _workspaceDialog.SelectedWorkspace;
				// Checking the option raises CheckedChanged when it was unchecked, which enables
				// the name controls through CheckControls.
				this.radioButtonDifferentWorkspace.Checked = true;
			}
		}

		#endregion

		#region Input Validation

		/// <summary>
		/// Called when the user changes the selection, in order to enable/disable corresponding controls.
		/// </summary>
		private void radioButtonDifferentWorkspace_CheckedChanged(object sender, EventArgs e)
		{
			CheckControls();
		}
		
		/// <summary>
		/// Enables or disables the workspace selection controls according to the current selection.
		/// </summary>
		private void CheckControls()
		{
			// The label, name box and Select button all follow the single different-workspace
			// flag, so they are never partly enabled.
			this.labelWorkspaceName.Enabled = radioButtonDifferentWorkspace.Checked;
			this.textBoxWorkspaceName.Enabled = radioButtonDifferentWorkspace.Checked;
			this.buttonChooseWorkspace.Enabled = radioButtonDifferentWorkspace.Checked;	
		}

		/// <summary>
		/// Called when the text is validated.  
		/// </summary>
		private void textBoxFilename_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Blank input passes untouched, leaving the empty-name message to the Next handler.
			if (!String.IsNullOrEmpty(this.textBoxFilename.Text.Trim()))
			{
				string fileName;
				try
				{
					fileName = Path.GetFullPath(textBoxFilename.Text.Trim());
				}
				catch (Exception ex)
				{
					// A name that is not a valid path is refused like a missing folder.
					e.Cancel = true;
					MessageBox.Show(this, String.Format("The file name \"{0}\" is not valid.  {1}", textBoxFilename.Text.Trim(), ex.Message), "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// A relative name resolves against the current directory. For example, work\book
				// may become C:\app\work\book, which is refused if C:\app\work does not exist.
				if (!Directory.Exists(Path.GetDirectoryName(fileName)))
				{
					e.Cancel = true;
                    MessageBox.Show(this, String.Format("The path \"{0}\" does not exist.", Path.GetDirectoryName(fileName)), "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// A name without an extension, such as C:\Data\book, becomes C:\Data\book.xml. Any
				// extension already typed is kept.
				if (String.IsNullOrEmpty(Path.GetExtension(fileName)))
				{
					fileName = fileName.Trim() + ".xml";
				}

				// The resolved full path replaces the typed text, so FileName and the summary show
				// the full path.
				textBoxFilename.Text = fileName;
			}
		}

		#endregion
	}
}
