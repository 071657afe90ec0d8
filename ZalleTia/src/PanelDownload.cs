/*
 * Lays out the download view on a 240 by 240 black panel. A scroller fills the upper part and a
 * status line is anchored to the bottom, and both stretch with the panel's width. The scroller
 * starts empty, and the status line starts with a prompt to pick a course.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTia
{
	/// <summary>
	/// Course download panel: the courses the service found, and a status line. The fields are
	/// public so the owning form fills the list and handles a tap on it.
	/// </summary>
	public class PanelDownload : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;

        #region -- Generated Code ----

        public Scroller.Scroller downloadScroller;
        public System.Windows.Forms.Label downloadStatusLabel;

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
            this.downloadScroller = new Scroller.Scroller();
            this.downloadStatusLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.downloadScroller)).BeginInit();
            this.SuspendLayout();
            // 
            // downloadScroller
            // 
            this.downloadScroller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right));
            this.downloadScroller.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.downloadScroller.Location = new System.Drawing.Point(8, 8);
            this.downloadScroller.Name = "downloadScroller";
            this.downloadScroller.SelectedFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Italic);
            this.downloadScroller.Size = new System.Drawing.Size(224, 192);
            this.downloadScroller.TabIndex = 0;
            // 
            // downloadStatusLabel
            // 
            this.downloadStatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.downloadStatusLabel.ForeColor = System.Drawing.Color.White;
            this.downloadStatusLabel.Location = new System.Drawing.Point(8, 206);
            this.downloadStatusLabel.Name = "downloadStatusLabel";
            this.downloadStatusLabel.Size = new System.Drawing.Size(224, 28);
            this.downloadStatusLabel.Text = "Select a course to download";
            // 
            // PanelDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.downloadScroller);
            this.Controls.Add(this.downloadStatusLabel);
            this.Name = "PanelDownload";
            this.Size = new System.Drawing.Size(240, 240);
            ((System.ComponentModel.ISupportInitialize)(this.downloadScroller)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        public PanelDownload()
		{
			// InitializeComponent wraps the scroller's setup in BeginInit and EndInit, which are
			// empty on Scroller, so the order there has no effect.
			InitializeComponent();
		}
	}
}
