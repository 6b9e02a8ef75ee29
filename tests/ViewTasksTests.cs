/*
 * Fills a TaskList with three tasks and checks that ViewTasks lists them, shows the selected one's
 * details and lets the slider set its progress.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace DuneToDo.Tests
{
	public class ViewTasksTests : FormTest
	{
		[Fact]
		public void a_row_a_task_shows_its_details_and_the_slider_sets_its_progress()
		{
			TaskList task_list = new TaskList();
			Task shopping = task("Shopping", 2);
			shopping.sub_list.Add(sub_task("List", true));
			shopping.sub_list.Add(sub_task("Shop", false));
			Task cleaning = task("Cleaning", 2);
			cleaning.sub_list.Add(sub_task("Dust", true));
			Task call = task("Call", 2);
			call.percent_complete = 40;
			task_list.add(shopping);
			task_list.add(cleaning);
			task_list.add(call);
			ViewTasks view = new ViewTasks(task_list);
			view.Show();

			ListBox list = control<ListBox>(view, "list");
			// A task with an unfinished subtask shows it after a colon, as in "Shopping: Shop";
			// Cleaning, whose only subtask is done, shows just its description.
			Assert.Equal(new object[] { "Shopping: Shop", "Cleaning", "Call" }, new System.Collections.ArrayList(list.Items).ToArray());
			list.SelectedIndex = 2;
			Assert.Equal(call.ToString(), control<Label>(view, "label").Text);
			TrackBar bar = control<TrackBar>(view, "bar_complete");
			Assert.Equal(40, bar.Value);
			Assert.True(control<Button>(view, "complete").Enabled);

			// Scrolling writes the slider value back into the selected task's percent_complete.
			scroll(bar, 70);
			Assert.Equal(70, call.percent_complete);
			view.Dispose();
		}
	}
}
