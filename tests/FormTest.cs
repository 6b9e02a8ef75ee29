using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share work_locations and work_catagories, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DuneToDo.Tests
{
	/// <summary>
	/// Starts each test with the lists the program has at start (no locations, only "Unassigned")
	/// and sets the static lists back afterwards.
	/// </summary>
	public class FormTest : IDisposable
	{
		private SortedList saved_locations = work_locations.locations;
		private int saved_location_index = work_locations.index;
		private SortedList saved_catagories = work_catagories.catagories;
		private int saved_catagory_index = work_catagories.index;

		public FormTest()
		{
			fresh_start();
		}

		public void Dispose()
		{
			work_locations.locations = saved_locations;
			work_locations.index = saved_location_index;
			work_catagories.catagories = saved_catagories;
			work_catagories.index = saved_catagory_index;
		}

		protected static void fresh_start()
		{
			work_locations.locations = new SortedList();
			work_locations.index = 0;
			work_catagories.catagories = new SortedList();
			work_catagories.index = 0;
			work_catagories.Add("Unassigned");
		}

		protected static T control<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls[name];
		}

		protected static void click(Form form, string name)
		{
			control<Button>(form, name).PerformClick();
		}

		/// <summary>
		/// Raises Scroll as a user's drag of the slider does.
		/// </summary>
		protected static void scroll(TrackBar bar, int value)
		{
			bar.Value = value;
			typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(bar, new object[] { EventArgs.Empty });
		}

		protected static string temp_file()
		{
			return Path.Combine(Path.GetTempPath(), "dunetodo-" + Guid.NewGuid().ToString("N") + ".dat");
		}

		protected static Task task(string description, int priority)
		{
			Task new_task = new Task();
			new_task.description = description;
			new_task.priority = priority;
			return new_task;
		}

		protected static SubTask sub_task(string name, bool completed)
		{
			SubTask new_sub_task = new SubTask();
			new_sub_task.name = name;
			new_sub_task.completed = completed;
			return new_sub_task;
		}
	}
}
