/*
 * Window that lists the entries of a FutureTaskList, showing each entry's task_to_add description,
 * and lets the user add, edit or delete them. Every change goes through a modal FutureTaskDialog
 * or a Yes/No box. After each change, update rebuilds the ListBox from scratch, so a row's
 * position always equals its index in the shared list. Closing only hides the window, and every
 * activation refreshes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace DuneToDo
{
	/// <summary>
	/// Summary description for ViewFutureTasks.
	/// </summary>
	public class ViewFutureTasks : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button edit;
        private System.Windows.Forms.Button delete;
        /// <summary>
        /// Passed in by the constructor; this form changes the caller's list in place and never
        /// replaces it.
        /// </summary>
        private FutureTaskList future_task_list_handle;
        private System.Windows.Forms.ListBox list;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Button add;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ViewFutureTasks( FutureTaskList set_future_task_list )
        {
            future_task_list_handle = set_future_task_list;

            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			ResourceManager resources = new ResourceManager(typeof(ViewFutureTasks));
            this.list = new System.Windows.Forms.ListBox();
            this.label = new System.Windows.Forms.Label();
            this.edit = new System.Windows.Forms.Button();
            this.delete = new System.Windows.Forms.Button();
            this.add = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // list
            // 
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(144, 511);
            this.list.TabIndex = 0;
            this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(152, 8);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(152, 408);
            this.label.TabIndex = 1;
            this.label.Text = "label1";
            // 
            // edit
            // 
            this.edit.Enabled = false;
            this.edit.Location = new System.Drawing.Point(152, 456);
            this.edit.Name = "edit";
            this.edit.Size = new System.Drawing.Size(152, 23);
            this.edit.TabIndex = 2;
            this.edit.Text = "Edit...";
            this.edit.Click += new System.EventHandler(this.edit_Click);
            // 
            // delete
            // 
            this.delete.Enabled = false;
            this.delete.Location = new System.Drawing.Point(152, 488);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(152, 23);
            this.delete.TabIndex = 3;
            this.delete.Text = "Delete";
            this.delete.Click += new System.EventHandler(this.delete_Click);
            // 
            // add
            // 
            this.add.Location = new System.Drawing.Point(152, 424);
            this.add.Name = "add";
            this.add.Size = new System.Drawing.Size(152, 23);
            this.add.TabIndex = 4;
            this.add.Text = "Add...";
            this.add.Click += new System.EventHandler(this.add_Click);
            // 
            // ViewFutureTasks
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(312, 517);
            this.Controls.Add(this.add);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.edit);
            this.Controls.Add(this.label);
            this.Controls.Add(this.list);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewFutureTasks";
            this.Text = "ViewFutureTasks";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ViewFutureTasks_Closing);
            this.Load += new System.EventHandler(this.ViewFutureTasks_Load);
            this.Activated += new System.EventHandler(this.ViewFutureTasks_Activated);
            this.ResumeLayout(false);

        }
        #endregion

        private void ViewFutureTasks_Load(object sender, System.EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Adds one row per entry in list order, which lets SelectedIndex be used directly with
        /// at(). Edit and delete are disabled again because clearing the items also clears the
        /// selection.
        /// </summary>
        private void update()
        {
            list.Items.Clear();
            label.Text = "";

            for( int i=0; i<future_task_list_handle.count(); ++i )
            {
                list.Items.Add( future_task_list_handle.at(i).task_to_add.description );
            }

            edit.Enabled = false;
            delete.Enabled = false;
        }

        /// <summary>
        /// The index check skips the lookup when the selection is cleared, since SelectedIndex is
        /// then -1.
        /// </summary>
        private void list_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            edit.Enabled = true;
            delete.Enabled = true;

            label.Text = "";
            if( list.SelectedIndex > -1 )
            {
                label.Text = future_task_list_handle.at( list.SelectedIndex ).ToString();
            }
        }

        /// <summary>
        /// Cancelling the close and hiding instead keeps this form instance alive, so it can be
        /// shown again.
        /// </summary>
        private void ViewFutureTasks_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        private void ViewFutureTasks_Activated(object sender, System.EventArgs e)
        {
            update();
        }

        private void edit_Click(object sender, System.EventArgs e)
        {
            // The dialog receives the existing entry, so its edits land on the object already in
            // the list; update then redraws the rows whatever the dialog result.
            FutureTaskDialog future_task_dialog = new FutureTaskDialog( future_task_list_handle.at( list.SelectedIndex ) );
            future_task_dialog.ShowDialog();
            future_task_dialog.Dispose();
            update();
        }

        private void delete_Click(object sender, System.EventArgs e)
        {
            // Saved before the prompt, so the entry removed is the one named in it.
            int remove_index = list.SelectedIndex;

            if( MessageBox.Show( "Do you want to delete " + future_task_list_handle.at( list.SelectedIndex ).task_to_add.description + "?", "Confirm Delete", MessageBoxButtons.YesNo ) == DialogResult.Yes )
            {
                future_task_list_handle.removeAt( remove_index );
            }
            update();
        }

        private void add_Click(object sender, System.EventArgs e)
        {
            // The new entry is handed to the dialog to fill in and joins the list only if the
            // dialog returns OK; otherwise it is dropped.
            FutureTask future_task = new FutureTask();

            FutureTaskDialog future_task_dialog = new FutureTaskDialog( future_task );
            if( future_task_dialog.ShowDialog() == DialogResult.OK )
            {
                future_task_list_handle.add( future_task );
            }
            future_task_dialog.Dispose();
            update();
        }
    }
}
