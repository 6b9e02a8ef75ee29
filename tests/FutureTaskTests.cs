/*
 * Checks how a FutureTask is shown in the future tasks window and edited in FutureTaskDialog. The
 * list row gives the task's description and the label gives FutureTask.ToString. The dialog copies
 * the date, repeat, interval and end settings on OK.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace DuneToDo.Tests
{
	public class FutureTaskTests : FormTest
	{
		[Fact]
		public void future_tasks_window_shows_when_and_how_a_task_repeats()
		{
			FutureTask weekly = new FutureTask();
			weekly.task_to_add = task("Water plants", 2);
			weekly.when_to_add = new DateTime(2030, 5, 6, 7, 8, 0);
			weekly.repeat = true;
			weekly.repeat_interval = 7;
			weekly.repeat_stop = true;
			weekly.date_to_stop = new DateTime(2030, 8, 1);
			FutureTaskList future_task_list = new FutureTaskList();
			future_task_list.add(weekly);
			ViewFutureTasks view = new ViewFutureTasks(future_task_list);
			view.Show();

			ListBox list = control<ListBox>(view, "list");
			Assert.Equal("Water plants", list.Items[0]);
			list.SelectedIndex = 0;
			// With repeat and repeat_stop both set, the label carries the interval line and the
			// indented until line before the task's own text.
			Assert.Equal("Add On: " + weekly.when_to_add.ToString() + "\nRepeat every 7 Days\n   until "
				+ weekly.date_to_stop.ToShortDateString() + "\n\n" + weekly.task_to_add.ToString(),
				control<Label>(view, "label").Text);
			weekly.repeat_stop = false;
			Assert.DoesNotContain("until", weekly.ToString());
			weekly.repeat = false;
			Assert.DoesNotContain("Repeat", weekly.ToString());
			view.Dispose();
		}

		[Fact]
		public void future_task_editor_writes_the_repeat_on_ok()
		{
			FutureTask future = new FutureTask();
			FutureTaskDialog dialog = new FutureTaskDialog(future);
			dialog.Show();
			// With a new FutureTask, repeat is off and the end option starts disabled.
			Assert.False(control<CheckBox>(dialog, "end_repeat").Enabled);
			control<DateTimePicker>(dialog, "date").Value = new DateTime(2030, 5, 6, 7, 8, 0);
			control<CheckBox>(dialog, "repeat").Checked = true;
			control<TextBox>(dialog, "days").Text = "3";
			control<CheckBox>(dialog, "end_repeat").Checked = true;
			control<DateTimePicker>(dialog, "end_date").Value = new DateTime(2030, 8, 1);
			click(dialog, "ok");
			dialog.Close();

			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal(new DateTime(2030, 5, 6, 7, 8, 0), future.when_to_add);
			Assert.True(future.repeat);
			Assert.Equal(3, future.repeat_interval);
			Assert.True(future.repeat_stop);
			// Only the day is compared, so any time of day the end picker keeps is ignored.
			Assert.Equal(new DateTime(2030, 8, 1), future.date_to_stop.Date);
		}
	}
}
