/*
 * Builds a scrollable black settings panel with unit, menu and hibernation check boxes, username
 * and masked password boxes, and an upgrade button. The values are only read or acted on by the
 * hosting code through the public fields. The one handler wired here scrolls the panel as the
 * mouse moves over it.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZalleTia
{
	public class PanelSettings : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        #region -- Generated Code ----

        public System.Windows.Forms.TextBox usernameTextBox;
        public System.Windows.Forms.Label usernameLabel;
        /// <summary>
        /// idLabel, deviceIdLabel, keyLabel and keyTextBox start hidden, so they appear only if the
        /// host makes them visible. deviceIdLabel gets no text here.
        /// </summary>
        public System.Windows.Forms.Label idLabel;
        public System.Windows.Forms.TextBox keyTextBox;
        public System.Windows.Forms.Label keyLabel;
        public System.Windows.Forms.Label deviceIdLabel;
        public System.Windows.Forms.CheckBox useMenusCheckBox;
        public System.Windows.Forms.CheckBox useYardsCheckBox;
        public System.Windows.Forms.CheckBox allowHibernationCheckBox;
        public BitmapButton.BitmapButton upgradeBitmapButton;
        public System.Windows.Forms.Label instructionsLabel;
        public System.Windows.Forms.TextBox passwordTextBox;
        public System.Windows.Forms.Label passwordLabel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelSettings));
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.idLabel = new System.Windows.Forms.Label();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.keyLabel = new System.Windows.Forms.Label();
            this.deviceIdLabel = new System.Windows.Forms.Label();
            this.useMenusCheckBox = new System.Windows.Forms.CheckBox();
            this.useYardsCheckBox = new System.Windows.Forms.CheckBox();
            this.allowHibernationCheckBox = new System.Windows.Forms.CheckBox();
            this.upgradeBitmapButton = new BitmapButton.BitmapButton();
            this.instructionsLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.usernameTextBox.BackColor = System.Drawing.Color.White;
            this.usernameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.usernameTextBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.usernameTextBox.ForeColor = System.Drawing.Color.Black;
            this.usernameTextBox.Location = new System.Drawing.Point(81, 171);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(91, 26);
            this.usernameTextBox.TabIndex = 0;
            // 
            // usernameLabel
            // 
            this.usernameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.usernameLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.usernameLabel.ForeColor = System.Drawing.Color.White;
            this.usernameLabel.Location = new System.Drawing.Point(-21, 171);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(91, 26);
            this.usernameLabel.Text = "Username:";
            // 
            // idLabel
            // 
            this.idLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.idLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.idLabel.ForeColor = System.Drawing.Color.White;
            this.idLabel.Location = new System.Drawing.Point(-21, 281);
            this.idLabel.Name = "idLabel";
            this.idLabel.Size = new System.Drawing.Size(91, 26);
            this.idLabel.Text = "Device ID: ";
            this.idLabel.Visible = false;
            // 
            // keyTextBox
            // 
            this.keyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.keyTextBox.BackColor = System.Drawing.Color.White;
            this.keyTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.keyTextBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.keyTextBox.ForeColor = System.Drawing.Color.Black;
            this.keyTextBox.Location = new System.Drawing.Point(81, 310);
            this.keyTextBox.Name = "keyTextBox";
            this.keyTextBox.Size = new System.Drawing.Size(91, 26);
            this.keyTextBox.TabIndex = 2;
            this.keyTextBox.Visible = false;
            // 
            // keyLabel
            // 
            this.keyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.keyLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.keyLabel.ForeColor = System.Drawing.Color.White;
            this.keyLabel.Location = new System.Drawing.Point(-21, 310);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Size = new System.Drawing.Size(91, 26);
            this.keyLabel.Text = "Key:";
            this.keyLabel.Visible = false;
            // 
            // deviceIdLabel
            // 
            this.deviceIdLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.deviceIdLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.deviceIdLabel.ForeColor = System.Drawing.Color.White;
            this.deviceIdLabel.Location = new System.Drawing.Point(81, 281);
            this.deviceIdLabel.Name = "deviceIdLabel";
            this.deviceIdLabel.Size = new System.Drawing.Size(91, 26);
            this.deviceIdLabel.Visible = false;
            // 
            // useMenusCheckBox
            // 
            this.useMenusCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.useMenusCheckBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.useMenusCheckBox.ForeColor = System.Drawing.Color.White;
            this.useMenusCheckBox.Location = new System.Drawing.Point(-21, 39);
            this.useMenusCheckBox.Name = "useMenusCheckBox";
            this.useMenusCheckBox.Size = new System.Drawing.Size(187, 20);
            this.useMenusCheckBox.TabIndex = 5;
            this.useMenusCheckBox.Text = "Use Menus";
            // 
            // useYardsCheckBox
            // 
            this.useYardsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.useYardsCheckBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.useYardsCheckBox.ForeColor = System.Drawing.Color.White;
            this.useYardsCheckBox.Location = new System.Drawing.Point(-21, 13);
            this.useYardsCheckBox.Name = "useYardsCheckBox";
            this.useYardsCheckBox.Size = new System.Drawing.Size(187, 20);
            this.useYardsCheckBox.TabIndex = 4;
            this.useYardsCheckBox.Text = "Use Yards";
            // 
            // allowHibernationCheckBox
            // 
            this.allowHibernationCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.allowHibernationCheckBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.allowHibernationCheckBox.ForeColor = System.Drawing.Color.White;
            this.allowHibernationCheckBox.Location = new System.Drawing.Point(-21, 65);
            this.allowHibernationCheckBox.Name = "allowHibernationCheckBox";
            this.allowHibernationCheckBox.Size = new System.Drawing.Size(187, 20);
            this.allowHibernationCheckBox.TabIndex = 6;
            this.allowHibernationCheckBox.Text = "Allow Hibernation";
            // 
            // upgradeBitmapButton
            // 
            this.upgradeBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.upgradeBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.upgradeBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("upgradeBitmapButton.BackgroundImage")));
            this.upgradeBitmapButton.Label = "Upgrade";
            this.upgradeBitmapButton.Location = new System.Drawing.Point(36, 242);
            this.upgradeBitmapButton.Name = "upgradeBitmapButton";
            this.upgradeBitmapButton.Size = new System.Drawing.Size(91, 26);
            this.upgradeBitmapButton.TabIndex = 3;
            // 
            // instructionsLabel
            // 
            this.instructionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.instructionsLabel.ForeColor = System.Drawing.Color.White;
            this.instructionsLabel.Location = new System.Drawing.Point(-21, 119);
            this.instructionsLabel.Name = "instructionsLabel";
            this.instructionsLabel.Size = new System.Drawing.Size(193, 49);
            this.instructionsLabel.Text = "To activate ZalleTia Pro enter your zalletia.example username and password in th" +
                "e boxes below:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.passwordTextBox.BackColor = System.Drawing.Color.White;
            this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.passwordTextBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.passwordTextBox.ForeColor = System.Drawing.Color.Black;
            this.passwordTextBox.Location = new System.Drawing.Point(81, 203);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(91, 26);
            this.passwordTextBox.TabIndex = 9;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.passwordLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.passwordLabel.ForeColor = System.Drawing.Color.White;
            this.passwordLabel.Location = new System.Drawing.Point(-21, 203);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(91, 26);
            this.passwordLabel.Text = "Password:";
            // 
            // PanelSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.usernameTextBox);
            this.Controls.Add(this.instructionsLabel);
            this.Controls.Add(this.upgradeBitmapButton);
            this.Controls.Add(this.usernameLabel);
            this.Controls.Add(this.idLabel);
            this.Controls.Add(this.keyTextBox);
            this.Controls.Add(this.keyLabel);
            this.Controls.Add(this.deviceIdLabel);
            this.Controls.Add(this.useMenusCheckBox);
            this.Controls.Add(this.useYardsCheckBox);
            this.Controls.Add(this.allowHibernationCheckBox);
            this.Name = "PanelSettings";
            this.Size = new System.Drawing.Size(175, 240);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanelSettings_MouseMove);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        public PanelSettings()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Scroll offset is the panel height minus the pointer's Y, so the lower the pointer, the
        /// smaller the offset. For example, with a height of 240, Y = 200 gives (0, 40) and Y = 40
        /// gives (0, 200).
        /// </summary>
        private void PanelSettings_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.AutoScrollPosition = new Point(0, this.Height - e.Y);
        }


	}
}
