namespace Shops.PL
{
    /// <summary>
    /// Picks a past document, as CancelTeuda does, and the customer to copy it to.
    /// </summary>
    public class CopyTeuda : CancelTeuda
    {
        internal System.Windows.Forms.Label lblToCustomer;
        internal System.Windows.Forms.TextBox txtToCustomer;

        public CopyTeuda()
        {
            lblToCustomer = new System.Windows.Forms.Label();
            txtToCustomer = new System.Windows.Forms.TextBox();
            lblToCustomer.Location = new System.Drawing.Point(268, 278);
            lblToCustomer.Size = new System.Drawing.Size(120, 24);
            lblToCustomer.Text = "ללקוח:";
            txtToCustomer.Location = new System.Drawing.Point(12, 278);
            txtToCustomer.Size = new System.Drawing.Size(250, 24);
            Controls.Add(lblToCustomer);
            Controls.Add(txtToCustomer);
            ClientSize = new System.Drawing.Size(400, ClientSize.Height + 30);
            foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { btnShow, btnOk, btnCancel })
                c.Top += 30;
            Name = "CopyTeuda";
            Text = "העתקת תעודה";
        }
    }
}
