/*
 * Lets the user tick several address book lines in a modal dialog: the caller sets Addresses
 * before showing it and reads SelectedItems after OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SMTPMailSender
{
	/// <summary>
	/// Dialog to choose several address book entries at once
	/// </summary>
	public class AddMultipleAddresses : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckedListBox clbAddresses;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		
		public AddMultipleAddresses()
		{
			this.InitializeComponent();
		}
		
		/// <summary>
		/// The address book lines to choose from
		/// </summary>
		public List<string> Addresses
		{
			set
			{
				// Clearing first also drops the ticks left from an earlier set.
				clbAddresses.Items.Clear();
				clbAddresses.Items.AddRange(value.ToArray());
			}
		}
		
		/// <summary>
		/// The lines that are checked, in list order
		/// </summary>
		public List<string> SelectedItems
		{
			get
			{
				// Reads CheckedItems on each call, so it reflects ticks made after the list was
				// set; CheckOnClick lets a single click tick a line.
				List<string> list = new List<string>();
				foreach(object o in clbAddresses.CheckedItems) list.Add(o.ToString());
				return list;
			}
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.clbAddresses = new System.Windows.Forms.CheckedListBox();
			this.bOK = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// clbAddresses
			// 
			this.clbAddresses.CheckOnClick = true;
			this.clbAddresses.Location = new System.Drawing.Point(8, 8);
			this.clbAddresses.Name = "clbAddresses";
			this.clbAddresses.Size = new System.Drawing.Size(320, 184);
			this.clbAddresses.TabIndex = 0;
			// 
			// bOK
			// 
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(172, 200);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 1;
			this.bOK.Text = "OK";
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(253, 200);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "Cancel";
			// 
			// AddMultipleAddresses
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(336, 232);
			this.Controls.Add(this.clbAddresses);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddMultipleAddresses";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Multiple Addresses";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
