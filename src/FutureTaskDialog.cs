/*
 * Edits one FutureTask passed in by the caller, shown as a modal dialog. The Load handler copies
 * the handle's fields into the controls. The repeat box enables or disables the end-repeat
 * controls, and Add Task opens a TaskDialog on the task held in the_task. OK parses the day count,
 * then writes every control back into the handle and closes with DialogResult.OK. Cancel closes
 * without this code writing anything to the handle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DuneToDo
{
	/// <summary>
	/// Summary description for FutureTaskDialog.
	/// </summary>
	public class FutureTaskDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox repeat;
		/// <summary>
		/// The caller's object, read at Load and written only when OK gets past the day-count
		/// checks.
		/// </summary>
		private FutureTask future_task_handle;
		/// <summary>
		/// The task taken from the handle at Load, passed to TaskDialog, and stored back into the
		/// handle on OK.
		/// </summary>
		private Task the_task;
		private System.Windows.Forms.DateTimePicker date;
		private System.Windows.Forms.Button add_task;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.TextBox days;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox end_repeat;
		private System.Windows.Forms.DateTimePicker end_date;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FutureTaskDialog(FutureTask set_handle)
		{
			future_task_handle = set_handle;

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
			this.date = new System.Windows.Forms.DateTimePicker();
			this.add_task = new System.Windows.Forms.Button();
			this.repeat = new System.Windows.Forms.CheckBox();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.days = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.end_repeat = new System.Windows.Forms.CheckBox();
			this.end_date = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// date
			// 
			this.date.CustomFormat = "dddd MMMM, dd, yyyy h:mm tt";
			this.date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.date.Location = new System.Drawing.Point(8, 8);
			this.date.Name = "date";
			this.date.Size = new System.Drawing.Size(280, 20);
			this.date.TabIndex = 0;
			// 
			// add_task
			// 
			this.add_task.Location = new System.Drawing.Point(72, 40);
			this.add_task.Name = "add_task";
			this.add_task.Size = new System.Drawing.Size(136, 40);
			this.add_task.TabIndex = 1;
			this.add_task.Text = "Add Task...";
			this.add_task.Click += new System.EventHandler(this.add_task_Click);
			// 
			// repeat
			// 
			this.repeat.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.repeat.Location = new System.Drawing.Point(16, 104);
			this.repeat.Name = "repeat";
			this.repeat.Size = new System.Drawing.Size(96, 24);
			this.repeat.TabIndex = 2;
			this.repeat.Text = "Repeat every";
			this.repeat.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.repeat.CheckedChanged += new System.EventHandler(this.repeat_CheckedChanged);
			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(16, 216);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(104, 40);
			this.ok.TabIndex = 5;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(160, 216);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(104, 40);
			this.cancel.TabIndex = 6;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// days
			// 
			this.days.Location = new System.Drawing.Point(112, 104);
			this.days.Name = "days";
			this.days.Size = new System.Drawing.Size(48, 20);
			this.days.TabIndex = 3;
			this.days.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(168, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Days";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// end_repeat
			// 
			this.end_repeat.Location = new System.Drawing.Point(16, 144);
			this.end_repeat.Name = "end_repeat";
			this.end_repeat.Size = new System.Drawing.Size(112, 24);
			this.end_repeat.TabIndex = 8;
			this.end_repeat.Text = "End Repeat on";
			// 
			// end_date
			// 
			this.end_date.Location = new System.Drawing.Point(16, 176);
			this.end_date.Name = "end_date";
			this.end_date.TabIndex = 10;
			// 
			// FutureTaskDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 279);
			this.ControlBox = false;
			this.Controls.Add(this.end_date);
			this.Controls.Add(this.end_repeat);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.days);
			this.Controls.Add(this.repeat);
			this.Controls.Add(this.add_task);
			this.Controls.Add(this.date);


			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FutureTaskDialog";
			this.ShowInTaskbar = false;
			this.Text = "Future Task";
			this.Load += new System.EventHandler(this.FutureTaskDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void FutureTaskDialog_Load(object sender, System.EventArgs e)
		{
			the_task = future_task_handle.task_to_add;
			// Setting Checked to true fires repeat_CheckedChanged, which enables the end-repeat
			// controls. Setting it to false matches the default and fires nothing, so the else
			// branch must disable them itself.
			repeat.Checked = future_task_handle.repeat;
			if (repeat.Checked)
			{
				end_repeat.Checked = future_task_handle.repeat_stop;
			}
			else // else automatially disable the end_date button
			{
				end_repeat.Checked = false;
				end_date.Enabled = false;
				end_repeat.Enabled = false;
			}
			// The stop date is filled in even when its picker is disabled, so OK writes the stored
			// date back unchanged.
			end_date.Value = future_task_handle.date_to_stop;
			days.Text = future_task_handle.repeat_interval.ToString();
			date.Value = future_task_handle.when_to_add;
		}

		private void add_task_Click(object sender, System.EventArgs e)
		{
			TaskDialog new_task_dialog = new TaskDialog(the_task);
			// Modal; its DialogResult is not checked here.
			new_task_dialog.ShowDialog();
			new_task_dialog.Dispose();
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			// An empty box is accepted only when repeat is off, and then repeat_interval keeps its
			// old value.
			if (days.Text == "")
			{
				if (repeat.Checked)
				{
					MessageBox.Show("You must enter a number of days to repeat on or deselect the repeat option", 
						"Repeat Error", MessageBoxButtons.OK);
					return;
				}
			}
			else
			{
				try
				{
					// Parses whenever the box has text, even with repeat off, and stores the value
					// at once. For example, "7" gives 7, "abc" throws FormatException and
					// "99999999999" throws OverflowException; both exceptions show the message and
					// keep the dialog open.
					future_task_handle.repeat_interval = Convert.ToInt32(days.Text);
				}
				catch(System.Exception ex) when (ex is System.FormatException || ex is System.OverflowException)
				{
					MessageBox.Show("Please enter a number for days", "Format Error", MessageBoxButtons.OK);
					return;
				}
			}
			future_task_handle.task_to_add = the_task;
			future_task_handle.repeat = repeat.Checked;
			future_task_handle.when_to_add = date.Value;
			future_task_handle.repeat_stop = end_repeat.Checked;
			future_task_handle.date_to_stop = end_date.Value;
			DialogResult = DialogResult.OK;
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Keeps end_repeat unchecked and both end controls disabled while repeat is off.
		/// </summary>
		private void repeat_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!repeat.Checked)
			{ 
				end_repeat.Checked = false; 
				end_repeat.Enabled = false;
				end_date.Enabled = false;
			}
			else
			{
				end_repeat.Enabled = true;
				end_date.Enabled = true;
			}
		}

	}
}
