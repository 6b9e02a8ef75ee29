/*
 * Opens each editor dialog in turn, drives its controls by name and checks what reaches the edited
 * object. NoteDialog and DueDateDialog change their object only on OK, and GetString returns its
 * text through text_box. The location and catagory editors differ in which rows they list.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;

namespace DuneToDo.Tests
{
	public class DialogTests : FormTest
	{
		[Fact]
		public void note_dialog_writes_the_note_on_ok_only_and_the_prompt_follows_its_box()
		{
			Task edited = task("Buy milk", 2);
			edited.notes = "Old";
			NoteDialog cancelled = new NoteDialog(edited);
			cancelled.Show();
			Assert.Equal("Old", control<TextBox>(cancelled, "textBox1").Text);
			control<TextBox>(cancelled, "textBox1").Text = "New";
			// Cancel after typing must leave notes untouched, since only OK copies the box back.
			click(cancelled, "cancel");
			cancelled.Close();
			Assert.Equal("Old", edited.notes);
			NoteDialog kept = new NoteDialog(edited);
			kept.Show();
			control<TextBox>(kept, "textBox1").Text = "New";
			click(kept, "ok");
			kept.Close();
			Assert.Equal("New", edited.notes);

			// The first argument becomes the window title and the third the text box's starting
			// text.
			GetString prompt = new GetString("Add Sub Task", "Enter the Sub Task title", "Pay");
			prompt.Show();
			Assert.Equal("Add Sub Task", prompt.Text);
			Assert.Equal("Pay", control<TextBox>(prompt, "textBox1").Text);
			control<TextBox>(prompt, "textBox1").Text = "Pay bills";
			click(prompt, "ok");
			prompt.Close();
			Assert.Equal(DialogResult.OK, prompt.DialogResult);
			Assert.Equal("Pay bills", prompt.text_box);
		}

		[Fact]
		public void location_editor_lists_every_location_and_catagory_editor_hides_the_first()
		{
			work_locations.Add("Home");
			work_locations.Add("Work");
			work_catagories.Add("Chores");
			SortedList locations = work_locations.locations;
			ChangeLocationsDialog location_dialog = new ChangeLocationsDialog();
			location_dialog.Show();
			ListBox location_rows = control<ListBox>(location_dialog, "locations_list");
			Assert.Equal(new object[] { "Home", "Work" }, new ArrayList(location_rows.Items).ToArray());
			Assert.False(control<Button>(location_dialog, "delete").Enabled);
			location_rows.SelectedIndex = 0;
			Assert.True(control<Button>(location_dialog, "edit").Enabled);
			Assert.True(control<Button>(location_dialog, "delete").Enabled);
			click(location_dialog, "cancel");
			location_dialog.Close();
			// Cancel leaves the very same SortedList in work_locations, not just an equal one, so
			// the dialog worked on its own copy.
			Assert.Same(locations, work_locations.locations);

			ChangeCatagoriesDialog catagory_dialog = new ChangeCatagoriesDialog();
			catagory_dialog.Show();
			// fresh_start added "Unassigned" first, so only "Chores" is listed here.
			Assert.Equal(new object[] { "Chores" }, new ArrayList(control<ListBox>(catagory_dialog, "catagories_list").Items).ToArray());
			catagory_dialog.Close();
		}

		[Fact]
		public void due_date_dialog_shows_the_due_date_and_writes_it_on_ok_only()
		{
			DueDate due_date = new DueDate();
			due_date.due = new DateTime(2030, 5, 6, 7, 8, 0);
			// Index 1 should select the middle row, "Try not to Miss".
			due_date.due_priority = 1;
			DueDateDialog cancelled = new DueDateDialog(due_date);
			cancelled.Show();
			Assert.Equal(due_date.due, control<DateTimePicker>(cancelled, "date").Value);
			Assert.Equal("Try not to Miss", control<ComboBox>(cancelled, "due_priority").Text);
			// A new DueDate has auto_delete off, so the box starts clear.
			Assert.False(control<CheckBox>(cancelled, "auto_delete").Checked);
			control<ComboBox>(cancelled, "due_priority").SelectedIndex = 2;
			click(cancelled, "cancel");
			cancelled.Close();
			Assert.Equal(1, due_date.due_priority);

			DueDateDialog kept = new DueDateDialog(due_date);
			kept.Show();
			control<DateTimePicker>(kept, "date").Value = new DateTime(2031, 1, 2, 3, 4, 0);
			control<ComboBox>(kept, "due_priority").SelectedIndex = 2;
			control<CheckBox>(kept, "auto_delete").Checked = true;
			click(kept, "ok");
			kept.Close();
			Assert.Equal(DialogResult.OK, kept.DialogResult);
			Assert.Equal(new DateTime(2031, 1, 2, 3, 4, 0), due_date.due);
			Assert.Equal(2, due_date.due_priority);
			Assert.True(due_date.auto_delete);
			// The dialog never sets has_due_date, so it stays false from the constructor even
			// after OK.
			Assert.False(due_date.has_due_date);
		}
	}
}
