/*
 * Drives MainForm as a user would, through its menu items and through controls found by name, and
 * checks the text of the result labels. The tests expect a service with three locations, the first
 * being ARENA City Arena, and an unused ticket 1001 at it. They change MobileConfiguration
 * settings to make calls over https or through a port nothing answers on, so that the error paths
 * run. Settings changed in one test stay in force for forms created later in that test.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Ticket_Control.Tests
{
    public class MainFormTests : StandIn
    {
        /// <summary>
        /// Searches nested controls too. It throws when no control has the name or when the control
        /// is of another type.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void CheckAcceptsATicketOnceAndCatchesAnEmptyBarcode()
        {
            using (MainForm form = new MainForm())
            {
                TextBox barcode = Find<TextBox>(form, "Barcode");
                Label result = Find<Label>(form, "Result");
                // Menu item 0 is Check and item 1 is Settings, in the order InitializeComponent
                // adds them.
                MenuItem check = form.Menu.MenuItems[0];
                // The constructor has already loaded the locations and selected the first, shown
                // as its code and name.
                Assert.Equal("ARENA City Arena", Find<ComboBox>(form, "EventLocations").Text);

                // With the box empty, the check returns early with a prompt and calls no service.
                check.PerformClick();
                Assert.Equal("Scan a barcode", result.Text);

                // The first scan of 1001 is accepted and marks the ticket used, so the same
                // barcode scanned again is refused. The box is cleared after each check.
                barcode.Text = "1001";
                check.PerformClick();
                Assert.Equal("Valid", result.Text);
                Assert.Equal("Welcome to City Arena", Find<Label>(form, "MessageText2").Text);
                Assert.Equal("", barcode.Text);

                barcode.Text = "1001";
                check.PerformClick();
                Assert.Equal("Not valid", result.Text);
                Assert.Equal("Ticket 1001 is already used", Find<Label>(form, "MessageText").Text);

                // With https set, the check goes over TLS, which the plain-http stand-in doesn't answer.
                MobileConfiguration.Settings["WebService.Protocol"] = "https";
                barcode.Text = "1002";
                check.PerformClick();
                Assert.Equal("Error", result.Text);
            }
        }

        [Fact]
        public void WithoutAServerTheWindowOpensAndShowsTheError()
        {
            using (MainForm form = new MainForm())
            {
                // The port changes after the constructor has loaded the locations, so only the
                // check fails. The barcode is still cleared after the error.
                MobileConfiguration.Settings["WebService.ServicePort"] = FreePort().ToString();
                Find<TextBox>(form, "Barcode").Text = "1001";
                form.Menu.MenuItems[0].PerformClick();
                Assert.Equal("Error", Find<Label>(form, "Result").Text);
                Assert.Equal("", Find<TextBox>(form, "Barcode").Text);
            }
            // A new form reads the changed port as well, so loading fails: the error shows and the
            // list stays empty.
            using (MainForm form = new MainForm())
            {
                Assert.Equal("Error", Find<Label>(form, "Result").Text);
                Assert.Empty(Find<ComboBox>(form, "EventLocations").Items);
            }
        }

        /// <summary>
        /// Clicks Settings and answers each dialog that it opens, from a timer that ticks in the
        /// dialog's modal loop: the password dialog gets the password, Settings gets the server
        /// port, is saved and closed. Returns the names of the dialogs in the order they opened.
        /// </summary>
        static List<string> OpenSettings(MainForm form, string password, int port)
        {
            List<string> opened = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while ShowDialog
            // runs its modal loop inside PerformClick below.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // The form opened last is taken as the dialog in front.
                    Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                    // Ticks keep coming every 50 ms while a dialog is open. Skipping the main form
                    // and any dialog already answered means each dialog is answered once.
                    if (dialog == form || opened.Contains(dialog.Name))
                        return;
                    opened.Add(dialog.Name);
                    if (dialog is PasswordDialog)
                    {
                        Find<TextBox>(dialog, "PasswordText").Text = password;
                        dialog.Menu.MenuItems[0].PerformClick();
                    }
                    else
                    {
                        Find<TextBox>(dialog, "ServerPort").Text = port.ToString();
                        dialog.Menu.MenuItems[0].PerformClick();
                        // Closing ends the Settings dialog's ShowDialog, which lets the
                        // PerformClick below return.
                        dialog.Close();
                    }
                };
                timer.Start();
                // Returns only after every dialog it opened has closed, and the timer is disposed
                // after that.
                form.Menu.MenuItems[1].PerformClick();
            }
            return opened;
        }

        [Fact]
        public void SettingsOpenBehindConfigPasswordAndSaveToAppConfig()
        {
            string appConfig = Path.Combine(Folder, "App.config");
            // App.config is kept as bytes and written back in finally, because saving Settings
            // changes the file.
            byte[] original = File.ReadAllBytes(appConfig);
            MobileConfiguration.Settings["Config.Password"] = "secret";
            // The form starts on a port nothing answers on. The three locations found later can
            // therefore only have come through the port saved in Settings.
            MobileConfiguration.Settings["WebService.ServicePort"] = FreePort().ToString();
            try
            {
                using (MainForm form = new MainForm())
                {
                    // A wrong password stops after the prompt, and Settings never opens.
                    Assert.Equal(new[] { "PasswordDialog" }, OpenSettings(form, "wrong", this.Port));
                    Assert.Equal("Wrong password", Find<Label>(form, "Result").Text);

                    Assert.Equal(new[] { "PasswordDialog", "Settings" }, OpenSettings(form, "secret", this.Port));
                    Assert.Contains("key=\"WebService.ServicePort\" value=\"" + this.Port + "\"", File.ReadAllText(appConfig));
                    // Locations are loaded again, through the saved port.
                    Assert.Equal(3, Find<ComboBox>(form, "EventLocations").Items.Count);
                }
            }
            finally
            {
                File.WriteAllBytes(appConfig, original);
            }
        }
    }
}
