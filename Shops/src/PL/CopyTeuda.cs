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
            // The added row takes the place of the buttons, beside the base form's scaled controls.
            lblToCustomer.Location = new System.Drawing.Point(lblDesc.Left, btnShow.Top);
            lblToCustomer.Size = lblDesc.Size;
            lblToCustomer.Text = "ללקוח:";
            txtToCustomer.Location = new System.Drawing.Point(txtDesc.Left, btnShow.Top);
            txtToCustomer.Size = txtDesc.Size;
            Controls.Add(lblToCustomer);
            Controls.Add(txtToCustomer);
            ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height + 30);
            foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { btnShow, btnOk, btnCancel })
                c.Top += 30;
            Name = "CopyTeuda";
            Text = "העתקת תעודה";
        }
    }
}
