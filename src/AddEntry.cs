/*
 * Edits a list of address book lines in a modal dialog. The caller fills AddressList, and the user
 * appends "Name <address>" lines built from the two text fields or deletes selected lines. The
 * caller then reads AddressList back. OK and Cancel only set DialogResult, so keeping or dropping
 * the edits is up to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SMTPMailSender
{
	/// <summary>
	/// Dialog to add and remove address book entries of the form "Name &lt;address&gt;"
	/// </summary>
	public class AddEntry : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lbAddresses;
		private System.Windows.Forms.Label lName;
		private System.Windows.Forms.TextBox tName;
		private System.Windows.Forms.Label lAddress;
		private System.Windows.Forms.TextBox tAddress;
		private System.Windows.Forms.Button bAdd;
		private System.Windows.Forms.Button bRemove;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		
		public AddEntry()
		{
			this.InitializeComponent();
		}
		
		/// <summary>
		/// The address book lines; the list given in is copied, so Cancel leaves it as it was
		/// </summary>
		public List<string> AddressList
		{
			get
			{
				// Builds a new list from the ListBox items on every read, so changes to the
				// returned list do not reach the dialog.
				List<string> list = new List<string>();
				foreach(object o in lbAddresses.Items) list.Add(o.ToString());
				return list;
			}
			set
			{
				// Clearing first makes a second set replace the lines instead of appending to
				// them.
				lbAddresses.Items.Clear();
				lbAddresses.Items.AddRange(value.ToArray());
			}
		}
		
		/// <summary>
		/// Adds "Name &lt;address&gt;" from the two fields when both are filled in
		/// </summary>
		private void bAdd_Click(object sender, System.EventArgs e)
		{
			string name = tName.Text.Trim();
			string address = tAddress.Text.Trim();
			if(name.Length == 0 || address.Length == 0) return;
			
			lbAddresses.Items.Add(name + " <" + address + ">");
			tName.Text = "";
			tAddress.Text = "";
		}
		
		/// <summary>
		/// Removes the selected entries
		/// </summary>
		private void bRemove_Click(object sender, System.EventArgs e)
		{
			// Each removal shrinks SelectedItems, so the loop keeps taking index 0 until the
			// selection is empty.
			while(lbAddresses.SelectedItems.Count > 0){
				lbAddresses.Items.Remove(lbAddresses.SelectedItems[0]);
			}
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbAddresses = new System.Windows.Forms.ListBox();
			this.lName = new System.Windows.Forms.Label();
			this.tName = new System.Windows.Forms.TextBox();
			this.lAddress = new System.Windows.Forms.Label();
			this.tAddress = new System.Windows.Forms.TextBox();
			this.bAdd = new System.Windows.Forms.Button();
			this.bRemove = new System.Windows.Forms.Button();
			this.bOK = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbAddresses
			// 
			this.lbAddresses.Location = new System.Drawing.Point(8, 8);
			this.lbAddresses.Name = "lbAddresses";
			this.lbAddresses.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbAddresses.Size = new System.Drawing.Size(320, 160);
			this.lbAddresses.TabIndex = 0;
			// 
			// lName
			// 
			this.lName.Location = new System.Drawing.Point(8, 178);
			this.lName.Name = "lName";
			this.lName.Size = new System.Drawing.Size(60, 20);
			this.lName.Text = "Name:";
			this.lName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tName
			// 
			this.tName.Location = new System.Drawing.Point(72, 178);
			this.tName.Name = "tName";
			this.tName.Size = new System.Drawing.Size(176, 20);
			this.tName.TabIndex = 1;
			// 
			// lAddress
			// 
			this.lAddress.Location = new System.Drawing.Point(8, 204);
			this.lAddress.Name = "lAddress";
			this.lAddress.Size = new System.Drawing.Size(60, 20);
			this.lAddress.Text = "Address:";
			this.lAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tAddress
			// 
			this.tAddress.Location = new System.Drawing.Point(72, 204);
			this.tAddress.Name = "tAddress";
			this.tAddress.Size = new System.Drawing.Size(176, 20);
			this.tAddress.TabIndex = 2;
			// 
			// bAdd
			// 
			this.bAdd.Location = new System.Drawing.Point(253, 177);
			this.bAdd.Name = "bAdd";
			this.bAdd.Size = new System.Drawing.Size(75, 23);
			this.bAdd.TabIndex = 3;
			this.bAdd.Text = "Add";
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			// 
			// bRemove
			// 
			this.bRemove.Location = new System.Drawing.Point(253, 203);
			this.bRemove.Name = "bRemove";
			this.bRemove.Size = new System.Drawing.Size(75, 23);
			this.bRemove.TabIndex = 4;
			this.bRemove.Text = "Remove";
			this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
			// 
			// bOK
			// 
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(172, 238);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 5;
			this.bOK.Text = "OK";
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(253, 238);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 6;
			this.bCancel.Text = "Cancel";
			// 
			// AddEntry
			// 
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(336, 270);
			this.Controls.Add(this.lbAddresses);
			this.Controls.Add(this.lName);
			this.Controls.Add(this.tName);
			this.Controls.Add(this.lAddress);
			this.Controls.Add(this.tAddress);
			this.Controls.Add(this.bAdd);
			this.Controls.Add(this.bRemove);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddEntry";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Address Book";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
