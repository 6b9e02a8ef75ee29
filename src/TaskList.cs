using System;
using System.Collections;

namespace DuneToDo
{
	/// <summary>
	/// This class contains the to-do information for a single task.
	/// </summary>
	public class Task
	{
		/// <summary>
		/// A short, descriptive title for the task.
		/// </summary>
		public string description;

		/// <summary>
		/// A (possibly blank) slightly longer descriptive text for the task.
		/// </summary>
		public string notes;

		/// <summary>
		/// a nullble due date
		/// </summary>
		public DueDate due_date;

		/// <summary>
		/// Indicates the time that this task was created.
		/// </summary>
		public DateTime created;

		/// <summary>
		/// A list of what locations are acceptable for getting work done on this task.
		/// </summary>
		public work_locations locations;

		/// <summary>
		/// The catagory for this task.
		/// </summary>
		public work_catagories catagory;

		/// <summary>
		/// The priority ranking for this task.
		/// </summary>
		public int priority;

		/// <summary>
		/// Holds SubTask objects; ToString and the editor cast each element to SubTask.
		/// </summary>
		public ArrayList sub_list; //The sub tasks for this task.
		public int percent_complete; //not implemented
		/// <summary>
		/// In minutes. ToString shows 135 as "2 Hr 15 Min" and 120 as "2 Hr ".
		/// </summary>
		public int min_unit; //an estimate of how long one must work on this task.
		public bool done; //Used in sorting tasks, irrelevant after sorting


		/// <summary>
		/// The default contstructor.
		/// Creates a blank Task with some initializations for the other classes
		///   as well.  This constructor should be used when adding a new Task,
		///   and changing the defaults if neccessary afterward.
		/// </summary>
		public Task()
		{
			description = "";
			// Priority is an index into the editor's priority list: 0 "Not Important" up to 4
			// "ASAP".
			priority = (int)priorities.normal_priority;
			sub_list = new ArrayList();
			locations = new work_locations();
			catagory = new work_catagories();
			notes = "";
			due_date = new DueDate();
			done = false;
			// Stamped at construction, so a new task records when it was added.
			created = DateTime.Now;
		}

		/// <summary>
		/// The copy constructor.
		/// Creates a copy of a task.
		/// </summary>
		/// <param name="set_task">The task to be copied.</param>
		public Task(Task set_task)
		{
			description = set_task.description;
			// Due date, locations and category get new objects, so edits to the copy leave the
			// source's objects untouched.
			due_date = new DueDate(set_task.due_date);
			locations = new work_locations(set_task.locations);
			catagory = new work_catagories(set_task.catagory);
			priority = set_task.priority;
			// Each SubTask is copied too, so ticking a sub-task of the copy leaves the source's alone.
			sub_list = new ArrayList();
			for (int i = 0; i < set_task.sub_list.Count; i++)
			{
				sub_list.Add(new SubTask((SubTask)set_task.sub_list[i]));
			}
			notes = set_task.notes;
			min_unit = set_task.min_unit;
			done = set_task.done;
			created = set_task.created;
		}

		/// <summary>
		/// Provides a string Representation of this task.
		/// </summary>
		/// <returns>A pretty display string representation of this task.</returns>
		public override string ToString()
		{
			string return_string = "";

			return_string = return_string + "Title: " + description + "\n\n";

			return_string = return_string + "Priority:  ";
			// Values outside the five priorities leave the line blank after "Priority:".
			switch (priority)
			{
				case (int)priorities.no_priority:
					return_string = return_string + "Not Important\n\n";
					break;
				case (int)priorities.low_priority:
					return_string = return_string + "Low Priority\n\n";
					break;
				case (int)priorities.normal_priority:
					return_string = return_string + "Medium Priority\n\n";
					break;
				case (int)priorities.high_priority:
					return_string = return_string + "High Priority\n\n";
					break;
				case (int)priorities.ASAP:
					return_string = return_string + "ASAP\n\n";
					break;
			}

			// The category is looked up by key, so it must still exist in
			// work_catagories.catagories.
			return_string = return_string + "Catagory: " + work_catagories.catagories[catagory.catagory] + "\n\n";

			return_string = return_string + "Created: " + created.ToShortDateString() + "\n";

			if (due_date.has_due_date)
			{
				return_string = return_string + "Due Date: \n";
				return_string = return_string + "   " + due_date.due.ToString() + "\n";
				return_string = return_string + "   ";
				switch (due_date.due_priority)
				{
					case (int)priorities.no_priority:
						return_string = return_string + "Can be Missed\n";
						break;
					case (int)priorities.low_priority:
						return_string = return_string + "Try not to Miss\n";
						break;
					case (int)priorities.normal_priority:
						return_string = return_string + "Can not Miss\n";
						break;
				}
				if (due_date.auto_delete)
				{
					return_string = return_string + "   Task set to Auto Delete\n";
				}

				else
				{
					return_string = return_string + "   Task not set to Auto Delete\n";
				}
				return_string = return_string + "\n";
			}
			if (locations.good_locations.Count > 0)
			{
				return_string = return_string + "Task Work Locations:\n";
				for (int i = 0; i < locations.good_locations.Count; i++)
				{
					// Each stored location is a key into work_locations.locations, not a display
					// name.
					return_string = return_string + "     " + work_locations.locations[locations.good_locations[i]] + "\n";
				}
				return_string = return_string + "\n";
			}

			if (min_unit != 0)
			{
				return_string = return_string + "Minium Work Time: ";
				// The hours part appears only from 60 minutes up, and the minutes part only when
				// it is non-zero. For example, 45 gives "45 Min" and 60 gives "1 Hr ".
				if (min_unit >= 60)
				{
					return_string = return_string + min_unit / 60 + " Hr ";
				}
				if (min_unit % 60 != 0)
				{
					return_string = return_string + min_unit % 60 + " Min";
				}
				return_string = return_string + "\n\n";
			}
			if (sub_list.Count != 0)
			{
				return_string = return_string + "Sub Tasks:\n";
				for (int i = 0; i < sub_list.Count; i++)
				{
					return_string = return_string + "   " + ((SubTask)sub_list[i]).name + "\n";
				}
				return_string = return_string + "\n";
			}
			if (notes != "")
			{
				return_string = return_string + "Notes: \n" + notes + "\n";
			}
			return return_string;
		}
	}

	/// <summary>
	/// A TaskList is just an ArrayList of tasks with a few limiting
	///   access functions (such as at).
	/// </summary>
	public class TaskList
	{
		private ArrayList list;

		//The default constructor.
		//createds an empty task list.
		public TaskList()
		{
			list = new ArrayList();
		}

		//The copy constructor.
		//Makes a copy of new_task_list
		public TaskList(TaskList new_task_list)
		{
			// Copies the list only. Both lists refer to the same Task objects, so editing a task
			// shows up in both.
			list = new ArrayList(new_task_list.list);
		}
		//At returns the the ith Task in this Task List.
		public Task at(int i)
		{
			// Throws if i is outside 0..count()-1.
			return (Task)list[i];
		}

		//the number of tasks in this Task List.
		public int count()
		{
			return list.Count;
		}

		//Empties this Task List.
		public void clear()
		{
			list.Clear();
		}

		//Adds a Task to this Task List.
		public void add(Task the_task)
		{
			list.Add(the_task);
		}

		//Removes a Task from this Task List at index i.
		public void removeAt(int i)
		{
			list.RemoveAt(i);
		}

		//Inserts a Task in this Task List at index i
		public void insertAt(int i, Task the_task)
		{
			// i may equal count(), which appends the task at the end.
			list.Insert(i, the_task);
		}
	}
}
