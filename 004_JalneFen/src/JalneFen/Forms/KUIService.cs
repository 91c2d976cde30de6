/*
 * Shows the settings form as a modal dialog owned by the window given at construction.
 */
using System.Windows.Forms;
using JalmeZa.Core;



namespace JalneFen.Forms
{
    public class KUIService : IKUIService
    {
        private readonly IWin32Window _owner;
        public KUIService(IWin32Window owner) { _owner = owner; }

        public void ShowSettingsDialog()
        {
            // The using disposes the form once ShowDialog returns.
            using var frm = new FrmSettings();
            frm.ShowDialog(_owner);
        }
    }
}
