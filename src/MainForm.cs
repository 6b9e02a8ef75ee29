using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DuneToDo
{
	/// <summary>
	/// The main window. It holds the program's one TaskList and FutureTaskList, loaded from the
	/// data file at start and saved to it when the window closes, and opens the other windows on
	/// them.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button tasks;
		private System.Windows.Forms.Button future_tasks;
		private System.Windows.Forms.Button agenda;
		private System.Windows.Forms.Button export;
		private TaskList task_list;
		private FutureTaskList future_task_list;
		private LoadSave load_save;
		private string data_file;
		private ViewTasks view_tasks;
		private ViewFutureTasks view_future_tasks;
		private System.ComponentModel.Container components = null;

		[STAThread]
		static void Main()
		{
			// The splash stays up while the data file is loaded.
			SplashScreen splash = new SplashScreen();
			splash.Show();
			Application.DoEvents();
			MainForm main_form = new MainForm("DuneToDo.dat");
			splash.Close();
			Application.Run(main_form);
		}

		public MainForm(string set_data_file)
		{
			data_file = set_data_file;
			task_list = new TaskList();
			future_task_list = new FutureTaskList();
			load_save = new LoadSave();
			load_save.load(data_file, task_list, future_task_list);
			update_lists(task_list, future_task_list);
			view_tasks = new ViewTasks(task_list);
			view_future_tasks = new ViewFutureTasks(future_task_list);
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
			this.tasks = new System.Windows.Forms.Button();
			this.future_tasks = new System.Windows.Forms.Button();
			this.agenda = new System.Windows.Forms.Button();
			this.export = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// tasks
			this.tasks.Location = new System.Drawing.Point(16, 16);
			this.tasks.Name = "tasks";
			this.tasks.Size = new System.Drawing.Size(136, 32);
			this.tasks.TabIndex = 0;
			this.tasks.Text = "Tasks...";
			this.tasks.Click += new System.EventHandler(this.tasks_Click);
			// future_tasks
			this.future_tasks.Location = new System.Drawing.Point(16, 56);
			this.future_tasks.Name = "future_tasks";
			this.future_tasks.Size = new System.Drawing.Size(136, 32);
			this.future_tasks.TabIndex = 1;
			this.future_tasks.Text = "Future Tasks...";
			this.future_tasks.Click += new System.EventHandler(this.future_tasks_Click);
			// agenda
			this.agenda.Location = new System.Drawing.Point(16, 96);
			this.agenda.Name = "agenda";
			this.agenda.Size = new System.Drawing.Size(136, 32);
			this.agenda.TabIndex = 2;
			this.agenda.Text = "Agenda...";
			this.agenda.Click += new System.EventHandler(this.agenda_Click);
			// export
			this.export.Location = new System.Drawing.Point(16, 136);
			this.export.Name = "export";
			this.export.Size = new System.Drawing.Size(136, 32);
			this.export.TabIndex = 3;
			this.export.Text = "Export...";
			this.export.Click += new System.EventHandler(this.export_Click);
			// MainForm
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(168, 184);
			this.Controls.Add(this.export);
			this.Controls.Add(this.agenda);
			this.Controls.Add(this.future_tasks);
			this.Controls.Add(this.tasks);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "DuneToDo";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds the future tasks whose time has come to the task list, then removes the tasks that
		/// are done or past a due date set to auto delete. At most one copy per future task.
		/// </summary>
		static public void update_lists(TaskList task_list, FutureTaskList future_task_list)
		{
			for (int i = 0; i < future_task_list.count(); i++)
			{
				FutureTask future_task = future_task_list.at(i);
				if (future_task.when_to_add <= DateTime.Now)
				{
					// A copy, so each time it comes due gets its own task and sub-tasks.
					Task add_this = new Task(future_task.task_to_add);
					add_this.created = DateTime.Now;
					task_list.add(add_this);
					future_task.when_to_add = future_task.when_to_add.AddDays(future_task.repeat_interval);
					if (!future_task.repeat || (future_task.repeat_stop && future_task.when_to_add > future_task.date_to_stop))
					{
						future_task_list.removeAt(i);
						i--;
					}
				}
			}
			for (int i = 0; i < task_list.count(); i++)
			{
				DueDate due_date = task_list.at(i).due_date;
				if (task_list.at(i).done || (due_date.has_due_date && due_date.auto_delete && due_date.due < DateTime.Now))
				{
					task_list.removeAt(i);
					i--;
				}
			}
		}

		// Not on a timer, so no rows are removed under an open tasks window.
		private void MainForm_Activated(object sender, System.EventArgs e)
		{
			update_lists(task_list, future_task_list);
		}

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			load_save.save(data_file, task_list, future_task_list);
		}

		private void tasks_Click(object sender, System.EventArgs e)
		{
			view_tasks.Show();
			view_tasks.Activate();
		}

		private void future_tasks_Click(object sender, System.EventArgs e)
		{
			view_future_tasks.Show();
			view_future_tasks.Activate();
		}

		private void agenda_Click(object sender, System.EventArgs e)
		{
			new Agenda(task_list).Show();
		}

		private void export_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog save_dialog = new SaveFileDialog();
			save_dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			if (save_dialog.ShowDialog() == DialogResult.OK)
			{
				load_save.export(save_dialog.FileName, task_list);
			}
		}
	}
}
