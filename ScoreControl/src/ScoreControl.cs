/*
 * Shows an integer score between a "+" button on the left and a "-" button on the right, with a
 * text line built from the label, the value and optional extra text. A mouse press on a button
 * steps the value by one within Minimum and Maximum, refreshes the text and raises
 * ValueChangedEvent. Arrow keys move focus between the two buttons, and a key pointing past the
 * outer button goes out through UpDownEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace ScoreControl {
	public class ScoreControl : System.Windows.Forms.UserControl {
		public string label = "";
		private System.ComponentModel.IContainer components;
		
		private System.Windows.Forms.Label infoLabel ;
		private BitmapButton.BitmapButton decreaseBitmapButton;
		private BitmapButton.BitmapButton increaseBitmapButton;
		private int minimum;
		private int maximum;
		private int value;
		public string extraInformation;
		
		public ScoreControl() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScoreControl));
            this.infoLabel = new System.Windows.Forms.Label();
            this.increaseBitmapButton = new BitmapButton.BitmapButton();
            this.decreaseBitmapButton = new BitmapButton.BitmapButton();
            this.SuspendLayout();
            // 
            // infoLabel
            // 
            this.infoLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infoLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.infoLabel.ForeColor = System.Drawing.Color.White;
            this.infoLabel.Location = new System.Drawing.Point(29, 11);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(142, 28);
            this.infoLabel.Text = "Label";
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // increaseBitmapButton
            // 
            this.increaseBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.increaseBitmapButton.BackColor = System.Drawing.Color.Black;
            this.increaseBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("increaseBitmapButton.BackgroundImage")));
            this.increaseBitmapButton.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.increaseBitmapButton.Label = "+";
            this.increaseBitmapButton.Location = new System.Drawing.Point(3, 3);
            this.increaseBitmapButton.Name = "increaseBitmapButton";
            this.increaseBitmapButton.Size = new System.Drawing.Size(40, 32);
            this.increaseBitmapButton.TabIndex = 2;
            this.increaseBitmapButton.Text = "bitmapButton2";
            this.increaseBitmapButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.increaseBitmapButton_MouseDown);
            this.increaseBitmapButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bitmapButton_KeyDown);
            // 
            // decreaseBitmapButton
            // 
            this.decreaseBitmapButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.decreaseBitmapButton.BackColor = System.Drawing.Color.Black;
            this.decreaseBitmapButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("decreaseBitmapButton.BackgroundImage")));
            this.decreaseBitmapButton.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.decreaseBitmapButton.ForeColor = System.Drawing.Color.White;
            this.decreaseBitmapButton.Label = "-";
            this.decreaseBitmapButton.Location = new System.Drawing.Point(157, 3);
            this.decreaseBitmapButton.Name = "decreaseBitmapButton";
            this.decreaseBitmapButton.Size = new System.Drawing.Size(40, 32);
            this.decreaseBitmapButton.TabIndex = 3;
            this.decreaseBitmapButton.Text = "bitmapButton1";
            this.decreaseBitmapButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.decreaseBitmapButton_MouseDown);
            this.decreaseBitmapButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bitmapButton_KeyDown);
            // 
            // ScoreControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.increaseBitmapButton);
            this.Controls.Add(this.decreaseBitmapButton);
            this.Controls.Add(this.infoLabel);
            this.Name = "ScoreControl";
            this.Size = new System.Drawing.Size(200, 40);
            this.Click += new System.EventHandler(this.ScoreControl_Click);
            this.ResumeLayout(false);

        }
		#endregion
		
		
		public int Minimum {
			get {
				return this.minimum;
			}
			set{
                this.minimum = value;
			}
		}
		public int Maximum {
			get {
				return this.maximum;
			}
			set{
                this.maximum = value;
			}
		}
		
		public string Label {
			get {
				return this.label;
			}
			set {
                this.label = value;
				this.UpdateLabelText();
			}
		}
		/// <summary>
		/// Builds e.g. "Score: 3" from Label "Score" and Value 3, then appends " bonus" when
		/// extraInformation is "bonus"; extraInformation is a plain field, so the text shows a
		/// change to it only after this method runs.
		/// </summary>
		public void UpdateLabelText() {
			this.infoLabel.Text = this.label + ": " + this.Value.ToString() ;
			if (this.extraInformation != null && this.extraInformation.Length >0)
				this.infoLabel.Text = this.infoLabel.Text + " " + this.extraInformation; 
		}
		
		public delegate void ValueChangedHandler(ScoreControl sender);
		private ValueChangedHandler valueChangedHandler;
		public event ValueChangedHandler ValueChangedEvent{
			add{ valueChangedHandler += value;}
			remove { valueChangedHandler -= value;}
		}

		public int Value {
			get {
				return this.value;
			}
			set {
                // Nothing is clamped here: any number is stored and reported, since Minimum and
                // Maximum are only checked by the button handlers.
                this.value = value;
				this.UpdateLabelText();
				if (this.valueChangedHandler != null)
					valueChangedHandler(this);
			}
		}
		
		public bool IsFocused(){
			return this.Focused;
		}

		public void ScoreControl_Click(object sender, EventArgs e) {
			this.Focus();
		}
		
		public delegate void UpDownHandler(ScoreControl sender,KeyEventArgs e);
		private UpDownHandler upDownHandler;
		public event UpDownHandler UpDownEvent{
			add{ upDownHandler += value;}
			remove { upDownHandler -= value;}
		}

		private void bitmapButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){
			// Left or Up on the "+" button has nowhere further to go inside the control, so it is
			// passed to UpDownEvent; from the "-" button it moves focus to "+". Setting Handled
			// stops further processing of the key.
			if (e.KeyCode==Keys.Left ||e.KeyCode==Keys.Up){
				if (sender==this.increaseBitmapButton){
					if (this.upDownHandler != null)
						this.upDownHandler(this,e);
				}
				else{
					this.increaseBitmapButton.Focus();
				}
				e.Handled=true;
			}
			if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down){
				if (sender==this.decreaseBitmapButton){
					if (this.upDownHandler != null)
						this.upDownHandler(this,e);
				}
				else{
					this.decreaseBitmapButton.Focus();
				}
				e.Handled=true;
			}
		}

		private void increaseBitmapButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Steps through the Value property so the text updates and the event fires; at Maximum
			// a press changes nothing but still focuses the button.
			if (this.value<this.maximum){
				this.Value +=1;
			}
			this.increaseBitmapButton.Focus();
		}
		
		private void decreaseBitmapButton_MouseDown(object sender,
			System.Windows.Forms.MouseEventArgs e) {
			if (this.value>this.minimum){
				this.Value-=1;
			}
			this.decreaseBitmapButton.Focus();
		}
		
		
	}
}
