/*
 * Builds three tasks with different locations, work times and priorities, shows an Agenda on them
 * and checks it through the control names. It covers the ranking, the location and hour/minute
 * filters, the label and slider of a selected task, and deletion from both the list and the
 * TaskList.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;

namespace DuneToDo.Tests
{
	public class AgendaTests : FormTest
	{
		[Fact]
		public void agenda_filters_by_location_and_time_and_ranks_by_score()
		{
			int home = work_locations.Add("Home");
			int work = work_locations.Add("Work");
			Task low = task("Low", (int)priorities.low_priority);
			low.locations.good_locations.Add(home);
			low.min_unit = 30;
			Task high = task("High", (int)priorities.high_priority);
			high.locations.good_locations.Add(work);
			high.min_unit = 120;
			// Created ten days ago and due in one: its score has risen past the high priority.
			Task nearly_due = task("Nearly due", (int)priorities.no_priority);
			nearly_due.created = DateTime.Now.AddDays(-10);
			nearly_due.due_date.has_due_date = true;
			nearly_due.due_date.due = DateTime.Now.AddDays(1);
			nearly_due.due_date.due_priority = 2;
			nearly_due.locations.good_locations.Add(home);
			nearly_due.locations.good_locations.Add(work);
			nearly_due.percent_complete = 20;
			TaskList task_list = new TaskList();
			task_list.add(low);
			task_list.add(high);
			task_list.add(nearly_due);
			Agenda agenda = new Agenda(task_list);
			agenda.Show();
			ListBox list = control<ListBox>(agenda, "list");
			Assert.Equal(new object[] { "Nearly due", "High", "Low" }, new ArrayList(list.Items).ToArray());

			// Row 1 is Home, the first location added; High, kept only for Work, drops out.
			control<ComboBox>(agenda, "location_list").SelectedIndex = 1;
			Assert.Equal(new object[] { "Nearly due", "Low" }, new ArrayList(list.Items).ToArray());
			control<ComboBox>(agenda, "location_list").SelectedIndex = 0;
			// With one hour free, High's 120 minutes no longer fit, while Low's 30 do.
			control<TextBox>(agenda, "hr").Text = "1";
			Assert.Equal(new object[] { "Nearly due", "Low" }, new ArrayList(list.Items).ToArray());
			control<TextBox>(agenda, "mn").Text = "x";
			Assert.Equal("", control<TextBox>(agenda, "mn").Text);
			// Two hours fit all three minimum times, so the list is full again.
			control<TextBox>(agenda, "hr").Text = "2";
			Assert.Equal(3, list.Items.Count);
			// Too large for an int: cleared like other bad text.
			control<TextBox>(agenda, "hr").Text = "99999999999";
			Assert.Equal("", control<TextBox>(agenda, "hr").Text);

			list.SelectedIndex = 0;
			Assert.Equal(nearly_due.ToString(), control<Label>(agenda, "label").Text);
			TrackBar bar = control<TrackBar>(agenda, "bar_complete");
			Assert.Equal(20, bar.Value);
			// The slider's Scroll writes straight into the task, with no OK step.
			scroll(bar, 60);
			Assert.Equal(60, nearly_due.percent_complete);

			Assert.True(control<Button>(agenda, "delete").Enabled);
			// Deleting the selected top row also removes that task from the TaskList given to the
			// Agenda.
			click(agenda, "delete");
			Assert.Equal(2, task_list.count());
			Assert.Equal(new object[] { "High", "Low" }, new ArrayList(list.Items).ToArray());
			agenda.Close();
		}
	}
}
