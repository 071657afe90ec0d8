/*
 * Lays out a fixed black panel with a location text box, a "Use Current Location" check box and a
 * "Get Course List" bitmap button. The controls are public fields, so the hosting code reads their
 * values and attaches handlers, since none are wired here.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalleTia
{
	public class PanelEnterLocation : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;

        #region -- Generated Code ----

        public System.Windows.Forms.CheckBox useLocationCheckBox;
        public System.Windows.Forms.TextBox locationTextBox;
        public BitmapButton.BitmapButton getCourseListBitmapButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelEnterLocation));
            this.useLocationCheckBox = new System.Windows.Forms.CheckBox();
            this.locationTextBox = new System.Windows.Forms.TextBox();
            this.getCourseListBitmapButton = new BitmapButton.BitmapButton();
            this.SuspendLayout();
            // 
            // useLocationCheckBox
            // 
            this.useLocationCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.useLocationCheckBox.ForeColor = System.Drawing.Color.White;
            this.useLocationCheckBox.Location = new System.Drawing.Point(32, 58);
            this.useLocationCheckBox.Name = "useLocationCheckBox";
            this.useLocationCheckBox.Size = new System.Drawing.Size(157, 20);
            this.useLocationCheckBox.TabIndex = 1;
            this.useLocationCheckBox.Text = "Use Current Location";
            // 
            // locationTextBox
            // 
            this.locationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.locationTextBox.BackColor = System.Drawing.Color.White;
            this.locationTextBox.ForeColor = System.Drawing.Color.Black;
            this.locationTextBox.Location = new System.Drawing.Point(10, 31);
            this.locationTextBox.Name = "locationTextBox";
            this.locationTextBox.Size = new System.Drawing.Size(200, 21);
            this.locationTextBox.TabIndex = 0;
            // 
            // getCourseListBitmapButton
            // 
            this.getCourseListBitmapButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.getCourseListBitmapButton.BackColor = System.Drawing.Color.Gray;
            this.getCourseListBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("getCourseListBitmapButton.BackgroundImage")));
            this.getCourseListBitmapButton.Label = "Get Course List";
            this.getCourseListBitmapButton.Location = new System.Drawing.Point(63, 87);
            this.getCourseListBitmapButton.Name = "getCourseListBitmapButton";
            this.getCourseListBitmapButton.Size = new System.Drawing.Size(94, 33);
            this.getCourseListBitmapButton.TabIndex = 2;
            // 
            // PanelEnterLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.useLocationCheckBox);
            this.Controls.Add(this.locationTextBox);
            this.Controls.Add(this.getCourseListBitmapButton);
            this.Name = "PanelEnterLocation";
            this.Size = new System.Drawing.Size(220, 200);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        public PanelEnterLocation()
		{
			// InitializeComponent creates every control field, so the fields stay null until it
			// has run.
			InitializeComponent();
		}
	}
}
