using System.Windows.Forms;

namespace RDPWin.Business
{
    internal interface IMessageBox
    {
        /// <summary>
        /// Takes the same parameters as MessageBox.Show with text, caption, buttons and icon.
        /// </summary>
        DialogResult Show(string messageText, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
