namespace ZalleTia
{
    partial class PanelEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalleTia.PanelEdit));
            this.markGreenBitmapButton = new BitmapButton.BitmapButton();
            this.markDogLegBitmapButton = new BitmapButton.BitmapButton();
            this.markFairwayStartBitmapButton = new BitmapButton.BitmapButton();
            this.markFairwayEndBitmapButton = new BitmapButton.BitmapButton();
            this.markFairwayBunkerBitmapButton = new BitmapButton.BitmapButton();
            this.markHazardBitmapButton = new BitmapButton.BitmapButton();
            this.clearAllExtraMarkersBitmapButton = new BitmapButton.BitmapButton();
            this.saveCourseBitmapButton = new BitmapButton.BitmapButton();
            this.SuspendLayout();
            // 
            // markGreenBitmapButton
            // 
            this.markGreenBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.markGreenBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.markGreenBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("markGreenBitmapButton.BackgroundImage")));
            this.markGreenBitmapButton.Label = "Green";
            this.markGreenBitmapButton.Location = new System.Drawing.Point(7, 16);
            this.markGreenBitmapButton.Name = "markGreenBitmapButton";
            this.markGreenBitmapButton.Size = new System.Drawing.Size(100, 32);
            this.markGreenBitmapButton.TabIndex = 0;
            // 
            // markDogLegBitmapButton
            // 
            this.markDogLegBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.markDogLegBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.markDogLegBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("markDogLegBitmapButton.BackgroundImage")));
            this.markDogLegBitmapButton.Label = "Dogleg";
            this.markDogLegBitmapButton.Location = new System.Drawing.Point(113, 16);
            this.markDogLegBitmapButton.Name = "markDogLegBitmapButton";
            this.markDogLegBitmapButton.Size = new System.Drawing.Size(100, 32);
            this.markDogLegBitmapButton.TabIndex = 1;
            // 
            // markFairwayStartBitmapButton
            // 
            this.markFairwayStartBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.markFairwayStartBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.markFairwayStartBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("markFairwayStartBitmapButton.BackgroundImage")));
            this.markFairwayStartBitmapButton.Label = "Start of Fairway";
            this.markFairwayStartBitmapButton.Location = new System.Drawing.Point(7, 54);
            this.markFairwayStartBitmapButton.Name = "markFairwayStartBitmapButton";
            this.markFairwayStartBitmapButton.Size = new System.Drawing.Size(100, 32);
            this.markFairwayStartBitmapButton.TabIndex = 2;
            // 
            // markFairwayEndBitmapButton
            // 
            this.markFairwayEndBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.markFairwayEndBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.markFairwayEndBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("markFairwayEndBitmapButton.BackgroundImage")));
            this.markFairwayEndBitmapButton.Label = "End of Fairway";
            this.markFairwayEndBitmapButton.Location = new System.Drawing.Point(113, 54);
            this.markFairwayEndBitmapButton.Name = "markFairwayEndBitmapButton";
            this.markFairwayEndBitmapButton.Size = new System.Drawing.Size(100, 32);
            this.markFairwayEndBitmapButton.TabIndex = 3;
            // 
            // markFairwayBunkerBitmapButton
            // 
            this.markFairwayBunkerBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.markFairwayBunkerBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.markFairwayBunkerBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("markFairwayBunkerBitmapButton.BackgroundImage")));
            this.markFairwayBunkerBitmapButton.Label = "Fairway Bunker";
            this.markFairwayBunkerBitmapButton.Location = new System.Drawing.Point(7, 92);
            this.markFairwayBunkerBitmapButton.Name = "markFairwayBunkerBitmapButton";
            this.markFairwayBunkerBitmapButton.Size = new System.Drawing.Size(100, 32);
            this.markFairwayBunkerBitmapButton.TabIndex = 4;
            // 
            // markHazardBitmapButton
            // 
            this.markHazardBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.markHazardBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.markHazardBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("markHazardBitmapButton.BackgroundImage")));
            this.markHazardBitmapButton.Label = "Hazard";
            this.markHazardBitmapButton.Location = new System.Drawing.Point(113, 92);
            this.markHazardBitmapButton.Name = "markHazardBitmapButton";
            this.markHazardBitmapButton.Size = new System.Drawing.Size(100, 32);
            this.markHazardBitmapButton.TabIndex = 5;
            // 
            // clearAllExtraMarkersBitmapButton
            // 
            this.clearAllExtraMarkersBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.clearAllExtraMarkersBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.clearAllExtraMarkersBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("clearAllExtraMarkersBitmapButton.BackgroundImage")));
            this.clearAllExtraMarkersBitmapButton.Label = "Clear";
            this.clearAllExtraMarkersBitmapButton.Location = new System.Drawing.Point(7, 130);
            this.clearAllExtraMarkersBitmapButton.Name = "clearAllExtraMarkersBitmapButton";
            this.clearAllExtraMarkersBitmapButton.Size = new System.Drawing.Size(100, 32);
            this.clearAllExtraMarkersBitmapButton.TabIndex = 6;
            // 
            // saveCourseBitmapButton
            // 
            this.saveCourseBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.saveCourseBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.saveCourseBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("saveCourseBitmapButton.BackgroundImage")));
            this.saveCourseBitmapButton.Label = "Save";
            this.saveCourseBitmapButton.Location = new System.Drawing.Point(113, 130);
            this.saveCourseBitmapButton.Name = "saveCourseBitmapButton";
            this.saveCourseBitmapButton.Size = new System.Drawing.Size(100, 32);
            this.saveCourseBitmapButton.TabIndex = 7;
            // 
            // PanelEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.markGreenBitmapButton);
            this.Controls.Add(this.markDogLegBitmapButton);
            this.Controls.Add(this.markFairwayStartBitmapButton);
            this.Controls.Add(this.markFairwayEndBitmapButton);
            this.Controls.Add(this.markFairwayBunkerBitmapButton);
            this.Controls.Add(this.markHazardBitmapButton);
            this.Controls.Add(this.clearAllExtraMarkersBitmapButton);
            this.Controls.Add(this.saveCourseBitmapButton);
            this.Name = "PanelEdit";
            this.Size = new System.Drawing.Size(220, 220);
            this.ResumeLayout(false);

        }

        #endregion

        public BitmapButton.BitmapButton markGreenBitmapButton;
        public BitmapButton.BitmapButton markDogLegBitmapButton;
        public BitmapButton.BitmapButton markFairwayStartBitmapButton;
        public BitmapButton.BitmapButton markFairwayEndBitmapButton;
        public BitmapButton.BitmapButton markFairwayBunkerBitmapButton;
        public BitmapButton.BitmapButton markHazardBitmapButton;
        public BitmapButton.BitmapButton clearAllExtraMarkersBitmapButton;
        public BitmapButton.BitmapButton saveCourseBitmapButton;
    }
}
