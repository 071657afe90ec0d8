using System.Windows.Forms;

namespace ZalleTia
{
    public partial class PanelMeasure : UserControl
    {
        public PanelMeasure()
        {
            // Builds the measure button and the labels for last shot distance and units.
            InitializeComponent();
        }
    }
}
