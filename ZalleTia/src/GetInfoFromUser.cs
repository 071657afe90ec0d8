/*
 * Prompts the user for one text value in a modal form. Ask fills the caption, label, help text,
 * text box and both menu captions, then blocks in ShowDialog. The right menu item closes the form
 * with OK only when the box is not empty, and the left one cancels. Only on OK is the typed text
 * copied back into the caller's value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZalleTia
{
    public class GetInfoFromUser : Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem backMenuItem;
        private MenuItem nextMenuItem;
        private Label textBoxLabel;
        private TextBox textBox1;
        private Label helpLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.backMenuItem = new MenuItem();
            this.nextMenuItem = new MenuItem();
            this.textBoxLabel = new Label();
            this.textBox1 = new TextBox();
            this.helpLabel = new Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.backMenuItem);
            this.mainMenu1.MenuItems.Add(this.nextMenuItem);
            // 
            // backMenuItem
            // 
            this.backMenuItem.Text = "Back";
            this.backMenuItem.Click += new EventHandler(this.backMenuItem_Click);
            // 
            // nextMenuItem
            // 
            this.nextMenuItem.Text = "Next";
            this.nextMenuItem.Click += new EventHandler(this.nextMenuItem_Click);
            // 
            // textBoxLabel
            // 
            this.textBoxLabel.Dock = DockStyle.Top;
            this.textBoxLabel.Location = new Point(0, 0);
            this.textBoxLabel.Name = "textBoxLabel";
            this.textBoxLabel.Size = new Size(240, 20);
            this.textBoxLabel.Text = "label1";
            // 
            // textBox1
            // 
            this.textBox1.Dock = DockStyle.Top;
            this.textBox1.Location = new Point(0, 20);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(240, 21);
            this.textBox1.TabIndex = 1;
            // 
            // helpLabel
            // 
            this.helpLabel.Dock = DockStyle.Fill;
            this.helpLabel.Location = new Point(0, 41);
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Size = new Size(240, 227);
            this.helpLabel.Text = "-";
            // 
            // GetInfoFromUser
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.helpLabel);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.textBoxLabel);
            this.Menu = this.mainMenu1;
            this.Name = "GetInfoFromUser";
            this.Text = "GetInfoFromUser";
            this.ResumeLayout(false);
        }

        public GetInfoFromUser()
        {
            InitializeComponent();
        }
        
        public bool Ask(ref string value, string caption, string label, string help, string leftMenuButtonText, string rightMenuButtonText)
        {
            this.Text = caption;
            this.textBoxLabel.Text = label;
            this.textBox1.Text = value;
            // The leading line break leaves an empty first line above the help text.
            this.helpLabel.Text = "\r\n" + help;
            this.backMenuItem.Text = leftMenuButtonText;
            this.nextMenuItem.Text = rightMenuButtonText;

            // Blocks until a menu handler sets DialogResult, which closes the modal form.
            DialogResult d = this.ShowDialog();

            if (d == DialogResult.OK)
            {
                value = this.textBox1.Text;
                return true;
            }
            else
            {
                // On cancel, value keeps the caller's original text.
                return false;
            }
        }

        public string GetValue()
        {
            // Returns the current text whether the dialog ended with OK or Cancel.
            return this.textBox1.Text;
        }

        private void nextMenuItem_Click(object sender, EventArgs e)
        {
            // Whitespace counts as a value; only an empty box is rejected.
            if (textBox1.Text.Length > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Uses the lower-cased caption set by Ask, so caption "Name" gives "Enter a value
                // for 'name'." The form stays open.
                MessageBox.Show("Enter a value for '" + this.Text.ToLower() + "'.", "Missing value");
            }
        }

        private void backMenuItem_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
