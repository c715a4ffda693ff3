/*
 * Runs the ticket-check window. The constructor reads every event location from the page service
 * into the drop-down list and keeps the records in an array whose indexes match the list items.
 * Check, run from the menu or by Enter in the barcode box, sends the trimmed barcode, the selected
 * location's code and the check point to the codeunit's CheckTicket. It then shows the answer in
 * colour, plays a sound and clears the box. Settings asks for the password when one is configured,
 * opens the settings dialog and then loads the locations again.
 */
using System;
using System.Drawing;
using System.Net;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Ticket_Control.EventLocation;

namespace Ticket_Control
{
    public class MainForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem CheckMenuItem;
        private System.Windows.Forms.MenuItem SettingsMenuItem;
        private System.Windows.Forms.ComboBox EventLocations;
        private System.Windows.Forms.TextBox CheckPoint;
        private System.Windows.Forms.TextBox Barcode;
        private System.Windows.Forms.Label Result;
        private System.Windows.Forms.Label MessageText;
        private System.Windows.Forms.Label MessageText2;
        /// <summary>
        /// Starts empty, not null, so LoadLocations can loop over it and test Length even when the
        /// service call fails.
        /// </summary>
        private WebEventLocation[] locations = new WebEventLocation[0];

        public MainForm()
        {
            this.InitializeComponent();
            this.LoadLocations();
        }
        private void LoadLocations()
        {
            this.EventLocations.Items.Clear();
            this.ShowResult("", Color.Black, "", "");
            try
            {
                WebEventLocation_Service service = new WebEventLocation_Service();
                Util.SetSecurity(service, "Page/WebEventLocation");
                // An empty filter array puts no restriction on the records, and a null bookmark
                // starts at the first one. A null answer becomes an empty array so the loop below
                // still runs.
                this.locations = service.ReadMultiple(new WebEventLocation_Filter[0], null, 0) ?? new WebEventLocation[0];
            }
            catch (Exception exception) when (exception is WebException || exception is SoapException)
            {
                // Exceptions of other types are not caught and leave the constructor. On these
                // two, the list is emptied and the message is shown in red.
                this.locations = new WebEventLocation[0];
                this.ShowResult("Error", Color.Red, exception.Message, "");
            }
            // Items are added in array order, so item i is locations[i]. CheckMenuItem_Click
            // relies on this to find the location code.
            foreach (WebEventLocation location in this.locations)
                this.EventLocations.Items.Add(location.Code + " " + location.Name);
            // With no locations, SelectedIndex stays -1 and Check answers "Select a location".
            if (this.locations.Length > 0)
                this.EventLocations.SelectedIndex = 0;
        }
        private void ShowResult(string result, Color color, string messageText, string messageText2)
        {
            this.Result.Text = result;
            this.Result.ForeColor = color;
            this.MessageText.Text = messageText;
            this.MessageText2.Text = messageText2;
        }
        private void CheckMenuItem_Click(object sender, EventArgs e)
        {
            string barcode = this.Barcode.Text.Trim();
            // An empty barcode is reported first, so with neither a barcode nor a location the
            // text is "Scan a barcode". These early returns play no sound and leave the box as it
            // is.
            if (barcode.Length == 0 || this.EventLocations.SelectedIndex < 0)
            {
                this.ShowResult(barcode.Length == 0 ? "Scan a barcode" : "Select a location", Color.Black, "", "");
                return;
            }
            // Stays false when the call throws, so an error plays the same sound as an invalid
            // ticket.
            bool valid = false;
            try
            {
                WebEventMgt.WebEventMgt service = new WebEventMgt.WebEventMgt();
                Util.SetSecurity(service, "Codeunit/WebEventMgt");
                string messageText = "";
                string messageText2 = "";
                // The check point text is sent untrimmed. The two ref strings come back filled in
                // by the service and are shown as they are.
                valid = service.CheckTicket(barcode, this.locations[this.EventLocations.SelectedIndex].Code, this.CheckPoint.Text, ref messageText, ref messageText2);
                this.ShowResult(valid ? "Valid" : "Not valid", valid ? Color.Green : Color.Red, messageText, messageText2);
            }
            catch (Exception exception) when (exception is WebException || exception is SoapException)
            {
                this.ShowResult("Error", Color.Red, exception.Message, "");
            }
            Util.PlaySound(valid ? "SystemAsterisk" : "SystemHand", IntPtr.Zero, Util.PlaySoundFlags.SND_ALIAS | Util.PlaySoundFlags.SND_ASYNC);
            // Clears and refocuses the box after every answered or failed call, ready for the next
            // scan.
            this.Barcode.Text = "";
            this.Barcode.Focus();
        }
        private void Barcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A scanner ends each barcode with Enter.
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking the key handled stops the text box from acting on Enter itself, while
                // the check still runs.
                e.Handled = true;
                this.CheckMenuItem_Click(sender, e);
            }
        }
        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            string password = MobileConfiguration.Settings["Config.Password"];
            if (!String.IsNullOrEmpty(password))
            {
                using (PasswordDialog dialog = new PasswordDialog())
                {
                    // Any result other than OK, such as closing the prompt, returns without a
                    // message.
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
                    // An exact, case-sensitive comparison with the configured value.
                    if (dialog.Password != password)
                    {
                        this.ShowResult("Wrong password", Color.Red, "", "");
                        return;
                    }
                }
            }
            using (Settings settings = new Settings())
            {
                settings.ShowDialog();
            }
            // Runs however the settings dialog was closed, because the service settings may have
            // changed. It also clears the result labels.
            this.LoadLocations();
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.CheckMenuItem = new System.Windows.Forms.MenuItem();
            this.SettingsMenuItem = new System.Windows.Forms.MenuItem();
            this.EventLocations = new System.Windows.Forms.ComboBox();
            this.CheckPoint = new System.Windows.Forms.TextBox();
            this.Barcode = new System.Windows.Forms.TextBox();
            this.Result = new System.Windows.Forms.Label();
            this.MessageText = new System.Windows.Forms.Label();
            this.MessageText2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(8, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 20);
            label1.Text = "Location";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(8, 35);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(80, 20);
            label2.Text = "Check Point";
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(8, 62);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(80, 20);
            label3.Text = "Barcode";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.CheckMenuItem);
            this.mainMenu1.MenuItems.Add(this.SettingsMenuItem);
            // 
            // CheckMenuItem
            // 
            this.CheckMenuItem.Text = "Check";
            this.CheckMenuItem.Click += new System.EventHandler(this.CheckMenuItem_Click);
            // 
            // SettingsMenuItem
            // 
            this.SettingsMenuItem.Text = "Settings";
            this.SettingsMenuItem.Click += new System.EventHandler(this.SettingsMenuItem_Click);
            // 
            // EventLocations
            // 
            this.EventLocations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EventLocations.Location = new System.Drawing.Point(88, 4);
            this.EventLocations.Name = "EventLocations";
            this.EventLocations.Size = new System.Drawing.Size(145, 22);
            this.EventLocations.TabIndex = 1;
            // 
            // CheckPoint
            // 
            this.CheckPoint.Location = new System.Drawing.Point(88, 31);
            this.CheckPoint.Name = "CheckPoint";
            this.CheckPoint.Size = new System.Drawing.Size(145, 21);
            this.CheckPoint.TabIndex = 3;
            // 
            // Barcode
            // 
            this.Barcode.Location = new System.Drawing.Point(88, 58);
            this.Barcode.Name = "Barcode";
            this.Barcode.Size = new System.Drawing.Size(145, 21);
            this.Barcode.TabIndex = 5;
            this.Barcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Barcode_KeyPress);
            // 
            // Result
            // 
            this.Result.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.Result.Location = new System.Drawing.Point(8, 92);
            this.Result.Name = "Result";
            this.Result.Size = new System.Drawing.Size(225, 30);
            // 
            // MessageText
            // 
            this.MessageText.Location = new System.Drawing.Point(8, 130);
            this.MessageText.Name = "MessageText";
            this.MessageText.Size = new System.Drawing.Size(225, 60);
            // 
            // MessageText2
            // 
            this.MessageText2.Location = new System.Drawing.Point(8, 195);
            this.MessageText2.Name = "MessageText2";
            this.MessageText2.Size = new System.Drawing.Size(225, 60);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.MessageText2);
            this.Controls.Add(this.MessageText);
            this.Controls.Add(this.Result);
            this.Controls.Add(this.Barcode);
            this.Controls.Add(label3);
            this.Controls.Add(this.CheckPoint);
            this.Controls.Add(label2);
            this.Controls.Add(this.EventLocations);
            this.Controls.Add(label1);
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.Text = "Ticket Control";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
