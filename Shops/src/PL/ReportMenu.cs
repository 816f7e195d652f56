/*
 * Small dialog for printing the X or Z report. Both buttons call Screen.PrintReportZ, passing
 * false for X and true for Z, and the Z path can ask for confirmation first. While one of the
 * three buttons has focus, the keys X, Z and Escape act as shortcuts. The focused button gets a
 * red flat border and the others return to the standard style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Shops.PL
{
    public partial class ReportMenu : Form
    {
        public ReportMenu()
        {
            InitializeComponent();
        }

        private void btnReportX_Click(object sender, EventArgs e)
        {
            Shops.BLL.AccessBLL.Default.Screen.PrintReportZ(false);
        }

        private void btnReportZ_Click(object sender, EventArgs e)
        {
            // With QuestionBeforeZReport set, answering No skips printing; otherwise the Z report
            // prints without asking.
            if (Shops.BLL.AccessBLL.Default.QuestionBeforeZReport)
            {
                DialogResult diag = MessageBox.Show("האם להדפיס דוח Z?", "שאלה", MessageBoxButtons.YesNo);

                if (diag == DialogResult.No)
                    return;
            }

            Shops.BLL.AccessBLL.Default.Screen.PrintReportZ(true);
        }

        private void btnBack_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void btnBack_GotFocus(object sender, System.EventArgs e)
        {
            btnBack.FlatAppearance.BorderColor = Color.Red;
            btnBack.FlatStyle = FlatStyle.Flat;
            SetAllButt(btnBack);
        }

        private void btnReportX_GotFocus(object sender, System.EventArgs e)
        {
            btnReportX.FlatAppearance.BorderColor = Color.Red;
            btnReportX.FlatStyle = FlatStyle.Flat;
            SetAllButt(btnReportX);
        }

        private void btnReportZ_GotFocus(object sender, System.EventArgs e)
        {
            btnReportZ.FlatAppearance.BorderColor = Color.Red;
            btnReportZ.FlatStyle = FlatStyle.Flat;
            SetAllButt(btnReportZ);
        }

        /// <summary>
        /// Compares by control name, so every button except the focused one returns to the standard
        /// style. The focused button keeps the flat red border set by its handler.
        /// </summary>
        private void SetAllButt(Button btnFocus)
        {

            if (btnFocus.Name.CompareTo("btnBack") != 0)
                btnBack.FlatStyle = FlatStyle.Standard;

            if (btnFocus.Name.CompareTo("btnReportX") != 0)
                btnReportX.FlatStyle = FlatStyle.Standard;

            if (btnFocus.Name.CompareTo("btnReportZ") != 0)
                btnReportZ.FlatStyle = FlatStyle.Standard;
        }

        /// <summary>
        /// Shared by all three buttons' KeyDown handlers, so shortcuts work only while a button has
        /// focus. Escape clicks Back, whose dialog result closes the form with OK. Other keys are
        /// ignored.
        /// </summary>
        private void TipulKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.X) btnReportX.PerformClick();
            else if (e.KeyCode == System.Windows.Forms.Keys.Z) btnReportZ.PerformClick();
            else if (e.KeyCode == System.Windows.Forms.Keys.Escape) btnBack.PerformClick();
        }

        private void btnReportX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }

        private void btnReportZ_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TipulKeyDown(sender, e);
        }
    }
}
