/*
 * Builds a 240-by-240 black user control with a scroller above two bitmap buttons;
 * InitializeComponent, called by the constructor, creates, places and adds all three. The buttons'
 * images are loaded by name from the control's resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTia
{
	/// <summary>
	/// Rounds panel. The scroller is anchored on all sides so it absorbs resizes, while the Upload
	/// and Delete buttons stay pinned to the bottom edge. The fields are public for the owning
	/// form.
	/// </summary>
	public class PanelRound : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;

        #region -- Generated Code ----

        /// <summary>
        /// These stay null until InitializeComponent runs in the constructor.
        /// </summary>
        public BitmapButton.BitmapButton deleteRoundBitmapButton;
        public BitmapButton.BitmapButton uploadRoundBitmapButton;
        public Scroller.Scroller roundScroller;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When disposing is false the call comes from the finalizer, so other managed objects
            // are left alone.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelRound));
            this.deleteRoundBitmapButton = new BitmapButton.BitmapButton();
            this.uploadRoundBitmapButton = new BitmapButton.BitmapButton();
            this.roundScroller = new Scroller.Scroller();
            ((System.ComponentModel.ISupportInitialize)(this.roundScroller)).BeginInit();
            this.SuspendLayout();
            // 
            // deleteRoundBitmapButton
            // 
            this.deleteRoundBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.deleteRoundBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.deleteRoundBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deleteRoundBitmapButton.BackgroundImage")));
            this.deleteRoundBitmapButton.Label = "Delete";
            this.deleteRoundBitmapButton.Location = new System.Drawing.Point(123, 193);
            this.deleteRoundBitmapButton.Name = "deleteRoundBitmapButton";
            this.deleteRoundBitmapButton.Size = new System.Drawing.Size(68, 25);
            this.deleteRoundBitmapButton.TabIndex = 2;
            // 
            // uploadRoundBitmapButton
            // 
            this.uploadRoundBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.uploadRoundBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.uploadRoundBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uploadRoundBitmapButton.BackgroundImage")));
            this.uploadRoundBitmapButton.Label = "Upload";
            this.uploadRoundBitmapButton.Location = new System.Drawing.Point(49, 193);
            this.uploadRoundBitmapButton.Name = "uploadRoundBitmapButton";
            this.uploadRoundBitmapButton.Size = new System.Drawing.Size(68, 25);
            this.uploadRoundBitmapButton.TabIndex = 1;
            // 
            // roundScroller
            // 
            this.roundScroller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.roundScroller.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.roundScroller.Location = new System.Drawing.Point(14, 13);
            this.roundScroller.Name = "roundScroller";
            this.roundScroller.SelectedFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Italic);
            this.roundScroller.Size = new System.Drawing.Size(212, 163);
            this.roundScroller.TabIndex = 0;
            // 
            // PanelRound
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.deleteRoundBitmapButton);
            this.Controls.Add(this.uploadRoundBitmapButton);
            this.Controls.Add(this.roundScroller);
            this.Name = "PanelRound";
            this.Size = new System.Drawing.Size(240, 240);
            ((System.ComponentModel.ISupportInitialize)(this.roundScroller)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        public PanelRound()
		{
			// This must run before the owning form reads the public fields.
			InitializeComponent();
		}

        private void deleteRoundBitmapButton_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void uploadRoundBitmapButton_MouseDown(object sender, MouseEventArgs e)
        {
        }


    }
}
