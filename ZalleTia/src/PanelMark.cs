/*
 * Shows a bold white instruction label above a single "Mark" bitmap button on a black panel. Both
 * controls are public fields, so the owner sets the label text and handles the button, because
 * InitializeComponent attaches no handlers to either.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTia
{
	public class PanelMark : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;

        #region -- Generated Code ----

        public System.Windows.Forms.Label markLabel;
        public BitmapButton.BitmapButton markBitmapButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelMark));
            this.markLabel = new System.Windows.Forms.Label();
            this.markBitmapButton = new BitmapButton.BitmapButton();
            this.SuspendLayout();
            // 
            // markLabel
            // 
            this.markLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.markLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.markLabel.ForeColor = System.Drawing.Color.White;
            this.markLabel.Location = new System.Drawing.Point(8, 8);
            this.markLabel.Name = "markLabel";
            this.markLabel.Size = new System.Drawing.Size(224, 59);
            this.markLabel.Text = "Press the...";
            this.markLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // markBitmapButton
            // 
            this.markBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.markBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.markBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("markBitmapButton.BackgroundImage")));
            this.markBitmapButton.Label = "Mark";
            this.markBitmapButton.Location = new System.Drawing.Point(70, 83);
            this.markBitmapButton.Name = "markBitmapButton";
            this.markBitmapButton.Size = new System.Drawing.Size(101, 32);
            this.markBitmapButton.TabIndex = 0;
            // 
            // PanelMark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.markLabel);
            this.Controls.Add(this.markBitmapButton);
            this.Name = "PanelMark";
            this.Size = new System.Drawing.Size(240, 240);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        public PanelMark()
		{
			// Creates the label and button; until this runs both public fields are null.
			InitializeComponent();
		}

        private void markBitmapButton_MouseDown(object sender, MouseEventArgs e)
        {
        }
		

	}
}
