/*
 * Lays out the per-hole entry controls on a black, auto-scrolling panel and exposes them through
 * public fields, so the owning form reads and writes them directly. The constructor builds
 * everything in InitializeComponent, and moving the mouse over the panel itself changes its scroll
 * position.
 */
using System.Windows.Forms;
using System.Drawing;
using BitmapButton;
using ScoreControl;

//-------------------------------------------------------------------------------
// The Score panel is the area on the right that takes hole data
//-------------------------------------------------------------------------------
namespace ZalleTia
{
    /// <summary>
    /// Holds the per-hole inputs. The controls are public so the owning form can read and set them
    /// directly.
    /// </summary>
    public class PanelScore : System.Windows.Forms.UserControl
    {
        //---------------------------------------------------------------------------
         public System.Windows.Forms.Label scorePanelParLabel;
        //---------------------------------------------------------------------------

        //---------------------------------------------------------------------------
        private System.ComponentModel.IContainer components; // Required designer variable.
        //---------------------------------------------------------------------------

        //---------------------------------------------------------------------------
        public BitmapButton.BitmapButton uploadButton;
        /// <summary>
        /// Designer limits the hole to 1 to 18 and starts it at 18. Any other course length needs
        /// Maximum changed.
        /// </summary>
        public ScoreControl.ScoreControl holeScoreControl;
        public ScoreControl.ScoreControl penaltiesScoreControl;
        /// <summary>
        /// Putts and score allow 0 to 100. Penalties allow 0 to 10.
        /// </summary>
        public ScoreControl.ScoreControl puttsScoreControl;
        public System.Windows.Forms.CheckBox sandCheckBox;
        public System.Windows.Forms.CheckBox chipCheckBox;
        public System.Windows.Forms.CheckBox girCheckBox;
        /// <summary>
        /// TabIndex 0 makes score the first stop in tab order. It is followed by fairway, green in
        /// regulation, chip, sand, putts, penalties and upload, with hole last at 8.
        /// </summary>
        public ScoreControl.ScoreControl scoreScoreControl;
        /// <summary>
        /// Each check box is two-state by default, so its Checked value gives one yes-or-no fact
        /// for the hole.
        /// </summary>
        public System.Windows.Forms.CheckBox fairwayCheckBox;

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            // base.Dispose runs in both cases. When disposing is true, it also disposes the child
            // controls added to Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while every control is created and placed, then resumed without
        /// forcing a layout pass. "Par 5" is only the starting label text.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelScore));
            this.scorePanelParLabel = new System.Windows.Forms.Label();
            this.holeScoreControl = new ScoreControl.ScoreControl();
            this.penaltiesScoreControl = new ScoreControl.ScoreControl();
            this.puttsScoreControl = new ScoreControl.ScoreControl();
            this.sandCheckBox = new System.Windows.Forms.CheckBox();
            this.chipCheckBox = new System.Windows.Forms.CheckBox();
            this.girCheckBox = new System.Windows.Forms.CheckBox();
            this.scoreScoreControl = new ScoreControl.ScoreControl();
            this.fairwayCheckBox = new System.Windows.Forms.CheckBox();
            this.uploadButton = new BitmapButton.BitmapButton();
            this.SuspendLayout();
            // 
            // scorePanelParLabel
            // 
            this.scorePanelParLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.scorePanelParLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.scorePanelParLabel.ForeColor = System.Drawing.Color.White;
            this.scorePanelParLabel.Location = new System.Drawing.Point(171, 31);
            this.scorePanelParLabel.Name = "scorePanelParLabel";
            this.scorePanelParLabel.Size = new System.Drawing.Size(45, 20);
            this.scorePanelParLabel.Text = "Par 5";
            this.scorePanelParLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // holeScoreControl
            // 
            this.holeScoreControl.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.holeScoreControl.BackColor = System.Drawing.Color.Black;
            this.holeScoreControl.ForeColor = System.Drawing.Color.White;
            this.holeScoreControl.Label = "Hole";
            this.holeScoreControl.Location = new System.Drawing.Point(6, 20);
            this.holeScoreControl.Maximum = 18;
            this.holeScoreControl.Minimum = 1;
            this.holeScoreControl.Name = "holeScoreControl";
            this.holeScoreControl.Size = new System.Drawing.Size(147, 40);
            this.holeScoreControl.TabIndex = 8;
            this.holeScoreControl.Value = 18;
            // 
            // penaltiesScoreControl
            // 
            this.penaltiesScoreControl.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.penaltiesScoreControl.BackColor = System.Drawing.Color.Black;
            this.penaltiesScoreControl.ForeColor = System.Drawing.Color.White;
            this.penaltiesScoreControl.Label = "Penalties";
            this.penaltiesScoreControl.Location = new System.Drawing.Point(5, 318);
            this.penaltiesScoreControl.Maximum = 10;
            this.penaltiesScoreControl.Minimum = 0;
            this.penaltiesScoreControl.Name = "penaltiesScoreControl";
            this.penaltiesScoreControl.Size = new System.Drawing.Size(200, 40);
            this.penaltiesScoreControl.TabIndex = 6;
            this.penaltiesScoreControl.Value = 0;
            // 
            // puttsScoreControl
            // 
            this.puttsScoreControl.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.puttsScoreControl.BackColor = System.Drawing.Color.Black;
            this.puttsScoreControl.ForeColor = System.Drawing.Color.White;
            this.puttsScoreControl.Label = "Putts";
            this.puttsScoreControl.Location = new System.Drawing.Point(5, 265);
            this.puttsScoreControl.Maximum = 100;
            this.puttsScoreControl.Minimum = 0;
            this.puttsScoreControl.Name = "puttsScoreControl";
            this.puttsScoreControl.Size = new System.Drawing.Size(200, 40);
            this.puttsScoreControl.TabIndex = 5;
            this.puttsScoreControl.Value = 0;
            // 
            // sandCheckBox
            // 
            this.sandCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.sandCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.sandCheckBox.ForeColor = System.Drawing.Color.White;
            this.sandCheckBox.Location = new System.Drawing.Point(23, 218);
            this.sandCheckBox.Name = "sandCheckBox";
            this.sandCheckBox.Size = new System.Drawing.Size(70, 41);
            this.sandCheckBox.TabIndex = 4;
            this.sandCheckBox.Text = "Sand";
            // 
            // chipCheckBox
            // 
            this.chipCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.chipCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.chipCheckBox.ForeColor = System.Drawing.Color.White;
            this.chipCheckBox.Location = new System.Drawing.Point(23, 189);
            this.chipCheckBox.Name = "chipCheckBox";
            this.chipCheckBox.Size = new System.Drawing.Size(70, 36);
            this.chipCheckBox.TabIndex = 3;
            this.chipCheckBox.Text = "Chip";
            // 
            // girCheckBox
            // 
            this.girCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.girCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.girCheckBox.ForeColor = System.Drawing.Color.White;
            this.girCheckBox.Location = new System.Drawing.Point(23, 156);
            this.girCheckBox.Name = "girCheckBox";
            this.girCheckBox.Size = new System.Drawing.Size(165, 37);
            this.girCheckBox.TabIndex = 2;
            this.girCheckBox.Text = "Green in Regulation";
            // 
            // scoreScoreControl
            // 
            this.scoreScoreControl.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.scoreScoreControl.BackColor = System.Drawing.Color.Black;
            this.scoreScoreControl.ForeColor = System.Drawing.Color.White;
            this.scoreScoreControl.Label = "Score";
            this.scoreScoreControl.Location = new System.Drawing.Point(5, 77);
            this.scoreScoreControl.Maximum = 100;
            this.scoreScoreControl.Minimum = 0;
            this.scoreScoreControl.Name = "scoreScoreControl";
            this.scoreScoreControl.Size = new System.Drawing.Size(200, 40);
            this.scoreScoreControl.TabIndex = 0;
            this.scoreScoreControl.Value = 0;
            // 
            // fairwayCheckBox
            // 
            this.fairwayCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.fairwayCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.fairwayCheckBox.ForeColor = System.Drawing.Color.White;
            this.fairwayCheckBox.Location = new System.Drawing.Point(23, 121);
            this.fairwayCheckBox.Name = "fairwayCheckBox";
            this.fairwayCheckBox.Size = new System.Drawing.Size(118, 36);
            this.fairwayCheckBox.TabIndex = 1;
            this.fairwayCheckBox.Text = "Fairway Hit";
            // 
            // uploadButton
            // 
            this.uploadButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.uploadButton.BackColor = System.Drawing.Color.Gray;
            this.uploadButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uploadButton.BackgroundImage")));
            this.uploadButton.Label = "Upload";
            this.uploadButton.Location = new System.Drawing.Point(69, 363);
            this.uploadButton.Name = "uploadButton";
            this.uploadButton.Size = new System.Drawing.Size(72, 35);
            this.uploadButton.TabIndex = 7;
            // 
            // PanelScore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.uploadButton);
            this.Controls.Add(this.scorePanelParLabel);
            this.Controls.Add(this.holeScoreControl);
            this.Controls.Add(this.penaltiesScoreControl);
            this.Controls.Add(this.puttsScoreControl);
            this.Controls.Add(this.sandCheckBox);
            this.Controls.Add(this.chipCheckBox);
            this.Controls.Add(this.girCheckBox);
            this.Controls.Add(this.scoreScoreControl);
            this.Controls.Add(this.fairwayCheckBox);
            this.Name = "PanelScore";
            this.Size = new System.Drawing.Size(220, 424);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanelScore_MouseMove);
            this.ResumeLayout(false);

        }

        public PanelScore()
        {
            // The public control fields stay null until this call returns.
            InitializeComponent();
        }

        //--------------------------------------------------------------------------
        // Dragging over the score panel scrolls it
        //--------------------------------------------------------------------------
        private void PanelScore_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This maps the pointer Y to a scroll offset. Dragging toward the top scrolls further
            // down, and an offset past the content is clamped by AutoScroll.
            this.AutoScrollPosition = new Point(0, this.Height - e.Y);
        }
    }
}
