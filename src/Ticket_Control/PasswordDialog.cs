/*
 * Prompts for the configuration password. The caller shows it modally and reads Password after
 * ShowDialog returns, before disposing it.
 */
using System;
using System.Windows.Forms;

namespace Ticket_Control
{
    /// <summary>
    /// Asks for Config.Password before Settings opens.
    /// </summary>
    public class PasswordDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem OkMenuItem;
        private System.Windows.Forms.TextBox PasswordText;
        private System.Windows.Forms.Label label1;

        public PasswordDialog()
        {
            this.InitializeComponent();
        }
        public string Password
        {
            // Reads the text box live, so it holds whatever was typed at the moment it is read.
            get { return this.PasswordText.Text; }
        }
        private void OkMenuItem_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.OkMenuItem = new System.Windows.Forms.MenuItem();
            this.PasswordText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.OkMenuItem);
            // 
            // OkMenuItem
            // 
            this.OkMenuItem.Text = "OK";
            this.OkMenuItem.Click += new System.EventHandler(this.OkMenuItem_Click);
            // 
            // PasswordText
            // 
            this.PasswordText.Location = new System.Drawing.Point(115, 4);
            this.PasswordText.Name = "PasswordText";
            this.PasswordText.PasswordChar = '*';
            this.PasswordText.Size = new System.Drawing.Size(118, 21);
            this.PasswordText.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Config Password";
            // 
            // PasswordDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 40);
            this.Controls.Add(this.PasswordText);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "PasswordDialog";
            this.Text = "Password";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
