/*
 * Both checkbox handlers rerun CheckControls, so the sub-options stay enabled only while their
 * parent checkboxes are checked.
 */
using System;
using System.Windows.Forms;

namespace Belnelia.Enterprise.BPC_BulkLoader
{
	public partial class AdvancedImportOptionsFrm : Form
	{
		private void checkBoxUsePredefinedIDs_CheckedChanged(object sender, EventArgs e)
		{
			this.CheckControls();
		}

		private void checkBoxUseImportTimes_CheckedChanged(object sender, EventArgs e)
		{
			this.CheckControls();
		}
	}
}
