/*
 * Window that lists the tasks of a shared TaskList. For a task with sub-tasks, it shows the first
 * unfinished sub-task. It lets the user add, edit, complete or delete tasks and set a
 * percent-complete value with a 0 to 100 slider. Each action uses SelectedIndex as an index into
 * task_list, which works because update adds exactly one row per task in list order. Add, complete
 * and delete call update afterwards. The window hides instead of closing and refreshes on each
 * activation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace DuneToDo
{
	/// <summary>
	/// Summary description for ViewTasks.
	/// </summary>
	public class ViewTasks : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label label;
        /// <summary>
        /// Supplied by the constructor; edits made here change its Task objects directly.
        /// </summary>
        private TaskList task_list;
        private System.Windows.Forms.ListBox list;
        private System.Windows.Forms.Button edit;
        private System.Windows.Forms.Button complete;
        private System.Windows.Forms.Button delete;
        private System.Windows.Forms.Button add;
        private System.Windows.Forms.TrackBar bar_complete;
		private System.Windows.Forms.Label label_complete;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ViewTasks( TaskList set_task_list )
        {
            task_list = set_task_list;

            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			ResourceManager resources = new ResourceManager(typeof(ViewTasks));
            this.list = new System.Windows.Forms.ListBox();
            this.label = new System.Windows.Forms.Label();
            this.edit = new System.Windows.Forms.Button();
            this.complete = new System.Windows.Forms.Button();
            this.delete = new System.Windows.Forms.Button();
            this.add = new System.Windows.Forms.Button();
            this.bar_complete = new System.Windows.Forms.TrackBar();
            this.label_complete = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bar_complete)).BeginInit();
            this.SuspendLayout();
            // 
            // list
            // 
            this.list.HorizontalScrollbar = true;
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(160, 524);
            this.list.TabIndex = 0;
            this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(176, 56);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(176, 336);
            this.label.TabIndex = 1;
            // 
            // edit
            // 
            this.edit.Enabled = false;
            this.edit.Location = new System.Drawing.Point(176, 432);
            this.edit.Name = "edit";
            this.edit.Size = new System.Drawing.Size(176, 23);
            this.edit.TabIndex = 2;
            this.edit.Text = "Edit...";
            this.edit.Click += new System.EventHandler(this.edit_Click);
            // 
            // complete
            // 
            this.complete.Enabled = false;
            this.complete.Location = new System.Drawing.Point(176, 464);
            this.complete.Name = "complete";
            this.complete.Size = new System.Drawing.Size(176, 23);
            this.complete.TabIndex = 3;
            this.complete.Text = "Completed!";
            this.complete.Click += new System.EventHandler(this.complete_Click);
            // 
            // delete
            // 
            this.delete.Enabled = false;
            this.delete.Location = new System.Drawing.Point(176, 496);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(176, 23);
            this.delete.TabIndex = 4;
            this.delete.Text = "Delete";
            this.delete.Click += new System.EventHandler(this.delete_Click);
            // 
            // add
            // 
            this.add.Location = new System.Drawing.Point(176, 400);
            this.add.Name = "add";
            this.add.Size = new System.Drawing.Size(176, 23);
            this.add.TabIndex = 5;
            this.add.Text = "Add...";
            this.add.Click += new System.EventHandler(this.add_Click);
            // 
            // bar_complete
            // 
            this.bar_complete.Location = new System.Drawing.Point(216, 8);
            this.bar_complete.Maximum = 100;
            this.bar_complete.Name = "bar_complete";
            this.bar_complete.Size = new System.Drawing.Size(136, 42);
            this.bar_complete.TabIndex = 6;
            this.bar_complete.TickFrequency = 10;
            this.bar_complete.Scroll += new System.EventHandler(this.bar_complete_Scroll);
            // 
            // label_complete
            // 
            this.label_complete.Location = new System.Drawing.Point(168, 16);
            this.label_complete.Name = "label_complete";
            this.label_complete.Size = new System.Drawing.Size(56, 23);
            this.label_complete.TabIndex = 7;
            this.label_complete.Text = "Complete";
            // 
            // ViewTasks
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(360, 525);
            this.Controls.Add(this.label_complete);
            this.Controls.Add(this.bar_complete);
            this.Controls.Add(this.add);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.complete);
            this.Controls.Add(this.edit);
            this.Controls.Add(this.label);
            this.Controls.Add(this.list);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewTasks";
            this.Text = "ViewTasks";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ViewTasks_Closing);
            this.Load += new System.EventHandler(this.ViewTasks_Load);
            this.Activated += new System.EventHandler(this.ViewTasks_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.bar_complete)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void ViewTasks_Load(object sender, System.EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Besides rebuilding every row, this hides the slider and its label and disables the
        /// per-task buttons, because clearing the items also clears the selection.
        /// </summary>
        private void update()
        {
            list.Items.Clear();
            label.Text = "";

            for( int i=0; i<task_list.count(); ++i )
            {
                if( task_list.at(i).sub_list.Count == 0 )
                {
                    // no sub list, just add the task
                    list.Items.Add( task_list.at(i).description );
                }
                else
                {
                    // has a sub-list, so find the sub-task that is not done, and present it
                    // if all sub-tasks are done, just present the main task
                    for( int j=0; j<task_list.at(i).sub_list.Count; ++j )
                    {
                        // Example: sub-tasks A done, B and C open gives the row "Desc: B". With A,
                        // B and C all done, the loop reaches the last index and falls back to
                        // plain "Desc", so each task still yields exactly one row.
                        if( ((SubTask)task_list.at(i).sub_list[j]).completed == false )
                        {
                            list.Items.Add( task_list.at(i).description + ": " + ((SubTask)task_list.at(i).sub_list[j]).name );
                            break;
                        }
                        else if( j == task_list.at(i).sub_list.Count - 1 )
                        {
                            list.Items.Add( task_list.at(i).description );
                        }
                    }
                }
            }

            edit.Enabled = false;
            delete.Enabled = false;
            complete.Enabled = false;
            bar_complete.Visible = false;
            label_complete.Visible = false;
        }

        /// <summary>
        /// Hiding keeps the form instance reusable; the Activated handler refreshes it when it next
        /// becomes active.
        /// </summary>
        private void ViewTasks_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
			//Cancel the close command
			e.Cancel = true;
			//Hide the window
			Hide();
        }

        private void ViewTasks_Activated(object sender, System.EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Shows the task's ToString text, enables the action buttons and reveals the slider set to
        /// the task's stored percent_complete. The index checks skip lookups while the selection is
        /// -1.
        /// </summary>
        private void list_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            label.Text = "";
            if( list.SelectedIndex > -1 )
            {
                label.Text = task_list.at( list.SelectedIndex ).ToString();
            }

            edit.Enabled = true;
            delete.Enabled = true;
            complete.Enabled = true;
            bar_complete.Visible = true;
            if( list.SelectedIndex > -1 )
            {
                bar_complete.Value = task_list.at( list.SelectedIndex ).percent_complete;
            }
            label_complete.Visible = true;
        }

        /// <summary>
        /// Writes the slider position straight into the selected task as it moves, with no
        /// confirmation step.
        /// </summary>
        private void bar_complete_Scroll(object sender, System.EventArgs e)
        {
            task_list.at( list.SelectedIndex ).percent_complete = bar_complete.Value;
        }

        private void edit_Click(object sender, System.EventArgs e)
        {
            // The dialog edits the existing Task object, so nothing has to be added or replaced
            // afterwards.
            TaskDialog task_dialog = new TaskDialog( task_list.at( list.SelectedIndex ) );

            task_dialog.ShowDialog();
            task_dialog.Dispose();
        }

        /// <summary>
        /// With no sub-tasks, one Yes marks the task done. Otherwise only the first unfinished
        /// sub-task is offered, and the loop breaks after that prompt, so each click advances at
        /// most one step. Only when every sub-task is already complete does the last iteration ask
        /// about the whole task. Example: done, open, open prompts for the second sub-task only.
        /// </summary>
        private void complete_Click(object sender, System.EventArgs e)
        {
            int remove_index = list.SelectedIndex;

            if( task_list.at( list.SelectedIndex ).sub_list.Count == 0 )
            {
                if( MessageBox.Show( task_list.at(remove_index).description + " is completed?", "Task Done", MessageBoxButtons.YesNo ) == DialogResult.Yes )
                {
                    task_list.at(remove_index).done = true;
                }
            }
            else
            {
                for( int i=0; i<task_list.at(remove_index).sub_list.Count; ++i )
                {
                    if( ((SubTask)task_list.at(remove_index).sub_list[i]).completed == false )
                    {
                        if( MessageBox.Show( task_list.at(remove_index).description + ": " + ((SubTask)task_list.at(remove_index).sub_list[i]).name + " completed?", "Confirm Completed", MessageBoxButtons.YesNo ) == DialogResult.Yes )
                        {
                            ((SubTask)task_list.at(remove_index).sub_list[i]).completed = true;
                        }
                        break;
                    }
                    else if( i==task_list.at(remove_index).sub_list.Count-1 && MessageBox.Show( task_list.at(remove_index).description + " is completed?", "Task Done", MessageBoxButtons.YesNo ) == DialogResult.Yes )
                    {
                        task_list.at(remove_index).done = true;
                    }
                }
            }

            update();
        }

        private void delete_Click(object sender, System.EventArgs e)
        {
            // Saved before the prompt, so the task removed is the one named in it.
            int remove_index = list.SelectedIndex;

            if( MessageBox.Show( "Delete " + task_list.at( list.SelectedIndex ).description + "?", "Task Done", MessageBoxButtons.YesNo ) == DialogResult.Yes )
            {
                task_list.removeAt( remove_index );
            }

            update();
        }

        private void add_Click(object sender, System.EventArgs e)
        {
            // The new Task joins the list only when the dialog returns OK; a cancelled dialog
            // leaves task_list unchanged.
            Task task = new Task();

			TaskDialog task_dialog = new TaskDialog( task );
			if( task_dialog.ShowDialog() == DialogResult.OK )
			{
				task_list.add( task );
			}
			task_dialog.Dispose();

            update();
        }
    }
}
