using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BitmapButton
{
	public class BitmapButton : System.Windows.Forms.UserControl
	{
		public BitmapButton()
		{
			InitializeComponent();
			this.stringFormat = new StringFormat( StringFormatFlags.NoClip );
			this.stringFormat.Alignment = StringAlignment.Center;
			this.stringFormat.LineAlignment = StringAlignment.Center;
		}

		public Image BackgroundImage
		{
			set
			{
				this.backgroundImage = value;
			}
			get
			{
				return this.backgroundImage;
			}
		}
		public string Label
		{
			set
			{
				this.label = value;
			}
			get
			{
				return this.label;
			}
		}
		
		// This fixes background repainting flicker.  But you must use double buffering
		// or you get other flicker.
		protected override void OnPaintBackground( PaintEventArgs e )
		{
			// Don't do ANYTHING
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			if ( this.backgroundImage != null )
			{
				Rectangle sourceRect = new Rectangle( 0, 0, this.backgroundImage.Width, this.backgroundImage.Height );
				// Stretches the whole image over the control, ignoring aspect ratio; for example,
				// a 24x24 image on a 48x48 button is doubled.
				Rectangle destRect = new Rectangle( 0, 0, this.Width, this.Height );
				e.Graphics.DrawImage( this.backgroundImage, destRect, sourceRect, GraphicsUnit.Pixel );
			}
			else
				e.Graphics.Clear( this.BackColor );
			if ( this.label != null )
				e.Graphics.DrawString( this.label, this.Font, this.whiteBrush, this.Width/2, this.Height/2, this.stringFormat);
			if ( this.Focused )
				e.Graphics.DrawRectangle( Pens.White, 0, 0, this.Width-1, this.Height-1 );
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.SuspendLayout();
			// 
			// BitmapButton
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.Gray;
			this.Name = "BitmapButton";
			this.Size = new System.Drawing.Size(48, 48);
			this.GotFocus += new System.EventHandler(this.BitmapButton_GotFocus);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BitmapButton_MouseDown);
			this.LostFocus += new System.EventHandler(this.BitmapButton_LostFocus);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.BitmapButton_KeyDown );

			this.ResumeLayout( false );
		}
		#endregion

		private void BitmapButton_KeyDown( object sender, KeyEventArgs e )
		{
			switch ( e.KeyCode )
			{
				// Go to previous control
				case Keys.Left:
				case Keys.Up:
					this.ChangeControlFocus( -1 );
					break;
				// Go to next control
				case Keys.Right:
				case Keys.Down:
					this.ChangeControlFocus( 1 );
					break;
				// Select control
				case Keys.Return:
					this.Refresh();
					// Enter raises MouseDown with the left button at 0,0, so mouse-down handlers
					// run just as for a click.
					this.OnMouseDown( new MouseEventArgs( MouseButtons.Left, 1, 0, 0, 0 ) );
					break;
			}
		}

		// Change control focus to a previous or subsequent control in the
		// tabbing order
		private void ChangeControlFocus( int offset )
		{
			if ( offset == 0 )
				return;
			int newIndex = this.TabIndex;
			// Steps through tab indices until one belongs to a control with TabStop set, skipping
			// unused indices and non-tab-stop controls; after one round of the Count+1 indices
			// without a match the focus stays.
			for ( int step = 0; step <= this.Parent.Controls.Count; step++ )
			{
				newIndex += offset;
				// Wrapping below zero sets Count rather than Count-1; the next pass with offset -1
				// then tries Count-1.
				if ( newIndex < 0 )
					newIndex = this.Parent.Controls.Count;
				else if ( newIndex >= this.Parent.Controls.Count )
					newIndex = 0;
				// Go through control list to find the one that matches this index
				for ( int i = 0; i < this.Parent.Controls.Count; i++ )
				{
					Control control = this.Parent.Controls[ i ];
					if ( control.TabStop && control.TabIndex == newIndex )
					{
						control.Focus();
						return;
					}
				}
			}
		}

		private void BitmapButton_GotFocus( object sender, System.EventArgs e )
		{
			// Repaints so the focus frame appears or disappears.
			this.Refresh();
		}

		private void BitmapButton_LostFocus( object sender, System.EventArgs e )
		{
			this.Refresh();
		}

		private void BitmapButton_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			this.Focus();
			this.Refresh();
		}

		private SolidBrush whiteBrush = new System.Drawing.SolidBrush( Color.White );
		private StringFormat stringFormat;
		private string label = "No Label";
		private Image backgroundImage;
		private System.ComponentModel.IContainer components;
	}
}
