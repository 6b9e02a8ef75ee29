/*
 * Runs the main form and its static update_lists against real temporary files and lists built by
 * hand. The tests check that a missing data file is created empty, and that tasks, future tasks,
 * locations and catagories survive a save, a full start and close of MainForm, and a fresh load.
 * They also check which tasks update_lists adds and drops, and the text layout of an export.
 * fresh_start is called before each load so the static location and catagory lists hold only what
 * the file gives back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DuneToDo.Tests
{
	public class MainFormTests : FormTest
	{
		[Fact]
		public void start_makes_a_missing_data_file_and_exit_saves_it()
		{
			using (SplashScreen splash = new SplashScreen())
			{
				Assert.NotNull(control<PictureBox>(splash, "pictureBox1").Image);
			}
			string file = temp_file();
			MainForm main_form = new MainForm(file);
			// The constructor alone creates the missing file, before any window is shown or
			// closed.
			Assert.True(File.Exists(file));
			Assert.Equal(0, new FileInfo(file).Length);
			main_form.Show();
			// Closing the form saves to the same file, which must then load as two empty lists.
			main_form.Close();

			fresh_start();
			TaskList task_list = new TaskList();
			FutureTaskList future_task_list = new FutureTaskList();
			new LoadSave().load(file, task_list, future_task_list);
			Assert.Equal(0, task_list.count());
			Assert.Equal(0, future_task_list.count());
			File.Delete(file);
		}

		[Fact]
		public void tasks_future_tasks_locations_and_catagories_come_back_after_a_restart()
		{
			work_locations.Add("Old");
			work_locations.Add("Home");
			int work = work_locations.Add("Work");
			// Removing key 0 here and key 1 below leaves gaps among the keys the task points to,
			// so comparing with shown catches a reload that renumbers entries.
			work_locations.locations.Remove(0);
			work_catagories.Add("Chores");
			int errands = work_catagories.Add("Errands");
			work_catagories.catagories.Remove(1);
			DateTime due = new DateTime(2030, 5, 6, 7, 8, 9);

			Task saved = task("Buy milk", 4);
			saved.notes = "Semi-skimmed";
			saved.due_date.has_due_date = true;
			saved.due_date.due = due;
			saved.due_date.due_priority = 2;
			saved.due_date.auto_delete = true;
			saved.locations.good_locations.Add(work);
			saved.catagory.catagory = errands;
			saved.sub_list.Add(sub_task("Go", true));
			saved.sub_list.Add(sub_task("Pay", false));
			saved.percent_complete = 40;
			saved.min_unit = 135;
			TaskList task_list = new TaskList();
			task_list.add(saved);
			FutureTask future = new FutureTask();
			future.task_to_add = task("Water plants", 1);
			future.when_to_add = due;
			future.date_to_stop = due.AddDays(30);
			future.repeat = true;
			future.repeat_stop = true;
			future.repeat_interval = 7;
			FutureTaskList future_task_list = new FutureTaskList();
			future_task_list.add(future);
			string shown = saved.ToString();
			string file = temp_file();
			new LoadSave().save(file, task_list, future_task_list);

			// A start and an exit of the program, then a new start.
			fresh_start();
			// Due in 2030, the task is not auto deleted and the future task is not yet added by
			// update_lists, so both reach the save on close unchanged.
			MainForm main_form = new MainForm(file);
			main_form.Show();
			main_form.Close();
			fresh_start();
			task_list = new TaskList();
			future_task_list = new FutureTaskList();
			new LoadSave().load(file, task_list, future_task_list);
			File.Delete(file);

			Assert.Equal(new object[] { "Home", "Work" }, new System.Collections.ArrayList(work_locations.locations.Values).ToArray());
			Assert.Equal(new object[] { "Unassigned", "Errands" }, new System.Collections.ArrayList(work_catagories.catagories.Values).ToArray());
			Assert.Equal(1, task_list.count());
			Task loaded = task_list.at(0);
			// Comparing with the text taken before the save checks every field that ToString
			// shows.
			Assert.Equal(shown, loaded.ToString());
			Assert.Equal(due, loaded.due_date.due);
			Assert.True(loaded.due_date.auto_delete);
			Assert.Equal(2, loaded.due_date.due_priority);
			Assert.True(((SubTask)loaded.sub_list[0]).completed);
			Assert.False(((SubTask)loaded.sub_list[1]).completed);
			Assert.Equal(40, loaded.percent_complete);
			Assert.Equal(1, future_task_list.count());
			FutureTask loaded_future = future_task_list.at(0);
			Assert.Equal("Water plants", loaded_future.task_to_add.description);
			Assert.Equal(due, loaded_future.when_to_add);
			Assert.Equal(due.AddDays(30), loaded_future.date_to_stop);
			Assert.True(loaded_future.repeat);
			Assert.True(loaded_future.repeat_stop);
			Assert.Equal(7, loaded_future.repeat_interval);
		}

		[Fact]
		public void due_future_tasks_join_the_list_and_finished_tasks_leave_it()
		{
			DateTime start = DateTime.Now;
			FutureTaskList future_task_list = new FutureTaskList();
			FutureTask once = new FutureTask();
			once.task_to_add = task("Once", 2);
			once.when_to_add = start.AddMinutes(-1);
			FutureTask weekly = new FutureTask();
			weekly.task_to_add = task("Weekly", 2);
			weekly.task_to_add.sub_list.Add(sub_task("Kitchen", false));
			weekly.when_to_add = start.AddMinutes(-1);
			weekly.repeat = true;
			weekly.repeat_interval = 7;
			FutureTask last = new FutureTask();
			last.task_to_add = task("Last", 2);
			last.when_to_add = start.AddMinutes(-1);
			last.repeat = true;
			last.repeat_interval = 7;
			last.repeat_stop = true;
			last.date_to_stop = start.AddDays(1);
			FutureTask later = new FutureTask();
			later.task_to_add = task("Later", 2);
			later.when_to_add = start.AddDays(1);
			future_task_list.add(once);
			future_task_list.add(weekly);
			future_task_list.add(last);
			future_task_list.add(later);

			TaskList task_list = new TaskList();
			Task done = task("Done", 2);
			done.done = true;
			Task expired = task("Expired", 2);
			expired.due_date.has_due_date = true;
			expired.due_date.auto_delete = true;
			expired.due_date.due = start.AddMinutes(-1);
			Task overdue = task("Overdue", 2);
			overdue.due_date.has_due_date = true;
			overdue.due_date.due = start.AddMinutes(-1);
			Task not_due = task("Not due", 2);
			not_due.due_date.has_due_date = true;
			not_due.due_date.auto_delete = true;
			not_due.due_date.due = start.AddDays(1);
			Task no_due_date = task("No due date", 2);
			no_due_date.due_date.auto_delete = true;
			no_due_date.due_date.due = start.AddMinutes(-1);
			task_list.add(done);
			task_list.add(expired);
			task_list.add(overdue);
			task_list.add(not_due);
			task_list.add(no_due_date);

			// Done goes because it is done, and Expired because its due date is past and set to
			// auto delete. Overdue stays because it lacks auto delete, and No due date stays since
			// has_due_date is false. Once is added and dropped because it does not repeat, and
			// Weekly is added and moved on seven days. Last is added and dropped because its next
			// time, a minute short of seven days on, is past its stop date one day on. Later is
			// not yet due.
			MainForm.update_lists(task_list, future_task_list);

			string[] descriptions = new string[task_list.count()];
			for (int i = 0; i < task_list.count(); i++)
			{
				descriptions[i] = task_list.at(i).description;
			}
			// The kept tasks stay in their order, and the copies follow in the order of the future
			// list.
			Assert.Equal(new string[] { "Overdue", "Not due", "No due date", "Once", "Weekly", "Last" }, descriptions);
			Assert.Equal(2, future_task_list.count());
			Assert.Same(weekly, future_task_list.at(0));
			Assert.Same(later, future_task_list.at(1));
			// The next time counts from the old add time, not from now.
			Assert.Equal(start.AddMinutes(-1).AddDays(7), weekly.when_to_add);
			Task copy = task_list.at(4);
			Assert.NotSame(weekly.task_to_add, copy);
			Assert.True(copy.created >= start);
			((SubTask)copy.sub_list[0]).completed = true;
			Assert.False(((SubTask)weekly.task_to_add.sub_list[0]).completed);

			// Nothing has come due since, so a second pass adds nothing.
			MainForm.update_lists(task_list, future_task_list);
			Assert.Equal(6, task_list.count());
		}

		[Fact]
		public void export_writes_the_task_list_as_text()
		{
			int errands = work_catagories.Add("Errands");
			int shop = work_locations.Add("Shop");
			Task saved = task("Buy milk", 3);
			saved.catagory.catagory = errands;
			saved.locations.good_locations.Add(shop);
			saved.due_date.has_due_date = true;
			saved.due_date.due = new DateTime(2030, 5, 6, 7, 8, 9);
			saved.due_date.due_priority = 1;
			saved.min_unit = 135;
			saved.sub_list.Add(sub_task("Pay", false));
			saved.notes = "Semi-skimmed";
			TaskList task_list = new TaskList();
			task_list.add(saved);
			task_list.add(task("Call", 0));
			string file = temp_file();

			// The 135 minutes split into 2 hours and 15 minutes, priority 3 prints as "High
			// Priority" and 0 as "Not Important", and due_priority 1 prints as its dialog row.
			// Only the date part of the due time is written, so 7:08:09 is dropped.
			new LoadSave().export(file, task_list);

			string[] lines = File.ReadAllLines(file);
			File.Delete(file);
			// The second task has no due date, locations, work time, sub tasks or notes, so only
			// its title, priority and catagory lines appear, and its catagory shows as the
			// "Unassigned" entry that fresh_start made.
			Assert.Equal(new string[] {
				"Title: Buy milk", "Priority: High Priority", "Catagory: Errands", "Due Date: ",
				"     " + new DateTime(2030, 5, 6).ToString(), "     Try not to Miss", "     Task not set to Auto Delete",
				"Task Work Locations:", "     Shop", "Minium Work Time: ", "2 Hr ", "15 Min", "Sub Tasks:", "   Pay",
				"Notes: Semi-skimmed", "---------------------------------",
				"Title: Call", "Priority: Not Important", "Catagory: Unassigned", "---------------------------------" }, lines);
		}
	}
}
