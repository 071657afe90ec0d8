namespace ZalleTia
{
    partial class PanelExit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalleTia.PanelExit));
            this.versionLabel = new System.Windows.Forms.Label();
            this.exitBitmapButton = new BitmapButton.BitmapButton();
            this.SuspendLayout();
            // 
            // versionLabel
            // 
            this.versionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.versionLabel.ForeColor = System.Drawing.Color.White;
            this.versionLabel.Location = new System.Drawing.Point(26, 77);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(169, 84);
            this.versionLabel.Text = "Version Info";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // exitBitmapButton
            // 
            this.exitBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.exitBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.exitBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("exitBitmapButton.BackgroundImage")));
            this.exitBitmapButton.Label = "Exit";
            this.exitBitmapButton.Location = new System.Drawing.Point(71, 26);
            this.exitBitmapButton.Name = "exitBitmapButton";
            this.exitBitmapButton.Size = new System.Drawing.Size(78, 35);
            this.exitBitmapButton.TabIndex = 0;
            // 
            // PanelExit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.exitBitmapButton);
            this.Name = "PanelExit";
            this.Size = new System.Drawing.Size(220, 240);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label versionLabel;
        public BitmapButton.BitmapButton exitBitmapButton;
    }
}
