/*
 * Shows a tabbed form that loads the web service settings and the configuration password from
 * MobileConfiguration.Settings into text boxes when it is built. On the Save Settings menu it
 * writes every box back into that collection and then to App.config. The key names used here must
 * match those read by Util.SetSecurity and those present in App.config, since saving changes only
 * keys the file already holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ticket_Control
{
    public class Settings : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage General;
        private System.Windows.Forms.TabPage Screen;
        /// <summary>
        /// Bound to the Config.Password key and shown masked with asterisks by InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TextBox ConfigPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuItem SaveSettingsMenuItem;
        private System.Windows.Forms.TabPage WebService;
        /// <summary>
        /// Each text box below maps to one WebService key; Util.SetSecurity joins the server name,
        /// port, instance and company name into the service URL, and uses user, password and domain
        /// as credentials.
        /// </summary>
        private System.Windows.Forms.TextBox ServerName;
        private System.Windows.Forms.TextBox ServerPort;
        private System.Windows.Forms.TextBox CredentialsDomain;
        private System.Windows.Forms.TextBox CredentialsPassword;
        private System.Windows.Forms.TextBox CredentialsUser;
        private System.Windows.Forms.TextBox ServerInstance;
        private System.Windows.Forms.TextBox CompanyName;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first so the text boxes exist; a key missing from the file
        /// reads as null, which leaves its box empty.
        /// </summary>
        public Settings()
        {
            this.InitializeComponent();
            this.ConfigPassword.Text            = MobileConfiguration.Settings["Config.Password"];
            this.CredentialsDomain.Text         = MobileConfiguration.Settings["WebService.Credentials.Domain"];
            this.CredentialsUser.Text           = MobileConfiguration.Settings["WebService.Credentials.User"];
            this.CredentialsPassword.Text       = MobileConfiguration.Settings["WebService.Credentials.Password"];
            this.CompanyName.Text               = MobileConfiguration.Settings["WebService.CompanyName"];
            this.ServerInstance.Text            = MobileConfiguration.Settings["WebService.ServerInstance"];
            this.ServerPort.Text                = MobileConfiguration.Settings["WebService.ServicePort"];
            this.ServerName.Text                = MobileConfiguration.Settings["WebService.ServerName"];
        }
        /// <summary>
        /// Assigning through the indexer replaces any earlier value for the key, including one
        /// joined from duplicate entries; SaveConfiguration then reloads App.config and writes
        /// these values into matching keys, throwing FileNotFoundException if the file is no longer
        /// there.
        /// </summary>
        private void SaveSettingsMenuItem_Click(object sender, EventArgs e)
        {
            MobileConfiguration.Settings["Config.Password"]              = this.ConfigPassword.Text;
            MobileConfiguration.Settings["WebService.Credentials.Domain"] = this.CredentialsDomain.Text;
            MobileConfiguration.Settings["WebService.Credentials.User"]   = this.CredentialsUser.Text;
            MobileConfiguration.Settings["WebService.Credentials.Password"] = this.CredentialsPassword.Text;
            MobileConfiguration.Settings["WebService.CompanyName"]  = this.CompanyName.Text;
            MobileConfiguration.Settings["WebService.ServerInstance"] = this.ServerInstance.Text;
            MobileConfiguration.Settings["WebService.ServicePort"] = this.ServerPort.Text;
            MobileConfiguration.Settings ["WebService.ServerName"] = this.ServerName.Text;
            MobileConfiguration.SaveConfiguration();
        }
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check keeps this from
            // throwing; child controls such as the tab control are released by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SaveSettingsMenuItem = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.General = new System.Windows.Forms.TabPage();
            this.ConfigPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.WebService = new System.Windows.Forms.TabPage();
            this.CompanyName = new System.Windows.Forms.TextBox();
            this.CredentialsDomain = new System.Windows.Forms.TextBox();
            this.CredentialsPassword = new System.Windows.Forms.TextBox();
            this.CredentialsUser = new System.Windows.Forms.TextBox();
            this.ServerInstance = new System.Windows.Forms.TextBox();
            this.ServerPort = new System.Windows.Forms.TextBox();
            this.ServerName = new System.Windows.Forms.TextBox();
            this.Screen = new System.Windows.Forms.TabPage();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.General.SuspendLayout();
            this.WebService.SuspendLayout();
            this.Screen.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(8, 11);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(100, 20);
            label2.Text = "Server Name";
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(8, 38);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(100, 20);
            label3.Text = "Server Port";
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(8, 65);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(100, 20);
            label4.Text = "Server Instance";
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(8, 129);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(100, 20);
            label5.Text = "User Name";
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(8, 156);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(100, 20);
            label6.Text = "Password";
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(8, 183);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(100, 20);
            label7.Text = "Domain";
            // 
            // label8
            // 
            label8.Location = new System.Drawing.Point(8, 92);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(100, 20);
            label8.Text = "Company Name";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.SaveSettingsMenuItem);
            // 
            // SaveSettingsMenuItem
            // 
            this.SaveSettingsMenuItem.Text = "Save Settings";
            this.SaveSettingsMenuItem.Click += new System.EventHandler(this.SaveSettingsMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.General);
            this.tabControl1.Controls.Add(this.WebService);
            this.tabControl1.Controls.Add(this.Screen);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 268);
            this.tabControl1.TabIndex = 0;
            // 
            // General
            // 
            this.General.Controls.Add(this.ConfigPassword);
            this.General.Controls.Add(this.label1);
            this.General.Location = new System.Drawing.Point(0, 0);
            this.General.Name = "General";
            this.General.Size = new System.Drawing.Size(240, 245);
            this.General.Text = "General";
            // 
            // ConfigPassword
            // 
            this.ConfigPassword.Location = new System.Drawing.Point(115, 4);
            this.ConfigPassword.Name = "ConfigPassword";
            this.ConfigPassword.PasswordChar = '*';
            this.ConfigPassword.Size = new System.Drawing.Size(118, 21);
            this.ConfigPassword.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Config Password";
            // 
            // WebService
            // 
            this.WebService.Controls.Add(this.CompanyName);
            this.WebService.Controls.Add(label8);
            this.WebService.Controls.Add(this.CredentialsDomain);
            this.WebService.Controls.Add(label7);
            this.WebService.Controls.Add(this.CredentialsPassword);
            this.WebService.Controls.Add(label6);
            this.WebService.Controls.Add(this.CredentialsUser);
            this.WebService.Controls.Add(label5);
            this.WebService.Controls.Add(this.ServerInstance);
            this.WebService.Controls.Add(label4);
            this.WebService.Controls.Add(this.ServerPort);
            this.WebService.Controls.Add(label3);
            this.WebService.Controls.Add(this.ServerName);
            this.WebService.Controls.Add(label2);
            this.WebService.Location = new System.Drawing.Point(0, 0);
            this.WebService.Name = "WebService";
            this.WebService.Size = new System.Drawing.Size(232, 242);
            this.WebService.Text = "Web Service";
            // 
            // CompanyName
            // 
            this.CompanyName.Location = new System.Drawing.Point(115, 88);
            this.CompanyName.Name = "CompanyName";
            this.CompanyName.Size = new System.Drawing.Size(118, 21);
            this.CompanyName.TabIndex = 21;
            // 
            // CredentialsDomain
            // 
            this.CredentialsDomain.Location = new System.Drawing.Point(115, 179);
            this.CredentialsDomain.Name = "CredentialsDomain";
            this.CredentialsDomain.Size = new System.Drawing.Size(118, 21);
            this.CredentialsDomain.TabIndex = 18;
            // 
            // CredentialsPassword
            // 
            this.CredentialsPassword.Location = new System.Drawing.Point(115, 152);
            this.CredentialsPassword.Name = "CredentialsPassword";
            this.CredentialsPassword.Size = new System.Drawing.Size(118, 21);
            this.CredentialsPassword.TabIndex = 15;
            // 
            // CredentialsUser
            // 
            this.CredentialsUser.Location = new System.Drawing.Point(115, 125);
            this.CredentialsUser.Name = "CredentialsUser";
            this.CredentialsUser.Size = new System.Drawing.Size(118, 21);
            this.CredentialsUser.TabIndex = 12;
            // 
            // ServerInstance
            // 
            this.ServerInstance.Location = new System.Drawing.Point(115, 61);
            this.ServerInstance.Name = "ServerInstance";
            this.ServerInstance.Size = new System.Drawing.Size(118, 21);
            this.ServerInstance.TabIndex = 9;
            // 
            // ServerPort
            // 
            this.ServerPort.Location = new System.Drawing.Point(115, 34);
            this.ServerPort.Name = "ServerPort";
            this.ServerPort.Size = new System.Drawing.Size(118, 21);
            this.ServerPort.TabIndex = 6;
            // 
            // ServerName
            // 
            this.ServerName.Location = new System.Drawing.Point(115, 7);
            this.ServerName.Name = "ServerName";
            this.ServerName.Size = new System.Drawing.Size(118, 21);
            this.ServerName.TabIndex = 3;
            // 
            // Screen
            // 
            this.Screen.Controls.Add(this.dataGrid1);
            this.Screen.Location = new System.Drawing.Point(0, 0);
            this.Screen.Name = "Screen";
            this.Screen.Size = new System.Drawing.Size(232, 242);
            this.Screen.Text = "Screen";
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dataGrid1.Location = new System.Drawing.Point(7, 7);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(226, 235);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn2);
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "Name";
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Value";
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.Name = "Settings";
            this.Text = "Settings";
            this.TopMost = true;
            this.tabControl1.ResumeLayout(false);
            this.General.ResumeLayout(false);
            this.WebService.ResumeLayout(false);
            this.Screen.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
