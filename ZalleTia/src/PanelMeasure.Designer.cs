namespace ZalleTia
{
    partial class PanelMeasure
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalleTia.PanelMeasure));
            this.measureShotBitmapButton = new BitmapButton.BitmapButton();
            this.lastShotUnitsLabel = new System.Windows.Forms.Label();
            this.lastShotDistanceLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // measureShotBitmapButton
            // 
            this.measureShotBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.measureShotBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.measureShotBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("measureShotBitmapButton.BackgroundImage")));
            this.measureShotBitmapButton.Label = "Measure";
            this.measureShotBitmapButton.Location = new System.Drawing.Point(85, 91);
            this.measureShotBitmapButton.Name = "measureShotBitmapButton";
            this.measureShotBitmapButton.Size = new System.Drawing.Size(70, 32);
            this.measureShotBitmapButton.TabIndex = 0;
            // 
            // lastShotUnitsLabel
            // 
            this.lastShotUnitsLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lastShotUnitsLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lastShotUnitsLabel.ForeColor = System.Drawing.Color.White;
            this.lastShotUnitsLabel.Location = new System.Drawing.Point(161, 34);
            this.lastShotUnitsLabel.Name = "lastShotUnitsLabel";
            this.lastShotUnitsLabel.Size = new System.Drawing.Size(66, 25);
            this.lastShotUnitsLabel.Text = "yards";
            // 
            // lastShotDistanceLabel
            // 
            this.lastShotDistanceLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lastShotDistanceLabel.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold);
            this.lastShotDistanceLabel.ForeColor = System.Drawing.Color.White;
            this.lastShotDistanceLabel.Location = new System.Drawing.Point(13, 14);
            this.lastShotDistanceLabel.Name = "lastShotDistanceLabel";
            this.lastShotDistanceLabel.Size = new System.Drawing.Size(142, 62);
            this.lastShotDistanceLabel.Text = "-";
            this.lastShotDistanceLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PanelMeasure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.measureShotBitmapButton);
            this.Controls.Add(this.lastShotUnitsLabel);
            this.Controls.Add(this.lastShotDistanceLabel);
            this.Name = "PanelMeasure";
            this.Size = new System.Drawing.Size(240, 152);
            this.ResumeLayout(false);

        }

        #endregion

        public BitmapButton.BitmapButton measureShotBitmapButton;
        public System.Windows.Forms.Label lastShotUnitsLabel;
        public System.Windows.Forms.Label lastShotDistanceLabel;
    }
}
