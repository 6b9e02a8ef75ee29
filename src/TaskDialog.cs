/*
 * Lets the user edit a Task on a working copy and writes that copy back into the caller's Task
 * only when OK passes validation. The constructor keeps a reference to the original and builds the
 * copy. The Load handler fills the controls from the copy, and the change handlers write the
 * priority, category key, title and due-date flag back into the copy as the user edits. Locations
 * and sub-tasks live in the list controls until OK rebuilds them from the rows. The original Task
 * is assigned to only in the OK handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DuneToDo
{
	/// <summary>
	/// This is the task editor.
	/// </summary>
	public class TaskDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button due_date;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button add_sub_task;
		private System.Windows.Forms.Button delete_sub_task;
		private System.Windows.Forms.CheckedListBox locations_list;
		private System.Windows.Forms.ComboBox catagories_list;
		private System.Windows.Forms.ComboBox priority_list;
		private System.Windows.Forms.CheckedListBox sub_tasks_list;
		private Task task_handle;		//a refernece to the edited task
		/// <summary>
		/// Working copy that every handler and child dialog edits, so Cancel can simply close the
		/// form.
		/// </summary>
		private Task temp_task;
		private System.Windows.Forms.TextBox description;
		private System.Windows.Forms.Button edit_locations;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button edit_catagories;
		private System.Windows.Forms.TextBox hr;
		private System.Windows.Forms.TextBox mn;
		private System.Windows.Forms.Button edit_note;
		private System.ComponentModel.Container components = null;
		private int sub_task_mouse_down; //index of sub_task pressed
		private CheckBox has_due_date;

		public TaskDialog(Task set_task)
		{
			task_handle = set_task;				// a refrence to the task we are editing
			temp_task = new Task(set_task);		// a copy of the edited tasK
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds and places the controls and wires each handler; priority_list row i is shown for
		/// priority value i, since Load selects the row by the raw priority.
		/// </summary>
		private void InitializeComponent()
		{
			this.description = new TextBox();
			this.label1 = new Label();
			this.due_date = new Button();
			this.locations_list = new CheckedListBox();
			this.catagories_list = new ComboBox();
			this.label2 = new Label();
			this.label3 = new Label();
			this.priority_list = new ComboBox();
			this.label4 = new Label();
			this.ok = new Button();
			this.cancel = new Button();
			this.label5 = new Label();
			this.add_sub_task = new Button();
			this.delete_sub_task = new Button();
			this.sub_tasks_list = new CheckedListBox();
			this.edit_locations = new Button();
			this.hr = new TextBox();
			this.mn = new TextBox();
			this.label6 = new Label();
			this.label7 = new Label();
			this.label8 = new Label();
			this.edit_catagories = new Button();
			this.edit_note = new Button();
			this.has_due_date = new CheckBox();
			this.SuspendLayout();
			// 
			// description
			// 
			this.description.Location = new System.Drawing.Point(80, 16);
			this.description.Name = "description";
			this.description.Size = new System.Drawing.Size(216, 20);
			this.description.TabIndex = 0;
			this.description.Text = "";
			this.description.TextChanged += new System.EventHandler(this.description_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Task Title:";
			// 
			// due_date
			// 
			this.due_date.Location = new System.Drawing.Point(312, 216);
			this.due_date.Name = "due_date";
			this.due_date.Size = new System.Drawing.Size(136, 32);
			this.due_date.TabIndex = 2;
			this.due_date.Text = "Due Date...";
			this.due_date.Click += new System.EventHandler(this.due_date_Click);
			// 
			// locations_list
			// 
			this.locations_list.Location = new System.Drawing.Point(8, 64);
			this.locations_list.Name = "locations_list";
			this.locations_list.Size = new System.Drawing.Size(136, 184);
			this.locations_list.TabIndex = 3;
			// 
			// catagories_list
			// 
			this.catagories_list.DropDownStyle = ComboBoxStyle.DropDownList;
			this.catagories_list.Location = new System.Drawing.Point(312, 72);
			this.catagories_list.Name = "catagories_list";
			this.catagories_list.Size = new System.Drawing.Size(136, 21);
			this.catagories_list.TabIndex = 4;
			this.catagories_list.SelectedIndexChanged += new System.EventHandler(this.catagories_list_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 40);
			this.label2.Name = "label2";
			this.label2.TabIndex = 5;
			this.label2.Text = "Locations";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(312, 48);
			this.label3.Name = "label3";
			this.label3.TabIndex = 6;
			this.label3.Text = "Catagory";
			// 
			// priority_list
			// 
			this.priority_list.DropDownStyle = ComboBoxStyle.DropDownList;
			this.priority_list.Items.AddRange(new object[] {
															"Not Important",
															"Low Priority",
															"Medium Priority",
															"High Priority",
															"ASAP"});
			this.priority_list.Location = new System.Drawing.Point(312, 160);
			this.priority_list.Name = "priority_list";
			this.priority_list.Size = new System.Drawing.Size(136, 21);
			this.priority_list.TabIndex = 7;
			this.priority_list.SelectedIndexChanged += new System.EventHandler(this.priority_list_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(312, 136);
			this.label4.Name = "label4";
			this.label4.TabIndex = 8;
			this.label4.Text = "Priority";
			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(312, 256);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(136, 32);
			this.ok.TabIndex = 9;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(312, 296);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(136, 32);
			this.cancel.TabIndex = 10;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(160, 40);
			this.label5.Name = "label5";
			this.label5.TabIndex = 12;
			this.label5.Text = "Sub Tasks";
			// 
			// add_sub_task
			// 
			this.add_sub_task.Location = new System.Drawing.Point(160, 256);
			this.add_sub_task.Name = "add_sub_task";
			this.add_sub_task.Size = new System.Drawing.Size(136, 32);
			this.add_sub_task.TabIndex = 13;
			this.add_sub_task.Text = "Add Sub Task";
			this.add_sub_task.Click += new System.EventHandler(this.add_sub_task_Click);
			// 
			// delete_sub_task
			// 
			this.delete_sub_task.Enabled = false;
			this.delete_sub_task.Location = new System.Drawing.Point(160, 296);
			this.delete_sub_task.Name = "delete_sub_task";
			this.delete_sub_task.Size = new System.Drawing.Size(136, 32);
			this.delete_sub_task.TabIndex = 14;
			this.delete_sub_task.Text = "Delete Task";
			this.delete_sub_task.Click += new System.EventHandler(this.delete_sub_task_Click);
			// 
			// sub_tasks_list
			// 
			this.sub_tasks_list.Location = new System.Drawing.Point(160, 64);
			this.sub_tasks_list.Name = "sub_tasks_list";
			this.sub_tasks_list.Size = new System.Drawing.Size(136, 184);
			this.sub_tasks_list.TabIndex = 15;
			this.sub_tasks_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sub_tasks_list_MouseDown);
			this.sub_tasks_list.SelectedIndexChanged += new System.EventHandler(this.sub_tasks_list_SelectedIndexChanged);
			this.sub_tasks_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sub_tasks_list_MouseUp);
			// 
			// edit_locations
			// 
			this.edit_locations.Location = new System.Drawing.Point(8, 256);
			this.edit_locations.Name = "edit_locations";
			this.edit_locations.Size = new System.Drawing.Size(136, 32);
			this.edit_locations.TabIndex = 16;
			this.edit_locations.Text = "Edit Locations...";
			this.edit_locations.Click += new System.EventHandler(this.edit_locations_Click);
			// 
			// hr
			// 
			this.hr.Location = new System.Drawing.Point(336, 24);
			this.hr.Name = "hr";
			this.hr.Size = new System.Drawing.Size(40, 20);
			this.hr.TabIndex = 17;
			this.hr.Text = "";
			// 
			// mn
			// 
			this.mn.Location = new System.Drawing.Point(408, 24);
			this.mn.Name = "mn";
			this.mn.Size = new System.Drawing.Size(40, 20);
			this.mn.TabIndex = 18;
			this.mn.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(312, 0);
			this.label6.Name = "label6";
			this.label6.TabIndex = 19;
			this.label6.Text = "Unit Work Time";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(312, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(24, 23);
			this.label7.TabIndex = 20;
			this.label7.Text = "Hr:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(384, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(24, 23);
			this.label8.TabIndex = 21;
			this.label8.Text = "Mn:";
			// 
			// edit_catagories
			// 
			this.edit_catagories.Location = new System.Drawing.Point(312, 96);
			this.edit_catagories.Name = "edit_catagories";
			this.edit_catagories.Size = new System.Drawing.Size(136, 32);
			this.edit_catagories.TabIndex = 22;
			this.edit_catagories.Text = "Edit Catagories...";
			this.edit_catagories.Click += new System.EventHandler(this.edit_catagories_Click);
			// 
			// edit_note
			// 
			this.edit_note.Location = new System.Drawing.Point(8, 296);
			this.edit_note.Name = "edit_note";
			this.edit_note.Size = new System.Drawing.Size(136, 32);
			this.edit_note.TabIndex = 23;
			this.edit_note.Text = "Edit Note...";
			this.edit_note.Click += new System.EventHandler(this.edit_note_Click);
			// 
			// has_due_date
			// 
			this.has_due_date.Location = new System.Drawing.Point(312, 192);
			this.has_due_date.Name = "has_due_date";
			this.has_due_date.TabIndex = 24;
			this.has_due_date.Text = "Has Due Date";
			this.has_due_date.CheckedChanged += new System.EventHandler(this.has_due_date_CheckedChanged);
			// 
			// TaskDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 343);
			this.ControlBox = false;
			this.Controls.Add(this.has_due_date);
			this.Controls.Add(this.edit_note);
			this.Controls.Add(this.edit_catagories);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.mn);
			this.Controls.Add(this.hr);
			this.Controls.Add(this.description);
			this.Controls.Add(this.edit_locations);
			this.Controls.Add(this.sub_tasks_list);
			this.Controls.Add(this.delete_sub_task);
			this.Controls.Add(this.add_sub_task);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.priority_list);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.catagories_list);
			this.Controls.Add(this.locations_list);
			this.Controls.Add(this.due_date);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaskDialog";
			this.Text = "Edit Task";
			this.Load += new System.EventHandler(this.TaskDialog_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Okay here we go!
		/// Validate the data, then copy it into the task.
		/// </summary>
		private void ok_Click(object sender, System.EventArgs e)
		{
			//check for required info
			if (temp_task.description == "")
			{
				// The title check runs before any field of task_handle is written, so returning
				// here leaves the original as it was.
				MessageBox.Show("Task must have a title", "Missing Title",
					MessageBoxButtons.OK);
				return;
			}

			//Make sure the HR and MN fields are properly filled
			temp_task.min_unit = 0;
			// Unit work time is stored in minutes: hr "1" with mn "30" gives 90, mn alone gives
			// its own value, hr alone gives hours times 60, and both blank leave 0; minutes are
			// not range-checked, so mn "90" with hr "1" gives 150.
			if (mn.Text != "")
			{
				if (hr.Text != "")
				{
					try
					{
						// On a FormatException or OverflowException the handler shows the error and returns
						// before any field of task_handle is changed.
						temp_task.min_unit = Convert.ToInt32(hr.Text) * 60 + Convert.ToInt32(mn.Text);
					}

					catch (Exception ex) when (ex is FormatException || ex is OverflowException)
					{
						MessageBox.Show("Error in Unit Work Time", "Format Error",
							MessageBoxButtons.OK);
						return;
					}
				}
				else
				{
					try
					{
						temp_task.min_unit = Convert.ToInt32(mn.Text);
					}

					catch (Exception ex) when (ex is FormatException || ex is OverflowException)
					{
						MessageBox.Show("Error in Unit Work Time", "Format Error",
							MessageBoxButtons.OK);
						return;
					}
				}
			}

			else if (hr.Text != "")
			{
				try
				{
					temp_task.min_unit = Convert.ToInt32(hr.Text) * 60;
				}

				catch (Exception ex) when (ex is FormatException || ex is OverflowException)
				{
					MessageBox.Show("Error in Unit Work Time", "Format Error",
						MessageBoxButtons.OK);
					return;
				}
			}
			
			//copy the data into the task
			task_handle.min_unit = temp_task.min_unit;
			// From here on the original is overwritten field by field; the due date and category
			// objects assigned are the copy's own objects.
			task_handle.description = temp_task.description;
			task_handle.catagory = temp_task.catagory;
			task_handle.due_date = temp_task.due_date;
			task_handle.priority = temp_task.priority;
			task_handle.notes = temp_task.notes;

			//refresh the locations
			temp_task.locations.good_locations.Clear();
			// Row i stands for the i-th key of work_locations.locations, because the rows were
			// filled in that index order, so checked rows map back to keys through GetKey.
			for (int i = 0; i < locations_list.Items.Count; i++)
			{
				if (locations_list.GetItemCheckState(i) == CheckState.Checked)
				{
					temp_task.locations.good_locations.Add(work_locations.locations.GetKey(i));
				}
			}

			// The original now refers to the copy's work_locations object, whose list was just
			// rebuilt above.
			task_handle.locations = temp_task.locations;

			//refresh the sub tasks
			temp_task.sub_list.Clear();
			// Sub-tasks are rebuilt from the rows, so additions, deletions, reordering and ticks
			// made in the control are kept only through this loop; each row's ToString becomes the
			// name.
			for (int i = 0; i < sub_tasks_list.Items.Count; i++)
			{
				SubTask temp = new SubTask();
				temp.name = sub_tasks_list.Items[i].ToString();
				temp.completed = sub_tasks_list.GetItemChecked(i);
				temp_task.sub_list.Add(temp);
			}

			task_handle.sub_list = temp_task.sub_list;

			// Setting DialogResult closes the modal form and tells the caller to accept the edit.
			this.DialogResult = DialogResult.OK; //done
		}

		//load data
		private void TaskDialog_Load(object sender, System.EventArgs e)
		{
			//load data from the temp task into the controls
			description.Text = temp_task.description;
			// Setting the index raises priority_list_SelectedIndexChanged, which writes the same
			// value back into the copy; a priority outside 0 to 4 has no matching row.
			priority_list.SelectedIndex = temp_task.priority;
			has_due_date.Checked = temp_task.due_date.has_due_date;
			// Only the copy's created time is changed, and OK does not copy created back.
			temp_task.created = DateTime.Now;

			// Minutes are split into the two boxes: 135 gives hr "2" and mn "15"; 0 leaves both
			// blank, and a negative value fills only mn with a negative remainder.
			if (temp_task.min_unit != 0)
			{
				if (temp_task.min_unit > 0)
				{
					hr.Text = (temp_task.min_unit / 60).ToString();
				}
				mn.Text = (temp_task.min_unit % 60).ToString();
			}

			//load location list
			for (int i = 0; i < work_locations.locations.Count; i++)
			{
				// Rows follow the sorted list's index order, which the OK handler relies on when
				// it calls GetKey(i).
				locations_list.Items.Add(work_locations.locations.GetByIndex(i).ToString());
			}

			//check the task's locations

			for (int i = 0; i < temp_task.locations.good_locations.Count; i++)
			{
				// Keys no longer in the location list are dropped from the copy; the i-- keeps the
				// loop on the element that shifted into position i.
				if (work_locations.locations.IndexOfKey(temp_task.locations.good_locations[i]) != -1)
				{
					locations_list.SetItemCheckState(
						work_locations.locations.IndexOfKey(temp_task.locations.good_locations[i]),
						CheckState.Checked);
				}
					// must refer to a deleted location!
				else
				{
					temp_task.locations.good_locations.RemoveAt(i);
					i--;
				}
			}

			for (int i = 0; i < work_catagories.catagories.Count; i++)
			{
				catagories_list.Items.Add(work_catagories.catagories.GetByIndex(i));
			}

			// The rows follow the category list's index order, so the key's index is also the row
			// to select.
			catagories_list.SelectedIndex = work_catagories.catagories.IndexOfKey(temp_task.catagory.catagory);

			//load sub task list
			for (int i = 0; i < temp_task.sub_list.Count; i++)
			{
				// The list is empty before this loop, so row i is the one just added when its
				// check state is set.
				sub_tasks_list.Items.Add(((SubTask)temp_task.sub_list[i]).name);
				sub_tasks_list.SetItemChecked(i, ((SubTask)temp_task.sub_list[i]).completed);
			}
		}

		//leave data as is
		private void cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		//reset the priority
		private void priority_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			temp_task.priority = priority_list.SelectedIndex;
		}

		//reset the catagory
		private void catagories_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Stores the key of the selected row, as the rows and the keys differ once a category
			// is deleted.
			temp_task.catagory.catagory = (int)work_catagories.catagories.GetKey(catagories_list.SelectedIndex);
		}

		//reset the description
		private void description_TextChanged(object sender, System.EventArgs e)
		{
			temp_task.description = description.Text;
		}

		//allow dleete when selecting a sub_task
		private void sub_tasks_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any change of selection enables deletion; the delete handler disables it again.
			this.delete_sub_task.Enabled = true;
		}

		//prompt for a new sub_tasfk, and add it
		private void add_sub_task_Click(object sender, System.EventArgs e)
		{
			// The prompt starts empty; on OK its text_box is added as the row object, whose
			// ToString later becomes the sub-task name.
			GetString temp = new GetString("Add Sub Task", "Enter the Sub Task title", "");
			temp.ShowDialog();
			if (temp.DialogResult == DialogResult.OK)
			{
				sub_tasks_list.Items.Add(temp.text_box, CheckState.Unchecked);
			}
			temp.Dispose();
		}

		//remove the selected sub_task
		private void delete_sub_task_Click(object sender, System.EventArgs e)
		{
			sub_tasks_list.Items.RemoveAt(sub_tasks_list.SelectedIndex);
			this.delete_sub_task.Enabled = false;
		}

		//edit the catagoires
		private void edit_catagories_Click(object sender, System.EventArgs e)
		{
			// The category dialog edits the shared category list, so rows are rebuilt and the
			// task's category is selected again by key, as row indices may have moved.
			ChangeCatagoriesDialog temp = new ChangeCatagoriesDialog();
			temp.ShowDialog();
			if (temp.DialogResult == DialogResult.OK)
			{
				//update the list
				catagories_list.Items.Clear();
				for (int i = 0; i < work_catagories.catagories.Count; i++)
				{
					catagories_list.Items.Add(work_catagories.catagories.GetByIndex(i));
				}
				catagories_list.SelectedIndex = work_catagories.catagories.IndexOfKey(temp_task.catagory.catagory);
			}
			temp.Dispose();
		}

		//edit the locations
		private void edit_locations_Click(object sender, System.EventArgs e)
		{
			ChangeLocationsDialog temp = new ChangeLocationsDialog();
			temp.ShowDialog();
			if (temp.DialogResult == DialogResult.OK)
			{
				//update the list, paying atention to removed locations.
				locations_list.Items.Clear();
				for (int i = 0; i < work_locations.locations.Count; i++)
				{
					locations_list.Items.Add(work_locations.locations.GetByIndex(i).ToString());
				}

				// Same pruning as in Load: checks rows for surviving keys and drops keys that were
				// removed in the dialog.
				for (int i = 0; i < temp_task.locations.good_locations.Count; i++)
				{
					if (work_locations.locations.IndexOfKey(temp_task.locations.good_locations[i]) != -1)
					{
						locations_list.SetItemCheckState(
							work_locations.locations.IndexOfKey(temp_task.locations.good_locations[i]),
							CheckState.Checked);
					}
						// must refer to a deleted location!
					else
					{
						temp_task.locations.good_locations.RemoveAt(i);
						i--;
					}
				}

			}
			temp.Dispose();
		}

		//Edit each task's note.
		private void edit_note_Click(object sender, System.EventArgs e)
		{
			// The note dialog gets the copy, so a changed note reaches the original only through
			// OK.
			NoteDialog temp = new NoteDialog(temp_task);
			temp.ShowDialog();
			temp.Dispose();
			// the note dialog should handle it from here.
		}

		//record the sub task pressed
		private void sub_tasks_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Records the selection as the button goes down; MouseUp compares it with the
			// selection after release to decide on a move.
			sub_task_mouse_down = sub_tasks_list.SelectedIndex;
		}

		//swap the two sub_tasks (moves the mouse_down one to the mouse_up one).
		private void sub_tasks_list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A click that ends on the same row is not a move.
			int mouse_up = sub_tasks_list.SelectedIndex;
			if (mouse_up == sub_task_mouse_down)
			{
				return;
			}
			bool temp = sub_tasks_list.GetItemChecked(sub_task_mouse_down);
			sub_tasks_list.GetItemChecked(mouse_up);
			// Moving up: rows A B C D with D pressed (3) and released on B (1) insert D at 1,
			// giving A D B C D; the old D is now at 4 and is removed, giving A D B C.
			if(mouse_up < sub_task_mouse_down)
			{
				sub_tasks_list.Items.Insert(mouse_up, sub_tasks_list.Items[sub_task_mouse_down]);
				sub_tasks_list.SetItemChecked(mouse_up, temp);
				sub_task_mouse_down++;
				sub_tasks_list.Items.RemoveAt(sub_task_mouse_down);
			}

			else
			{
				// Moving down: A pressed (0) and released on C (2) inserts A at 3, giving A B C A
				// D; removing index 0 gives B C A D, so A lands at the released row.
				sub_tasks_list.Items.Insert(mouse_up + 1, sub_tasks_list.Items[sub_task_mouse_down]);
				sub_tasks_list.SetItemChecked(mouse_up + 1, temp);
				sub_tasks_list.Items.RemoveAt(sub_task_mouse_down);
			}
		}


		// prompt for the due date
		private void due_date_Click(object sender, System.EventArgs e)
		{
			// The due-date dialog edits the copy's DueDate; accepting it ticks the box, whose
			// handler sets the copy's has_due_date.
			DueDateDialog temp = new DueDateDialog(temp_task.due_date);
			temp.ShowDialog();
			if (temp.DialogResult == DialogResult.OK)
			{
				has_due_date.Checked = true;
			}
			temp.Dispose();
			//otherwise, the task's due date is unchanged
		}

		private void has_due_date_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the copy's flag equal to the box, whether the box was changed by the user, by
			// Load or by due_date_Click.
			temp_task.due_date.has_due_date = has_due_date.Checked;
		}

	}
}
