/*
 * Shows a filtered, ranked view of the tasks in the TaskList passed to the constructor. Changes to
 * the location box, the hour box or the minute box call update, and so does each add, edit, delete
 * or complete action. Update copies the full list into temp_list, drops tasks that fail the
 * location and time filters, orders the rest by a score, and refills the list box with one row per
 * task. Because the rows are built from temp_list in the same order, the selection and button
 * handlers use a list box index directly as a temp_list index. Additions and deletions go to the
 * full list, while edits, progress and completion act on the task fetched from temp_list.
 */
namespace DuneToDo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.Resources;

	public class Agenda : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox list;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.ComboBox location_list;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox hr;
		private System.Windows.Forms.TextBox mn;
		private TaskList task_list_handle;
		/// <summary>
		/// Filtered, sorted copy rebuilt by each update, and its entries map one to one onto the
		/// list box rows.
		/// </summary>
		private TaskList temp_list;
		private System.Windows.Forms.Label label;
		private Button edit;
		private TrackBar bar_complete;
		private Label label_complete;
		private Button completed;
		private Button add;
		private System.ComponentModel.Container components = null;

		public Agenda( TaskList set_task_list ) 
		{
			 task_list_handle = set_task_list;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Agenda));
			this.list = new System.Windows.Forms.ListBox();
			this.delete = new System.Windows.Forms.Button();
			this.location_list = new System.Windows.Forms.ComboBox();
			this.hr = new System.Windows.Forms.TextBox();
			this.mn = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label = new System.Windows.Forms.Label();
			this.edit = new System.Windows.Forms.Button();
			this.bar_complete = new System.Windows.Forms.TrackBar();
			this.label_complete = new System.Windows.Forms.Label();
			this.completed = new System.Windows.Forms.Button();
			this.add = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.bar_complete)).BeginInit();
			this.SuspendLayout();
			// list
			this.list.Location = new System.Drawing.Point(0, 0);
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(160, 511);
			this.list.TabIndex = 0;
			this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
			// delete
			this.delete.Enabled = false;
			this.delete.Location = new System.Drawing.Point(272, 480);
			this.delete.Name = "delete";
			this.delete.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.delete.Size = new System.Drawing.Size(88, 23);
			this.delete.TabIndex = 1;
			this.delete.Text = "Delete";
			this.delete.Click += new System.EventHandler(this.delete_Click);
			// location_list
			this.location_list.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.location_list.Location = new System.Drawing.Point(208, 8);
			this.location_list.Name = "location_list";
			this.location_list.Size = new System.Drawing.Size(128, 21);
			this.location_list.TabIndex = 3;
			this.location_list.SelectedIndexChanged += new System.EventHandler(this.location_list_SelectedIndexChanged);
			// hr
			this.hr.Location = new System.Drawing.Point(232, 40);
			this.hr.Name = "hr";
			this.hr.Size = new System.Drawing.Size(24, 20);
			this.hr.TabIndex = 4;
			this.hr.Text = "";
			this.hr.TextChanged += new System.EventHandler(this.hr_TextChanged);
			// mn
			this.mn.Location = new System.Drawing.Point(288, 40);
			this.mn.Name = "mn";
			this.mn.Size = new System.Drawing.Size(32, 20);
			this.mn.TabIndex = 5;
			this.mn.Text = "";
			this.mn.TextChanged += new System.EventHandler(this.mn_TextChanged);
			// label1
			this.label1.Location = new System.Drawing.Point(216, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Hr";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// label2
			this.label2.Location = new System.Drawing.Point(264, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Mn";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// label
			this.label.Location = new System.Drawing.Point(168, 120);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(192, 320);
			this.label.TabIndex = 8;
			// edit
			this.edit.Location = new System.Drawing.Point(168, 480);
			this.edit.Name = "edit";
			this.edit.Size = new System.Drawing.Size(88, 24);
			this.edit.TabIndex = 9;
			this.edit.Text = "Edit...";
			this.edit.Click += new System.EventHandler(this.edit_Click);
			// bar_complete
			this.bar_complete.LargeChange = 10;
			this.bar_complete.Location = new System.Drawing.Point(224, 64);
			this.bar_complete.Maximum = 100;
			this.bar_complete.Name = "bar_complete";
			this.bar_complete.Size = new System.Drawing.Size(136, 42);
			this.bar_complete.TabIndex = 10;
			this.bar_complete.TickFrequency = 10;
			this.bar_complete.Scroll += new System.EventHandler(this.bar_complete_Scroll);
			// label_complete
			this.label_complete.Location = new System.Drawing.Point(168, 72);
			this.label_complete.Name = "label_complete";
			this.label_complete.Size = new System.Drawing.Size(56, 23);
			this.label_complete.TabIndex = 11;
			this.label_complete.Text = "Complete:";
			// completed
			this.completed.Location = new System.Drawing.Point(168, 448);
			this.completed.Name = "completed";
			this.completed.Size = new System.Drawing.Size(88, 23);
			this.completed.TabIndex = 12;
			this.completed.Text = "Completed";
			this.completed.Click += new System.EventHandler(this.completed_Click);
			// add
			this.add.Location = new System.Drawing.Point(272, 448);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(88, 23);
			this.add.TabIndex = 13;
			this.add.Text = "Add...";
			this.add.Click += new System.EventHandler(this.add_Click);
			// Agenda
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 509);
			this.Controls.Add(this.add);
			this.Controls.Add(this.completed);
			this.Controls.Add(this.label_complete);
			this.Controls.Add(this.bar_complete);
			this.Controls.Add(this.edit);
			this.Controls.Add(this.label);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mn);
			this.Controls.Add(this.hr);
			this.Controls.Add(this.location_list);
			this.Controls.Add(this.delete);
			this.Controls.Add(this.list);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Agenda";
			this.Text = "Agenda";
			this.Load += new System.EventHandler(this.Agenda_Load);
			((System.ComponentModel.ISupportInitialize)(this.bar_complete)).EndInit();
			this.ResumeLayout(false);

		}

		private void location_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			 update();
		}

		private void hr_TextChanged(object sender, System.EventArgs e)
		{
			 update();
		}

		private void mn_TextChanged(object sender, System.EventArgs e)
		{
			 update();
		}

		private void update()
		{
			 temp_list = new TaskList( task_list_handle );
			 edit.Enabled = false;
			 delete.Enabled = false;
			 label_complete.Visible = false;
			 bar_complete.Visible = false;
			 label.Text = "Sorting";

			 // sort by location
			 if( location_list.SelectedIndex > 0 )
			 {
				 // Entry 0 of location_list is "Any Location" and the rest follow the order of
				 // work_locations.locations, so selection i stands for index i-1 there. A task
				 // stays when any of its good_locations keys sits at that index.
				 int temp_index = location_list.SelectedIndex - 1;
				 int a, b;
				 bool good_location;
				 for( a = 0; a < temp_list.count(); a++ )
				 {
					 good_location = false;
					 for( b = 0; b < temp_list.at(a).locations.good_locations.Count; b++ )
					 {
						 if( work_locations.locations.IndexOfKey( temp_list.at(a).locations.good_locations[b] ) == temp_index )
							 good_location = true;
					 }
					 if( good_location == false )
					 {
						 // Stepping a back after a removal keeps the task that shifted into slot a
						 // from being skipped.
						 temp_list.removeAt( a );
						 a--;
					 }
				 }
			 }

			 // sort by time
			 if( hr.Text != "" || mn.Text != "" )
			 {
				 // The limit is in minutes: hours 1 and minutes 30 give 90, and any task whose
				 // min_unit exceeds 90 is dropped.
				 int max_time = 0;
				 int a;
				 if( hr.Text != "" )
				 {
					 try
					 {
							max_time += 60 * Convert.ToInt32( hr.Text );
					 }
					 catch( System.Exception ex ) when( ex is System.FormatException || ex is System.OverflowException )
					 {
						 // A box holding text that is not a number, or that overflows, is cleared
						 // and left out of the limit. The change of Text also raises TextChanged,
						 // which runs update again.
						 hr.Text = "";
					 }
				 }
				 if( mn.Text != "" )
				 {
					 try
					 {
						 max_time += Convert.ToInt32( mn.Text );
					 }
					 catch( System.Exception ex ) when( ex is System.FormatException || ex is System.OverflowException )
					 {
						 mn.Text = "";
					 }
				 }
				 // A total of 0, from empty, zero or cleared boxes, applies no time limit.
				 if( max_time != 0 )
				 {
					 for( a = 0; a < temp_list.count(); a++ )
					 {
						 if( temp_list.at(a).min_unit > max_time )
						 {
							 temp_list.removeAt(a);
							 a--;
						 }
					 }
				 }
			 }

			 // sort by priority
			 ArrayList order = new ArrayList();
			 for( int a = 0; a < temp_list.count(); a++ )
			 {
				 order.Add( 0 );
				 if( !temp_list.at(a).due_date.has_due_date )
				 {
					 // Without a due date the score is the priority plus 0.0025 per percent
					 // complete, so priority 3 at 40 percent scores 3.1.
					 order[a] = Convert.ToDouble( temp_list.at(a).priority ) + 0.0025 * temp_list.at(a).percent_complete;
				 }
				 else
				 {
					 // With a due date the score climbs linearly from the priority at creation
					 // toward due_priority + 1.5 at the due time. For example, a task created 1000
					 // minutes before it is due, with 500 minutes elapsed, priority 2 and
					 // due_priority 4, has a maximum of 5.5 and a slope of 0.0035 per minute. Its
					 // score is 3.75 plus the progress term, and past the due time the score keeps
					 // rising beyond that maximum.
					 double total_time = (temp_list.at(a).due_date.due.Subtract(temp_list.at(a).created)).TotalMinutes;
					 double now_time = DateTime.Now.Subtract( temp_list.at(a).created ).TotalMinutes;
					 double min_prior = temp_list.at(a).priority;
					 double max_prior = temp_list.at(a).due_date.due_priority + 1.5;
					 
					 // When the end priority is below the start priority, the score is fixed at
					 // that end priority with no progress term.
					 if( max_prior < min_prior )
						order[a] = max_prior;
					 else
					 {
						 double prior_slope = (max_prior - min_prior) / total_time;
						 order[a] = prior_slope * now_time + min_prior + 0.0025 * temp_list.at(a).percent_complete;
					 }
				 }
			 
			 }
			 if( temp_list.count() > 1 )
			 {
				 // Whenever a score is greater than the one before it, the task and its score swap
				 // places together and the scan restarts from the front. The loop ends only when
				 // the scores run from highest to lowest.
				 for( int a = 1; a < temp_list.count(); a++ )
				 {
					 if( (double)order[a] > (double)order[a-1] )
					 {
						 Task temp_task = temp_list.at(a);
						 double temp = (double)order[a];
						 order.RemoveAt(a);
						 temp_list.removeAt(a);
						 order.Insert( a-1, temp );
						 temp_list.insertAt( a-1, temp_task );
						 a = 0;
					 }
				 }
			 }

			 list.Items.Clear();
			 // With no tasks left the method returns here, so the label keeps reading Sorting.
			 if( temp_list.count() == 0 )
				 return;
			 
			 // update listbox
			 for( int a = 0; a < temp_list.count(); a++ )
			 {
				 // Each task adds exactly one row. The row shows the description plus the first
				 // subtask not yet completed, or just the description when the task has no
				 // subtasks or all of them are completed.
				 if( temp_list.at(a).sub_list.Count == 0 )
					list.Items.Add( temp_list.at(a).description );
				 else
				 {
					 for( int b = 0; b < temp_list.at(a).sub_list.Count; b++ )
					 {
						 if( ((SubTask)temp_list.at(a).sub_list[b]).completed == false )
						 {
							list.Items.Add( temp_list.at(a).description + ": " + ((SubTask)temp_list.at(a).sub_list[b]).name );
							break;
						 }
						 else if( b == temp_list.at(a).sub_list.Count - 1 )
						 {
								list.Items.Add( temp_list.at(a).description );
						 }
					 }
				 }
			 }
			 label.Text = "";
		}


		private void Agenda_Load(object sender, System.EventArgs e)
		{
			 location_list.Items.Clear();
			 // Row 0 means no location filter, and update reads the other rows as offsets into
			 // work_locations.locations.
			 location_list.Items.Add( "Any Location" );
			 for( int a = 0; a < work_locations.locations.Count; a++ )
			 {
				 location_list.Items.Add( work_locations.locations.GetByIndex(a) );
			 }
			 location_list.SelectedIndex = 0;

			 label.Text = "Testing";
			 update();
		}

		private void list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			 // Clearing the list box in update can leave no selection, which gives -1 here. Edit,
			 // delete and the progress bar then stay disabled or hidden as update left them.
			 if( list.SelectedIndex < 0 )
				 return;
			 label.Text = temp_list.at(list.SelectedIndex).ToString();
			 edit.Enabled = true;
			 delete.Enabled = true;
			 label_complete.Visible = true;
			 bar_complete.Visible = true;
			 bar_complete.Value = temp_list.at(list.SelectedIndex).percent_complete;
		}

		private void delete_Click(object sender, System.EventArgs e)
		{
			 // update() rebuilds temp_list from task_list_handle, so the task is removed from the full list.
			 Task remove_task = temp_list.at( list.SelectedIndex );
			 for( int a = 0; a < task_list_handle.count(); a++ )
			 {
				 if( task_list_handle.at(a) == remove_task )
					 task_list_handle.removeAt( a );
			 }
			 update();
		}

		private void edit_Click(object sender, System.EventArgs e)
		{
			 // The dialog gets the task from temp_list at the selected row, and the update
			 // afterward filters and ranks the list again.
			 TaskDialog td = new TaskDialog( temp_list.at( list.SelectedIndex ) );
			 td.ShowDialog();
			 td.Dispose();
			 update();
		}

		private void bar_complete_Scroll(object sender, System.EventArgs e)
		{
			 // Writes progress to the selected task as the bar moves, with no re-ranking until the
			 // next update.
			 temp_list.at( list.SelectedIndex ).percent_complete = bar_complete.Value;
		}

		private void add_Click(object sender, System.EventArgs e)
		{
			 Task new_task = new Task();
			 TaskDialog td = new TaskDialog( new_task );
			 // The new task joins the full list only when the dialog returns OK.
			 if( td.ShowDialog() == DialogResult.OK )
				 task_list_handle.add( new_task );
			 td.Dispose();
			 update();
		}

		private void completed_Click(object sender, System.EventArgs e)
		{
			int a = list.SelectedIndex;
			if( a < 0 )
				return;
			// For a task with subtasks, only the first subtask not yet completed is offered. The
			// whole task is offered for completion only once every subtask is completed.
			if( temp_list.at(a).sub_list.Count == 0 )
			{
				if( System.Windows.Forms.MessageBox.Show( temp_list.at(a).description + " complete?", "Confirm Complete", MessageBoxButtons.YesNo ) == DialogResult.Yes )
					temp_list.at(a).done = true;
			}
			else
			{
				for( int b = 0; b < temp_list.at(a).sub_list.Count; b++ )
				{
					if( ((SubTask)temp_list.at(a).sub_list[b]).completed == false )
					{
						if( System.Windows.Forms.MessageBox.Show( temp_list.at(a).description + ": " + ((SubTask)temp_list.at(a).sub_list[b]).name + " complete?", "Confirm Subtask Complete", MessageBoxButtons.YesNo ) == DialogResult.Yes )
							((SubTask)temp_list.at(a).sub_list[b]).completed = true;
						break;
					}
					else
					{
						if( b == temp_list.at(a).sub_list.Count - 1 )
						{
							if( System.Windows.Forms.MessageBox.Show( temp_list.at(a).description + " complete?", "Confirm Complete", MessageBoxButtons.YesNo ) == DialogResult.Yes )
								temp_list.at(a).done = true;
						}
					}
				}
			}
			update();
		}

	}
}
