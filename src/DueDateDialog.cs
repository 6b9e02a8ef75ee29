/*
 * Shows a DueDate's time, importance and auto delete flag in a picker, a combo box and a check
 * box. They are filled from the handle in the Load handler and copied back in ok_Click;
 * has_due_date is neither shown nor changed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DuneToDo
{
	/// <summary>
	/// Edits a DueDate: the date and time, how much it matters and Auto Delete. The DueDate is
	/// written only in ok_Click, so Cancel leaves it as it was.
	/// </summary>
	public class DueDateDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared with the caller, which sees the new values after OK without any copying back.
		/// </summary>
		private DueDate due_date_handle;
		private System.Windows.Forms.DateTimePicker date;
		private System.Windows.Forms.ComboBox due_priority;
		private System.Windows.Forms.CheckBox auto_delete;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private System.ComponentModel.Container components = null;

		public DueDateDialog(DueDate set_handle)
		{
			due_date_handle = set_handle;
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
			this.date = new System.Windows.Forms.DateTimePicker();
			this.due_priority = new System.Windows.Forms.ComboBox();
			this.auto_delete = new System.Windows.Forms.CheckBox();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// date
			this.date.CustomFormat = "dddd MMMM, dd, yyyy h:mm tt";
			this.date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.date.Location = new System.Drawing.Point(8, 8);
			this.date.Name = "date";
			this.date.Size = new System.Drawing.Size(280, 20);
			this.date.TabIndex = 0;
			// due_priority
			this.due_priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.due_priority.Items.AddRange(new object[] {
															"Can be Missed",
															"Try not to Miss",
															"Can not Miss"});
			this.due_priority.Location = new System.Drawing.Point(16, 40);
			this.due_priority.Name = "due_priority";
			this.due_priority.Size = new System.Drawing.Size(136, 21);
			this.due_priority.TabIndex = 1;
			// auto_delete
			this.auto_delete.Location = new System.Drawing.Point(16, 72);
			this.auto_delete.Name = "auto_delete";
			this.auto_delete.Size = new System.Drawing.Size(136, 24);
			this.auto_delete.TabIndex = 2;
			this.auto_delete.Text = "Auto Delete";
			// ok
			this.ok.Location = new System.Drawing.Point(16, 112);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(104, 32);
			this.ok.TabIndex = 3;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// cancel
			this.cancel.Location = new System.Drawing.Point(160, 112);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(104, 32);
			this.cancel.TabIndex = 4;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// DueDateDialog
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 157);
			this.ControlBox = false;
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.auto_delete);
			this.Controls.Add(this.due_priority);
			this.Controls.Add(this.date);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DueDateDialog";
			this.ShowInTaskbar = false;
			this.Text = "Due Date";
			this.Load += new System.EventHandler(this.DueDateDialog_Load);
			this.ResumeLayout(false);
		}

		private void DueDateDialog_Load(object sender, System.EventArgs e)
		{
			date.Value = due_date_handle.due;
			// The stored value from 0 to 2 picks the combo row directly, so the rows and the
			// values must stay in the same order.
			due_priority.SelectedIndex = due_date_handle.due_priority;
			auto_delete.Checked = due_date_handle.auto_delete;
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			due_date_handle.due = date.Value;
			due_date_handle.due_priority = due_priority.SelectedIndex;
			due_date_handle.auto_delete = auto_delete.Checked;
			DialogResult = DialogResult.OK;
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
