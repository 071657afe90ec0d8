using System.Drawing;
using System.Windows.Forms;

namespace ZalleTia
{
	/// <summary>
	/// Message panel: PanelManager.Alert puts the caption in the title and the message here.
	/// </summary>
	public class PanelAlert : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;

        #region -- Generated Code ----

        public System.Windows.Forms.Label alertLabel;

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
            this.alertLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // alertLabel
            // 
            this.alertLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alertLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.alertLabel.ForeColor = System.Drawing.Color.White;
            this.alertLabel.Location = new System.Drawing.Point(0, 0);
            this.alertLabel.Name = "alertLabel";
            this.alertLabel.Size = new System.Drawing.Size(240, 240);
            this.alertLabel.Text = "";
            this.alertLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.alertLabel);
            this.Name = "PanelAlert";
            this.Size = new System.Drawing.Size(240, 240);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        public PanelAlert()
		{
			InitializeComponent();
		}
	}
}
