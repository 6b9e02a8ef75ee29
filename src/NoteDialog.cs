/*
 * Edits the notes text of one Task in a multiline box. Load copies task_handle.notes into the box,
 * and OK writes the box back and closes with DialogResult.OK. Cancel closes and leaves the notes
 * unchanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DuneToDo
{
	/// <summary>
	/// Summary description for NoteDialog.
	/// </summary>
	public class NoteDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		/// <summary>
		/// The task whose notes are shown, and replaced only on OK.
		/// </summary>
		private Task task_handle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NoteDialog(Task set_handle)
		{
			task_handle = set_handle;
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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			this.textBox1.AcceptsTab = true;
			this.textBox1.BackColor = System.Drawing.SystemColors.Window;
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(512, 264);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "textBox1";

			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(128, 272);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(112, 24);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(264, 272);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(112, 24);
			this.cancel.TabIndex = 2;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// NoteDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(512, 301);
			this.ControlBox = false;
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NoteDialog";
			this.ShowInTaskbar = false;
			this.Text = "Task Notes";
			this.Load += new System.EventHandler(this.NoteDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void ok_Click(object sender, System.EventArgs e)
		{
			// Written before DialogResult is set, so the caller sees the new notes as soon as
			// ShowDialog returns.
			task_handle.notes = textBox1.Text;
			DialogResult = DialogResult.OK;
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void NoteDialog_Load(object sender, System.EventArgs e)
		{
			// Replaces the designer's placeholder text before the dialog appears.
			textBox1.Text = task_handle.notes;
		}

 

	}
}
