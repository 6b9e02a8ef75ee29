using System;

namespace DuneToDo
{
	/// <summary>
	/// The due date of a task, used only while has_due_date is set.
	/// </summary>
	public class DueDate
	{
		public bool has_due_date;
		public DateTime due;
		/// <summary>
		/// 0 "Can be Missed", 1 "Try not to Miss", 2 "Can not Miss".
		/// </summary>
		public int due_priority;
		public bool auto_delete;

		public DueDate()
		{
			has_due_date = false;
			// A DateTimePicker refuses DateTime's default value.
			due = DateTime.Now;
			due_priority = 0;
			auto_delete = false;
		}

		public DueDate(DueDate set_due_date)
		{
			has_due_date = set_due_date.has_due_date;
			due = set_due_date.due;
			due_priority = set_due_date.due_priority;
			auto_delete = set_due_date.auto_delete;
		}
	}
}
