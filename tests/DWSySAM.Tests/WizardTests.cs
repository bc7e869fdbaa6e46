/*
 * Exercises the license wizard's step forms end to end. OnUi resets the wizard's static license
 * settings, builds the wizard and runs one test body on a private STA thread. Helpers find the one
 * visible step, look up controls by name, click buttons and pump messages. WithModal handles
 * clicks that open a modal dialog: a UI timer polls for the dialog while the click is still
 * blocked. The wizard's statics (licenseType, localLicenseText, modeForm, fileServerForm) are
 * shared state that tests both set and read, so each OnUi call sets them again first.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Sybase.DWSySAM;
using Wizard = Sybase.DWSySAM.DWSySAM;

namespace DWSySAM.Tests
{
    // Each test runs on its own STA thread as the example host does: new DWSySAM(hostID), then the
    // steps' buttons are clicked, pumping messages with DoEvents. Modal boxes are closed by a timer
    // on that thread; a test that blocks fails after the Join timeout instead of hanging.
    public class WizardTests
    {
        /// <summary>
        /// An exception thrown on the test's own thread would be lost there. It is stored in err
        /// and rethrown, wrapped, on the xunit thread once Join returns.
        /// </summary>
        static void OnUi(Action body)
        {
            Exception err = null;
            var t = new Thread(() =>
            {
                try
                {
                    // These statics live for the whole process, so a value left by one test would
                    // leak into the next. licenseType 1 is the value the local-file test expects
                    // after choosing that mode.
                    Wizard.licenseType = 1; Wizard.licenseServer = ""; Wizard.licensePort = "27000"; Wizard.localLicenseText = "";
                    // The constructed object is not kept; tests reach the steps through the
                    // wizard's statics and Application.OpenForms.
                    new Wizard("HOSTID01");
                    Pump();
                    body();
                }
                catch (Exception e) { err = e; }
                finally { foreach (Form f in Steps()) f.Close(); }
            });
            // WinForms controls and the common dialogs need a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            // A step that blocks, for example an unclosed modal box, makes Join time out after 60
            // s. The test then fails with this message instead of hanging the run.
            Assert.True(t.Join(60000), "UI thread blocked");
            if (err != null) throw new Exception("on UI thread", err);
        }

        /// <summary>
        /// Ten rounds of DoEvents with 5 ms sleeps, about 50 ms in all, let the show, hide and
        /// close messages from a click be handled before the next assertion.
        /// </summary>
        static void Pump() { for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(5); } }
        static Form[] Steps() { return Application.OpenForms.Cast<Form>().Where(f => f is LicenseBaseForm).ToArray(); }
        /// <summary>
        /// Single throws when no step or more than one step is visible, so every call also asserts
        /// that exactly one step is on screen.
        /// </summary>
        static Form Shown() { return Steps().Single(f => f.Visible); }
        /// <summary>
        /// Find searches nested containers too. Single requires the control name to be unique
        /// within the form.
        /// </summary>
        static T Get<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true).Single(); }
        /// <summary>
        /// PerformClick runs the button's handler synchronously; Pump then processes whatever that
        /// handler posted.
        /// </summary>
        static void Click(string button) { Get<Button>(Shown(), button).PerformClick(); Pump(); }

        // Runs trigger; the modal box it opens is handed to handle (which must close it).
        static Form WithModal(Action trigger, Action<Form> handle)
        {
            // seen is written by the tick handler and read after trigger returns. Both run on this
            // thread, so no locking is needed.
            Form seen = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The tick only fires while some message loop runs. A modal ShowDialog started by
                // trigger runs its own loop, so the timer sees the dialog while trigger is still
                // blocked inside it.
                seen = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                // The timer is stopped before handle runs so a second tick cannot hand the same
                // dialog over twice. If trigger opens no modal form, seen stays null.
                if (seen != null) { timer.Stop(); handle(seen); }
            };
            timer.Start();
            trigger();
            timer.Dispose();
            Pump();
            return seen;
        }

        /// <summary>
        /// Yields every descendant depth-first, because the file dialog's combo box and buttons sit
        /// inside nested panels.
        /// </summary>
        static IEnumerable All(Control c) { foreach (Control k in c.Controls) { yield return k; foreach (Control g in All(k)) yield return g; } }

        /// <summary>
        /// Choosing localRB and pressing Next moves from the mode step to the license-file step.
        /// Most tests start from there.
        /// </summary>
        static void ToFileStep() { Get<RadioButton>(Shown(), "localRB").Checked = true; Click("nextButton"); }

        [Fact]
        public void StartShowsModeStep()
        {
            OnUi(() =>
            {
                Assert.IsType<LicenseModeForm>(Shown());
                Assert.Same(Wizard.modeForm, Shown());
            });
        }

        [Fact]
        public void LocalFileModeShowsHostIdAndComputerName()
        {
            OnUi(() =>
            {
                ToFileStep();
                Form step = Shown();
                Assert.IsType<LicenseFileForm>(step);
                Assert.Equal(1, Wizard.licenseType);
                Assert.Equal("HOSTID01", Get<TextBox>(step, "hostIDTB").Text);
                // The expected computer name is the DNS host name in upper case.
                Assert.Equal(Dns.GetHostName().ToUpper(), Get<TextBox>(step, "computerNameTB").Text);
            });
        }

        [Fact]
        public void LoadPutsLicFileIntoBox()
        {
            // A GUID in "N" form (32 hex digits, no dashes) gives each run its own .lic file name.
            string lic = Path.Combine(Path.GetTempPath(), "dwsysam" + Guid.NewGuid().ToString("N") + ".lic");
            // The file is written with bare \n endings. The assertion below expects
            // Environment.NewLine endings in the box, so the load is required to rewrite line
            // breaks.
            File.WriteAllText(lic, "SERVER this_host ANY\nUSE_SERVER\n");
            try
            {
                OnUi(() =>
                {
                    ToFileStep();
                    Form step = Shown();
                    // the install folder the host would give (Mono's dialog otherwise opens its last folder, which may be gone)
                    Wizard.dwNetInstalledLocation = Path.GetTempPath();
                    Form dialog = WithModal(() => Get<Button>(step, "loadButton").PerformClick(), d =>
                    {
                        // The dialog's only editable combo box (DropDown style) takes the file
                        // name. Pressing the button labelled Open then confirms the choice.
                        All(d).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = lic;
                        All(d).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                    });
                    Assert.NotNull(dialog);
                    string text = Get<TextBox>(step, "licenseInfoTB").Text;
                    Assert.Equal("SERVER this_host ANY" + Environment.NewLine + "USE_SERVER" + Environment.NewLine, text);
                    // Loading must also store the same text in the wizard's static, which later
                    // steps read.
                    Assert.Equal(text, Wizard.localLicenseText);
                });
            }
            finally { File.Delete(lic); }
        }

        [Fact]
        public void EmptyOrWrongKeyIsRefused()
        {
            OnUi(() =>
            {
                ToFileStep();
                Form step = Shown();
                // An empty key, a key with another package and a lowercase package line must each
                // raise a box titled Error, keep the file step visible and leave localLicenseText
                // empty.
                foreach (string key in new[] { "", "SERVER this_host ANY\r\nPACKAGE DW_OTHER\r\n", "package dw_net" })
                {
                    Get<TextBox>(step, "licenseInfoTB").Text = key;
                    Form box = WithModal(() => Get<Button>(step, "nextButton").PerformClick(), b => b.Close());
                    Assert.Equal("Error", box.Text);
                    Assert.Same(step, Shown());
                    Assert.Equal("", Wizard.localLicenseText);
                }
            });
        }

        [Fact]
        public void BackFromFileStepShowsModeStep()
        {
            OnUi(() =>
            {
                ToFileStep();
                Click("backButton");
                Assert.Same(Wizard.modeForm, Shown());
            });
        }

        [Fact]
        public void ServerModeSummaryBackAndFinish()
        {
            OnUi(() =>
            {
                Get<RadioButton>(Shown(), "serverRB").Checked = true;
                Click("nextButton");
                Form server = Shown();
                Assert.Same(Wizard.fileServerForm, server);
                // The server step shows the port from licensePort, set to 27000 in OnUi.
                Assert.Equal("27000", Get<TextBox>(server, "portTB").Text);
                Get<TextBox>(server, "serverTB").Text = "licsrv";
                Get<TextBox>(server, "portTB").Text = "27010";
                Click("nextButton");
                Assert.Equal(2, Wizard.licenseType);
                var props = (CommonProperties)Get<PropertyGrid>(Shown(), "summaryPG").SelectedObject;
                // The summary gives the server as port@host: 27010 with licsrv reads "License
                // Server 27010@licsrv".
                Assert.Equal("License Server 27010@licsrv", props.LicenseMode);
                Assert.Equal("HOSTID01", props.LocalHostId);
                Click("backButton");
                Assert.Same(server, Shown());
                Click("nextButton");
                // The first Next returns from the server step to the summary; the second finishes
                // the wizard, which closes all step forms.
                Click("nextButton");
                Assert.Empty(Steps());
            });
        }

        [Fact]
        public void SummaryOpenedBehindCheckGoesBackToFileStep()
        {
            OnUi(() =>
            {
                ToFileStep();
                Form file = Shown();
                // The file step is hidden and a summary form is shown directly, as if it had been
                // opened without going through the key check.
                file.Visible = false;
                new LicenseSummaryForm().Show();
                Pump();
                var props = (CommonProperties)Get<PropertyGrid>(Shown(), "summaryPG").SelectedObject;
                // The mode reads "Local File" because licenseType is still 1 from OnUi.
                Assert.Equal("Local File", props.LicenseMode);
                Click("backButton");
                Assert.Same(file, Shown());
            });
        }

        [Fact]
        public void CancelEndsWizard()
        {
            OnUi(() =>
            {
                ToFileStep();
                Click("cancelButton");
                Assert.Empty(Steps());
            });
        }
    }
}
