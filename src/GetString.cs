/*
 * Asks the user for one line of text. The constructor keeps a title, a prompt and the starting
 * text, and Load shows them. Every edit is copied to the public text_box field, which the caller
 * reads after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DuneToDo
{
	/// <summary>
	/// Summary description for GetString.
	/// </summary>
	public class GetString : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;

		private string title;
		private string label;
		/// <summary>
		/// Changes with each edit, so it holds edited text even after Cancel; DialogResult tells
		/// whether to use it.
		/// </summary>
		public string text_box;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;



		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GetString(string set_title, string set_label, string set_text_box)
		{

			// Held until Load because the controls exist only after InitializeComponent, which
			// fills them with placeholder text.
			title = set_title;
			label = set_label;
			text_box = set_text_box;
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
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 48);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(288, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "textBox1";
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(16, 80);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(136, 24);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(176, 80);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(128, 23);
			this.cancel.TabIndex = 2;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// GetString
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(328, 119);
			this.ControlBox = false;
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "GetString";
			this.Text = "GetString";
			this.Load += new System.EventHandler(this.GetString_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void GetString_Load(object sender, System.EventArgs e)
		{
			Text = title;
			label1.Text = label;
			textBox1.Text = text_box;
			textBox1.Focus();
		}

		private void ok_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps text_box in step with the box; this also fires when Load sets the starting
			// text.
			text_box = textBox1.Text;
		}

	}
}
