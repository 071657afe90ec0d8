/*
 * Lays out the GPS settings view on a black panel. A checkbox sits above two drop-down lists, one
 * for the port and one for the baud rate, with a status label below them. Because both lists are
 * DropDownList style, only the values they offer can be picked. The port list is filled once,
 * while the panel is built, from the serial port names present at that moment.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleTia
{
	/// <summary>
	/// GPS panel: whether Windows manages the receiver, else the serial port and baud rate, and the
	/// receiver's status. The fields are public so the owning form reads and wires them.
	/// </summary>
	public class PanelGps : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;

        #region -- Generated Code ----

        public System.Windows.Forms.CheckBox setByWindowsCheckBox;
        public System.Windows.Forms.ComboBox comPortComboBox;
        public System.Windows.Forms.ComboBox baudRateComboBox;
        public System.Windows.Forms.Label gpsLabel;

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
            this.setByWindowsCheckBox = new System.Windows.Forms.CheckBox();
            this.comPortComboBox = new System.Windows.Forms.ComboBox();
            this.baudRateComboBox = new System.Windows.Forms.ComboBox();
            this.gpsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // setByWindowsCheckBox
            // 
            this.setByWindowsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.setByWindowsCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.setByWindowsCheckBox.ForeColor = System.Drawing.Color.White;
            this.setByWindowsCheckBox.Location = new System.Drawing.Point(20, 10);
            this.setByWindowsCheckBox.Name = "setByWindowsCheckBox";
            this.setByWindowsCheckBox.Size = new System.Drawing.Size(200, 22);
            this.setByWindowsCheckBox.TabIndex = 0;
            this.setByWindowsCheckBox.Text = "Set by Windows";
            // 
            // comPortComboBox
            // 
            this.comPortComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.comPortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comPortComboBox.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            this.comPortComboBox.Location = new System.Drawing.Point(20, 40);
            this.comPortComboBox.Name = "comPortComboBox";
            this.comPortComboBox.Size = new System.Drawing.Size(200, 22);
            this.comPortComboBox.TabIndex = 1;
            // 
            // baudRateComboBox
            // 
            this.baudRateComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.baudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRateComboBox.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.baudRateComboBox.Location = new System.Drawing.Point(20, 70);
            this.baudRateComboBox.Name = "baudRateComboBox";
            this.baudRateComboBox.Size = new System.Drawing.Size(200, 22);
            this.baudRateComboBox.TabIndex = 2;
            // 
            // gpsLabel
            // 
            this.gpsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpsLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.gpsLabel.ForeColor = System.Drawing.Color.White;
            this.gpsLabel.Location = new System.Drawing.Point(8, 104);
            this.gpsLabel.Name = "gpsLabel";
            this.gpsLabel.Size = new System.Drawing.Size(224, 100);
            this.gpsLabel.Text = "";
            this.gpsLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PanelGps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.setByWindowsCheckBox);
            this.Controls.Add(this.comPortComboBox);
            this.Controls.Add(this.baudRateComboBox);
            this.Controls.Add(this.gpsLabel);
            this.Name = "PanelGps";
            this.Size = new System.Drawing.Size(240, 240);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        public PanelGps()
		{
			// Neither list has an item selected after construction, so SelectedItem starts out
			// null in both.
			InitializeComponent();
		}
	}
}
