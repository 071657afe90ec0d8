/*
 * Lays out the distance view on a 240 by 240 black panel. The hole label sits between the previous
 * and next buttons at the top. Below them, a picture box and a scroller fill the same rectangle,
 * so only one can be seen at a time. The scroller starts hidden, which leaves the picture showing,
 * and the hole label starts with placeholder dashes until it is filled.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTia
{
	/// <summary>
	/// Distance panel: the hole with its par between the previous and next buttons, and below them
	/// either the big green distances (yardagePictureBox) or the list of all distances
	/// (distanceScroller) in the same place. The fields are public for the owning form.
	/// </summary>
	public class PanelDistance : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;

        #region -- Generated Code ----

        public System.Windows.Forms.Label holeLabel;
        public BitmapButton.BitmapButton previousHoleBitmapButton;
        public BitmapButton.BitmapButton nextHoleBitmapButton;
        public System.Windows.Forms.PictureBox yardagePictureBox;
        public Scroller.Scroller distanceScroller;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelDistance));
            this.holeLabel = new System.Windows.Forms.Label();
            this.previousHoleBitmapButton = new BitmapButton.BitmapButton();
            this.nextHoleBitmapButton = new BitmapButton.BitmapButton();
            this.yardagePictureBox = new System.Windows.Forms.PictureBox();
            this.distanceScroller = new Scroller.Scroller();
            ((System.ComponentModel.ISupportInitialize)(this.distanceScroller)).BeginInit();
            this.SuspendLayout();
            // 
            // holeLabel
            // 
            this.holeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.holeLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.holeLabel.ForeColor = System.Drawing.Color.White;
            this.holeLabel.Location = new System.Drawing.Point(70, 4);
            this.holeLabel.Name = "holeLabel";
            this.holeLabel.Size = new System.Drawing.Size(100, 36);
            this.holeLabel.Text = "Hole -\nPar: -";
            this.holeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // previousHoleBitmapButton
            // 
            this.previousHoleBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.previousHoleBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.previousHoleBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("previousHoleBitmapButton.BackgroundImage")));
            this.previousHoleBitmapButton.Label = "<";
            this.previousHoleBitmapButton.Location = new System.Drawing.Point(8, 6);
            this.previousHoleBitmapButton.Name = "previousHoleBitmapButton";
            this.previousHoleBitmapButton.Size = new System.Drawing.Size(50, 32);
            this.previousHoleBitmapButton.TabIndex = 1;
            // 
            // nextHoleBitmapButton
            // 
            this.nextHoleBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextHoleBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.nextHoleBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nextHoleBitmapButton.BackgroundImage")));
            this.nextHoleBitmapButton.Label = ">";
            this.nextHoleBitmapButton.Location = new System.Drawing.Point(182, 6);
            this.nextHoleBitmapButton.Name = "nextHoleBitmapButton";
            this.nextHoleBitmapButton.Size = new System.Drawing.Size(50, 32);
            this.nextHoleBitmapButton.TabIndex = 0;
            // 
            // yardagePictureBox
            // 
            this.yardagePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.yardagePictureBox.BackColor = System.Drawing.Color.Black;
            this.yardagePictureBox.Location = new System.Drawing.Point(8, 44);
            this.yardagePictureBox.Name = "yardagePictureBox";
            this.yardagePictureBox.Size = new System.Drawing.Size(224, 188);
            // 
            // distanceScroller
            // 
            this.distanceScroller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.distanceScroller.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.distanceScroller.Location = new System.Drawing.Point(8, 44);
            this.distanceScroller.Name = "distanceScroller";
            this.distanceScroller.SelectedFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Italic);
            this.distanceScroller.Size = new System.Drawing.Size(224, 188);
            this.distanceScroller.TabIndex = 2;
            this.distanceScroller.Visible = false;
            // 
            // PanelDistance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.holeLabel);
            this.Controls.Add(this.previousHoleBitmapButton);
            this.Controls.Add(this.nextHoleBitmapButton);
            this.Controls.Add(this.yardagePictureBox);
            this.Controls.Add(this.distanceScroller);
            this.Name = "PanelDistance";
            this.Size = new System.Drawing.Size(240, 240);
            ((System.ComponentModel.ISupportInitialize)(this.distanceScroller)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        public PanelDistance()
		{
			// InitializeComponent loads both button background images from this type's resources
			// by name, so those resource entries must keep their names.
			InitializeComponent();
		}
	}
}
