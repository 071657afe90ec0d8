/*
 * A 240 by 240 black panel with a white scrolling list above a row of three gray image buttons
 * labeled Load, Delete and Download. InitializeComponent builds, styles and places all four
 * children. The MouseDown methods are not attached to any button here.
 */
using System.Windows.Forms;
using System.Drawing;
using Scroller;
using BitmapButton;
//--------------------------------------------------------------------------
// Panel Load is the small inner panel that controls downloading courses
// and stats.
//--------------------------------------------------------------------------
namespace ZalleTia
{
    public class PanelLoad : System.Windows.Forms.UserControl
    {
        //--------------------------------------------------------------------------
        // Declarations
        //--------------------------------------------------------------------------
        private System.ComponentModel.IContainer components;
        //---

        public BitmapButton.BitmapButton deleteBitmapButton;
        /// <summary>
        /// Like the other children, this field is public, so code outside the panel can reach the
        /// buttons and the list directly.
        /// </summary>
        public BitmapButton.BitmapButton downloadBitmapButton;
        public BitmapButton.BitmapButton loadBitmapButton;
        //---
        public Scroller.Scroller loadScroller;
        //---
        public PanelLoad()
        {
            // The child fields stay null until this call creates them.
            InitializeComponent();
        }

        //--------------------------------------------------------------------------
        // Do Nothing
        //--------------------------------------------------------------------------
        private void deleteBitmapButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void downloadBitmapButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        //--------------------------------------------------------------------------
        // do Nothing
        //--------------------------------------------------------------------------
        private void loadBitmapButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
        #region Clean up any resources being used.
    
        /// <summary>
        /// components is never assigned in InitializeComponent, so the null check is what keeps
        /// this from throwing. base.Dispose also disposes the children added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

    
        #endregion

        /// <summary>
        /// The buttons sit 68 wide with 8-pixel gaps: 10+68+8 gives 86 and 86+68+8 gives 162.
        /// Anchoring only to Bottom keeps them on the lower edge on resize, while the list,
        /// anchored on all sides, stretches. BeginInit/EndInit and SuspendLayout/ResumeLayout let
        /// the list and layout settle once, after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelLoad));
            this.deleteBitmapButton = new BitmapButton.BitmapButton();
            this.downloadBitmapButton = new BitmapButton.BitmapButton();
            this.loadBitmapButton = new BitmapButton.BitmapButton();
            this.loadScroller = new Scroller.Scroller();
            ((System.ComponentModel.ISupportInitialize)(this.loadScroller)).BeginInit();
            this.SuspendLayout();
            // 
            // deleteBitmapButton
            // 
            this.deleteBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.deleteBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.deleteBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deleteBitmapButton.BackgroundImage")));
            this.deleteBitmapButton.Label = "Delete";
            this.deleteBitmapButton.Location = new System.Drawing.Point(86, 206);
            this.deleteBitmapButton.Name = "deleteBitmapButton";
            this.deleteBitmapButton.Size = new System.Drawing.Size(68, 25);
            this.deleteBitmapButton.TabIndex = 1;
            // 
            // downloadBitmapButton
            // 
            this.downloadBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.downloadBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.downloadBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("downloadBitmapButton.BackgroundImage")));
            this.downloadBitmapButton.Label = "Download";
            this.downloadBitmapButton.Location = new System.Drawing.Point(162, 206);
            this.downloadBitmapButton.Name = "downloadBitmapButton";
            this.downloadBitmapButton.Size = new System.Drawing.Size(68, 25);
            this.downloadBitmapButton.TabIndex = 2;
            // 
            // loadBitmapButton
            // 
            this.loadBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.loadBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.loadBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("loadBitmapButton.BackgroundImage")));
            this.loadBitmapButton.Label = "Load";
            this.loadBitmapButton.Location = new System.Drawing.Point(10, 206);
            this.loadBitmapButton.Name = "loadBitmapButton";
            this.loadBitmapButton.Size = new System.Drawing.Size(68, 25);
            this.loadBitmapButton.TabIndex = 0;
            // 
            // loadScroller
            // 
            this.loadScroller.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.loadScroller.BackColor = System.Drawing.Color.White;
            this.loadScroller.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.loadScroller.Location = new System.Drawing.Point(8, 8);
            this.loadScroller.Name = "loadScroller";
            this.loadScroller.SelectedFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Italic);
            this.loadScroller.Size = new System.Drawing.Size(226, 192);
            this.loadScroller.TabIndex = 3;
            // 
            // PanelLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.deleteBitmapButton);
            this.Controls.Add(this.downloadBitmapButton);
            this.Controls.Add(this.loadBitmapButton);
            this.Controls.Add(this.loadScroller);
            this.Name = "PanelLoad";
            this.Size = new System.Drawing.Size(240, 240);
            ((System.ComponentModel.ISupportInitialize)(this.loadScroller)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
