/*
 * Checks start-up by running the main window in a real message loop: its title, its first session
 * log entry, and whether the getting-started wizard appears. A timer polls until the window has
 * been shown and every other form has closed. It then runs the test's check and closes the window,
 * which ends the loop.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Belnelia.Enterprise.BPC_BulkLoader.Tests
{
    public class StartTests
    {
        private const string WizardTitle = "Bulk Load Getting Started Wizard";

        /// <summary>Runs the main window as Main does, until the check has seen it loaded.</summary>
        private static void RunMainWindow(System.Action<BulkloadForm> check)
        {
            BulkloadForm form = new BulkloadForm();
            bool shown = false;
            // Runs after the form's own Shown handler, which shows the start-up wizard.
            form.Shown += (sender, e) => shown = true;
            // Shown alone is not enough, because the wizard may still be open, so the count of
            // open forms must also be back to one.
            Timer done = new Timer { Interval = 200 };
            done.Tick += (sender, e) =>
            {
                if (shown && Application.OpenForms.Count == 1)
                {
                    // Stopped first so the check runs only once.
                    done.Stop();
                    check(form);
                    form.Close();
                }
            };
            done.Start();
            Application.Run(form);
        }

        [Fact]
        public void MainWindowLoadsAndGreetsWithTheGettingStartedWizard()
        {
            using (new TestFolder())
            {
                Gui.Run(() =>
                {
                    List<string> wizards = Gui.Answer(WizardTitle, wizard => Gui.Press(wizard, "Cancel"));
                    string title = null;
                    DataTable log = null;
                    RunMainWindow(form =>
                    {
                        title = form.Text;
                        // Copied because the form is closed right after the check.
                        log = Gui.Get<DataTable>(form, "dataTableSessionLog").Copy();
                    });
                    Assert.Equal(new[] { WizardTitle }, wizards);
                    Assert.Contains("Bulk Load " + InstallationLocator.DisplayVersion, title);
                    Assert.Equal("Application Start", log.Rows[0][1]);
                });
            }
        }

        [Fact]
        public void GettingStartedWizardStaysHiddenWhenTheOptionSaysSo()
        {
            using (new TestFolder())
            {
                // Stored before the form is created, so it is in place before start-up.
                Options.Store(BulkloadForm.OPT_SETTING_HIDE_START_WIZARD, BulkloadForm.USER_OPTION_TRUE);
                Gui.Run(() =>
                {
                    List<string> wizards = Gui.Answer(WizardTitle, wizard => Gui.Press(wizard, "Cancel"));
                    RunMainWindow(form => { });
                    Assert.Empty(wizards);
                });
            }
        }
    }
}
