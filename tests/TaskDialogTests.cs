/*
 * Drives TaskDialog through its named controls with the shared FormTest helpers, checking that OK
 * copies the edited fields into the Task passed to the constructor and that Cancel leaves that
 * Task unchanged.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace DuneToDo.Tests
{
	public class TaskDialogTests : FormTest
	{
		[Fact]
		public void ok_writes_the_edits_into_the_task()
		{
			work_catagories.Add("Work");
			work_catagories.Add("Home");
			int errands = work_catagories.Add("Errands");
			// The removal happens before the dialog is built, so the category combo is filled from
			// the reduced set; see the row note below.
			work_catagories.catagories.Remove(2);
			work_locations.Add("Home");
			int work = work_locations.Add("Work");
			Task edited = new Task();
			TaskDialog dialog = new TaskDialog(edited);
			dialog.Show();

			control<TextBox>(dialog, "description").Text = "Buy milk";
			// Row 4 of the priority list is expected to match the value of priorities.ASAP.
			control<ComboBox>(dialog, "priority_list").SelectedIndex = 4;
			// The rows are Unassigned, Work, Errands: row 2 is the key of Errands.
			control<ComboBox>(dialog, "catagories_list").SelectedIndex = 2;
			// Row 1 is expected to hold the "Work" location, since the assertion below wants only
			// the key returned for it.
			control<CheckedListBox>(dialog, "locations_list").SetItemChecked(1, true);
			control<TextBox>(dialog, "hr").Text = "2";
			// Hours and minutes are combined into min_unit: 2 * 60 + 15 = 135.
			control<TextBox>(dialog, "mn").Text = "15";
			control<CheckBox>(dialog, "has_due_date").Checked = true;
			control<CheckedListBox>(dialog, "sub_tasks_list").Items.Add("Pay", true);
			click(dialog, "ok");
			dialog.Close();

			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal("Buy milk", edited.description);
			Assert.Equal((int)priorities.ASAP, edited.priority);
			Assert.Equal(errands, edited.catagory.catagory);
			Assert.Contains("Catagory: Errands", edited.ToString());
			Assert.Equal(new object[] { work }, edited.locations.good_locations.ToArray());
			Assert.Equal(135, edited.min_unit);
			Assert.True(edited.due_date.has_due_date);
			Assert.Equal("Pay", ((SubTask)edited.sub_list[0]).name);
			Assert.True(((SubTask)edited.sub_list[0]).completed);
		}

		[Fact]
		public void cancel_leaves_the_task_and_its_due_date_as_they_were()
		{
			Task edited = new Task();
			edited.description = "Buy milk";
			edited.sub_list.Add(sub_task("Pay", false));
			// This string snapshot is compared after Cancel, and the due-date flag and subtask
			// completion are also asserted directly.
			string before = edited.ToString();
			TaskDialog dialog = new TaskDialog(edited);
			dialog.Show();

			control<TextBox>(dialog, "description").Text = "Buy bread";
			control<ComboBox>(dialog, "priority_list").SelectedIndex = 0;
			control<CheckBox>(dialog, "has_due_date").Checked = true;
			control<CheckedListBox>(dialog, "sub_tasks_list").SetItemChecked(0, true);
			click(dialog, "cancel");
			dialog.Close();

			Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
			Assert.Equal(before, edited.ToString());
			Assert.False(edited.due_date.has_due_date);
			Assert.False(((SubTask)edited.sub_list[0]).completed);
		}
	}
}
