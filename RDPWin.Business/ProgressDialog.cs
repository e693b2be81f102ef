using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace RDPWin.Business
{
    [ExcludeFromCodeCoverage]
    partial class ProgressDialog : Form
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }

        public int ProgressPercent
        {
            get { return DownloadProgressBar.Value; }
            // The value passes straight to the ProgressBar; a value outside 0..100 (the designer
            // keeps the defaults) throws ArgumentOutOfRangeException.
            set { DownloadProgressBar.Value = value; }
        }

        public void SetDownloadLabel(string text)
        {
            // The window caption serves as the label, since the dialog has no label control.
            Text = text;
        }

        private void ProgressDialog_Load(object sender, System.EventArgs e)
        {
            Icon = IconResources.ssicon;
        }
    }
}
