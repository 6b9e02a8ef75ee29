using System;

namespace DuneToDo
{
	/// <summary>
	/// A task that joins the task list at when_to_add, and again every repeat_interval days while
	/// repeat is set, until date_to_stop where repeat_stop is set.
	/// </summary>
	public class FutureTask
	{
		public Task task_to_add;
		public DateTime when_to_add;
		public DateTime date_to_stop;
		public bool repeat;
		public bool repeat_stop;
		/// <summary>
		/// In days.
		/// </summary>
		public int repeat_interval;

		public FutureTask()
		{
			task_to_add = new Task();
			when_to_add = DateTime.Now;
			date_to_stop = DateTime.Now;
		}

		/// <summary>
		/// When the task is added and how it repeats, then the task's own details.
		/// </summary>
		public override string ToString()
		{
			string return_string = "Add On: " + when_to_add.ToString() + "\n";
			if (repeat)
			{
				return_string = return_string + "Repeat every " + repeat_interval + " Days\n";
				if (repeat_stop)
				{
					return_string = return_string + "   until " + date_to_stop.ToShortDateString() + "\n";
				}
			}
			return return_string + "\n" + task_to_add.ToString();
		}
	}
}
