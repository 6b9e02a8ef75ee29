/*
 * Lets the user add, rename and delete categories on a working copy of the SortedList
 * work_catagories.catagories. Only the OK button writes that copy, and the next free key, back to
 * work_catagories, while Cancel leaves both untouched. The entry at sorted index 0 is never shown,
 * so list box row i maps to sorted index i + 1 in the edit and delete handlers.
 */
namespace DuneToDo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;

	public class ChangeCatagoriesDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox catagories_list;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button add;
		private System.Windows.Forms.Button delete;
		private Button cancel;
		private Button ok;
		/// <summary>
		/// Working copy of the categories keyed by int, which replaces work_catagories.catagories
		/// on OK.
		/// </summary>
		private SortedList temp;
		/// <summary>
		/// Key given to the next added category, incremented on each add.
		/// </summary>
		private int temp_index;
		private Button edit;
		private System.ComponentModel.Container components = null;

		public ChangeCatagoriesDialog()
		{
			 InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.catagories_list = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.add = new System.Windows.Forms.Button();
			this.edit = new System.Windows.Forms.Button();
			this.delete = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// catagories_list
			this.catagories_list.Location = new System.Drawing.Point(8, 32);
			this.catagories_list.Name = "catagories_list";
			this.catagories_list.Size = new System.Drawing.Size(144, 368);
			this.catagories_list.TabIndex = 0;
			this.catagories_list.SelectedIndexChanged += new System.EventHandler(this.catagories_list_SelectedIndexChanged);
			// label1
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Catagories";
			// add
			this.add.Location = new System.Drawing.Point(168, 40);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(104, 32);
			this.add.TabIndex = 2;
			this.add.Text = "Add";
			this.add.Click += new System.EventHandler(this.add_Click);
			// edit
			this.edit.Location = new System.Drawing.Point(168, 88);
			this.edit.Name = "edit";
			this.edit.Size = new System.Drawing.Size(104, 32);
			this.edit.TabIndex = 3;
			this.edit.Text = "Edit";
			this.edit.Click += new System.EventHandler(this.edit_Click);
			// delete
			this.delete.Location = new System.Drawing.Point(168, 136);
			this.delete.Name = "delete";
			this.delete.Size = new System.Drawing.Size(104, 32);
			this.delete.TabIndex = 4;
			this.delete.Text = "Delete";
			this.delete.Click += new System.EventHandler(this.delete_Click);
			// cancel
			this.cancel.Location = new System.Drawing.Point(168, 368);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(96, 32);
			this.cancel.TabIndex = 5;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// ok
			this.ok.Location = new System.Drawing.Point(168, 320);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(96, 32);
			this.ok.TabIndex = 6;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// ChangeCatagoriesDialog
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 429);
			this.ControlBox = false;
			this.Controls.Add(this.ok);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.delete);
			this.Controls.Add(this.edit);
			this.Controls.Add(this.add);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.catagories_list);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeCatagoriesDialog";
			this.Text = "Catagories";
			this.Load += new System.EventHandler(this.ChangeCatagoriesDialog_Load);
			this.ResumeLayout(false);
		}

		private void ChangeCatagoriesDialog_Load(object sender, System.EventArgs e)
		{
			 temp = new SortedList( work_catagories.catagories );
			 temp_index = work_catagories.index;
			 update_list();
		}

		private void update_list()
		{
			 catagories_list.Items.Clear();
			 // Starts at 1 so the first entry of the sorted list stays out of the box.
			 for( int a = 1; a < temp.Count; a++ )
			 {
				 catagories_list.Items.Add( temp.GetByIndex(a) );
			 }
			 // Clearing the items drops the selection, so edit and delete wait for a row to be
			 // selected again.
			 delete.Enabled = false;
			 edit.Enabled = false;
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			 work_catagories.catagories = temp;
			 work_catagories.index = temp_index;
			 DialogResult = DialogResult.OK;
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			 DialogResult = DialogResult.Cancel;
		}

		private void add_Click(object sender, System.EventArgs e)
		{
			 GetString gs = new GetString( "Add Catagory", "Enter Catagory to Add", "" );
			 gs.ShowDialog();
			 if( gs.DialogResult == DialogResult.OK )
			 {
				 temp.Add( temp_index, gs.text_box );
			     temp_index++;
				 update_list();
			 }
			 gs.Dispose();
		}

		private void edit_Click(object sender, System.EventArgs e)
		{
			 GetString gs = new GetString( "Edit Catagory", "Change catagory to reset the title", temp.GetByIndex(catagories_list.SelectedIndex + 1).ToString() );
			 gs.ShowDialog();
			 if( gs.DialogResult == DialogResult.OK )
			 {
				 // Renaming keeps the category's key: the entry is removed and added back under
				 // the same int key with the new text.
				 int temp_int = (int)temp.GetKey( catagories_list.SelectedIndex + 1 );
				 temp.Remove( temp_int );
				 temp.Add( temp_int, gs.text_box );
				 update_list();
			 }
			 gs.Dispose();
		}

		private void delete_Click(object sender, System.EventArgs e)
		{
			if( System.Windows.Forms.MessageBox.Show( "Are you sure you want to delete this catagory", "Delete Catagory", MessageBoxButtons.YesNo ) == DialogResult.Yes )
			{
				// Removes by position, and the freed key is not handed out again because
				// temp_index only grows here.
				temp.RemoveAt( catagories_list.SelectedIndex + 1 );
				update_list();
			}
		}

		private void catagories_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			 edit.Enabled = true;
			 delete.Enabled = true;
		}


	}
}
