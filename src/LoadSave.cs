/*
 * Writes the location names, category names, current tasks and future tasks to one binary file,
 * and reads them back in the same order. It also exports current tasks as a readable text report.
 * load must read exactly the fields save writes, type for type and in the same sequence, because
 * the binary data has no markers between fields. Adding a field means changing both methods, and
 * files written before such a change would be misread. Location and category references are stored
 * as positions in the shared work_locations and work_catagories stores.
 */
using System;
using System.IO;

namespace DuneToDo
{
	/// <summary>
	/// Summary description for LoadSave.
	/// </summary>
	public class LoadSave
	{
		public LoadSave()
		{
		}
		public void save(string file_name, TaskList task_list, FutureTaskList future_task_list)
		{
			// FileMode.Create replaces any existing file of that name.
			FileStream fs = new FileStream(file_name ,FileMode.Create, FileAccess.Write);
			BinaryWriter w = new BinaryWriter(fs);
			// Each list is preceded by its count as an Int32 so load knows how many items to read.
			w.Write(work_locations.locations.Count);
			for (int i = 0; i < work_locations.locations.Count; i++)
			{
				w.Write((string)work_locations.locations.GetByIndex(i));
			}
			// Writes the full count although the loop skips entry 0. For example, 3 categories
			// write 3 and then two names, and load's loop starting at 1 reads exactly two.
			w.Write(work_catagories.catagories.Count);
			for (int i = 1; i < work_catagories.catagories.Count; i++) // 0 catagory shouldn't be saved as it is
																// always first and assumed to be belong to general
			{
				w.Write((string)work_catagories.catagories.GetByIndex(i));
			}
			w.Write(task_list.count());
			for (int i = 0; i < task_list.count(); i++)
			{
				w.Write(task_list.at(i).description);
				w.Write(task_list.at(i).notes);
				w.Write(task_list.at(i).due_date.auto_delete);
				// Dates are stored as ToString text and read back with DateTime.Parse, so the
				// round trip relies on both running under a culture that parses that text.
				w.Write(task_list.at(i).created.ToString());
				w.Write(task_list.at(i).due_date.due.ToString());
				w.Write(task_list.at(i).due_date.due_priority);
				w.Write(task_list.at(i).due_date.has_due_date);
				w.Write(task_list.at(i).locations.good_locations.Count);
				for (int j = 0; j < task_list.at(i).locations.good_locations.Count; j++)
				{
					// Each location is stored as the IndexOfKey position of its key, and load adds
					// that number straight back into good_locations.
					w.Write(work_locations.locations.IndexOfKey(task_list.at(i).locations.good_locations[j]));
				}
				// The category is saved as its IndexOfKey position in work_catagories.catagories.
				w.Write(work_catagories.catagories.IndexOfKey(task_list.at(i).catagory.catagory));
				w.Write(task_list.at(i).priority);
				w.Write(task_list.at(i).sub_list.Count);
				for (int j = 0; j < task_list.at(i).sub_list.Count; j++)
				{
					w.Write(((SubTask)task_list.at(i).sub_list[j]).name);
					w.Write(((SubTask)task_list.at(i).sub_list[j]).completed);
				}
				w.Write(task_list.at(i).percent_complete);
				w.Write(task_list.at(i).min_unit);
				w.Write(task_list.at(i).done);
			}
			w.Write(future_task_list.count());
			for (int i = 0; i < future_task_list.count(); i++)
			{
				// A future task record has the same task fields as above, followed by the five
				// FutureTask fields from date_to_stop to when_to_add.
				Task task = future_task_list.at(i).task_to_add;
				w.Write(task.description);
				w.Write(task.notes);
				w.Write(task.due_date.auto_delete);
				w.Write(task.created.ToString());
				w.Write(task.due_date.due.ToString());
				w.Write(task.due_date.due_priority);
				w.Write(task.due_date.has_due_date);
				w.Write(task.locations.good_locations.Count);
				for (int j = 0; j < task.locations.good_locations.Count; j++)
				{
					w.Write(work_locations.locations.IndexOfKey(task.locations.good_locations[j]));
				}
				w.Write(work_catagories.catagories.IndexOfKey(task.catagory.catagory));
				w.Write(task.priority);
				w.Write(task.sub_list.Count);
				for (int j = 0; j < task.sub_list.Count; j++)
				{
					w.Write(((SubTask)task.sub_list[j]).name);
					w.Write(((SubTask)task.sub_list[j]).completed);
				}
				w.Write(task.percent_complete);
				w.Write(task.min_unit);
				w.Write(task.done);
				w.Write(future_task_list.at(i).date_to_stop.ToString());
				w.Write(future_task_list.at(i).repeat);
				w.Write(future_task_list.at(i).repeat_interval);
				w.Write(future_task_list.at(i).repeat_stop);
				w.Write(future_task_list.at(i).when_to_add.ToString());
			}
			// Closing the writer flushes its buffered data into the file.
			w.Close();
			fs.Close();
		}

		public void load(string file_name, TaskList task_list, FutureTaskList future_task_list)
		{
			FileStream fs;
			try
			{
				// If the file is missing, an empty one is opened or created and closed, and the
				// method returns with the lists and stores left as they were.
				fs = new FileStream(file_name ,FileMode.Open, FileAccess.Read);
			}
			catch(System.IO.FileNotFoundException)
			{ // file doesn't exist yet so make it
				fs = new FileStream(file_name ,FileMode.OpenOrCreate, FileAccess.Read);
				fs.Close();
				return;
			}
			BinaryReader r = new BinaryReader(fs);
			int work_locations_count = r.ReadInt32();
			for (int i = 0; i < work_locations_count; i++)
			{
				// Names are appended to the stores as they stand. task_list is cleared below, but
				// future_task_list and the stores are not.
				work_locations.Add(r.ReadString());
			}
			// Reuses the variable for the category count; the loop starts at 1 to match save,
			// which writes every name except entry 0.
			work_locations_count = r.ReadInt32();
			for (int i = 1; i < work_locations_count; i++) // default 0TH catagory is general
			{
				work_catagories.Add(r.ReadString());
			}
			int count = r.ReadInt32();
			task_list.clear();
			for (int i = 0; i < count; i++)
			{
				Task add_this = new Task();
				add_this.description = r.ReadString();
				add_this.notes = r.ReadString();
				add_this.due_date.auto_delete = r.ReadBoolean();
				add_this.created = DateTime.Parse(r.ReadString());
				add_this.due_date.due = DateTime.Parse(r.ReadString());
				add_this.due_date.due_priority = r.ReadInt32();
				add_this.due_date.has_due_date = r.ReadBoolean();
				int good_location_count = r.ReadInt32();
				for (int j = 0; j < good_location_count; j++)
				{
					// Adds the saved position number exactly as save wrote it via IndexOfKey.
					add_this.locations.good_locations.Add(r.ReadInt32());
				}
				add_this.catagory.catagory = r.ReadInt32();
				add_this.priority = r.ReadInt32();
				int sub_list_count = r.ReadInt32();
				for (int j = 0; j < sub_list_count; j++)
				{
					SubTask add_sub = new SubTask();
					add_sub.name = r.ReadString();
					add_sub.completed = r.ReadBoolean();
					add_this.sub_list.Add(add_sub);
				}
				add_this.percent_complete = r.ReadInt32();
				add_this.min_unit = r.ReadInt32();
				add_this.done = r.ReadBoolean();
				task_list.add(add_this);
			}
			count = r.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				Task task = new Task();
				task.description = r.ReadString();
				task.notes = r.ReadString();
				task.due_date.auto_delete = r.ReadBoolean();
				task.created = DateTime.Parse(r.ReadString());
				task.due_date.due = DateTime.Parse(r.ReadString());
				task.due_date.due_priority = r.ReadInt32();
				task.due_date.has_due_date = r.ReadBoolean();
				int good_location_count = r.ReadInt32();
				for (int j = 0; j < good_location_count; j++)
				{
					task.locations.good_locations.Add(r.ReadInt32());
				}
				task.catagory.catagory = r.ReadInt32();
				task.priority = r.ReadInt32();
				int sub_list_count = r.ReadInt32();
				for (int j = 0; j < sub_list_count; j++)
				{
					SubTask add_sub = new SubTask();
					add_sub.name = r.ReadString();
					add_sub.completed = r.ReadBoolean();
					task.sub_list.Add(add_sub);
				}
				task.percent_complete = r.ReadInt32();
				task.min_unit = r.ReadInt32();
				task.done = r.ReadBoolean();
				// The wrapper is built after its task so the five trailing fields are read in
				// save's order.
				FutureTask add_task = new FutureTask();
				add_task.task_to_add = task;
				add_task.date_to_stop = DateTime.Parse(r.ReadString());
				add_task.repeat = r.ReadBoolean();
				add_task.repeat_interval = r.ReadInt32();
				add_task.repeat_stop = r.ReadBoolean();
				add_task.when_to_add = DateTime.Parse(r.ReadString());
				future_task_list.add(add_task);
			}
			r.Close();
			fs.Close();
		}
		public void export(string file_name, TaskList task_list)
		{
			StreamWriter f = File.CreateText(file_name);
			for (int i = 0; i < task_list.count(); i++)
			{
				f.WriteLine("Title: " + task_list.at(i).description);
				// A priority outside the five listed cases writes no priority line.
				switch (task_list.at(i).priority)
				{
					case (int)priorities.no_priority:
						f.WriteLine("Priority: Not Important");
						break;
					case (int)priorities.low_priority:
						f.WriteLine("Priority: Low Priority");
						break;
					case (int)priorities.normal_priority:
						f.WriteLine("Priority: Medium Priority");
						break;
					case (int)priorities.high_priority:
						f.WriteLine("Priority: High Priority");
						break;
					case (int)priorities.ASAP:
						f.WriteLine("Priority: ASAP");
						break;
				}
				// The category name is looked up using the task's catagory value as the key.
				f.WriteLine("Catagory: " + work_catagories.catagories[task_list.at(i).catagory.catagory]);
				if (task_list.at(i).due_date.has_due_date)
				{
					f.WriteLine("Due Date: ");
					f.WriteLine("     " + task_list.at(i).due_date.due.Date.ToString());
					// Only three due priorities are named; any other value writes no line.
					switch (task_list.at(i).due_date.due_priority)
					{
						case (int)priorities.no_priority:
							f.WriteLine("     Can be Missed");
							break;
						case (int)priorities.low_priority:
							f.WriteLine("     Try not to Miss");
							break;
						case (int)priorities.normal_priority:
							f.WriteLine("     Can not Miss");
							break;
					}
					if (task_list.at(i).due_date.auto_delete)
					{
						f.WriteLine("     Task set to Auto Delete");
					}
					else
					{
						f.WriteLine("     Task not set to Auto Delete");
					}
				}
				if (task_list.at(i).locations.good_locations.Count > 0)
				{
					f.WriteLine("Task Work Locations:");
					for (int j = 0; j < task_list.at(i).locations.good_locations.Count; j++)
					{
						f.WriteLine("     " + work_locations.locations[task_list.at(i).locations.good_locations[j]]);
					}
				}
				if (task_list.at(i).min_unit != 0)
				{
					f.WriteLine("Minium Work Time: ");
					// min_unit is split into hours and minutes. For example, 135 gives "2 Hr " and
					// "15 Min", 60 gives only "1 Hr ", and 45 gives only "45 Min".
					if (task_list.at(i).min_unit >= 60)
					{
						f.WriteLine((task_list.at(i).min_unit / 60).ToString() + " Hr ");
					}
					if (task_list.at(i).min_unit % 60 != 0)
					{
						f.WriteLine((task_list.at(i).min_unit % 60).ToString() + " Min");
					}
				}
				if (task_list.at(i).sub_list.Count != 0)
				{
					f.WriteLine("Sub Tasks:");
					for (int j = 0; j < task_list.at(i).sub_list.Count; j++)
					{
						f.WriteLine("   " + ((SubTask)task_list.at(i).sub_list[j]).name);
					}
				}
				// Empty notes are left out of the report.
				if (task_list.at(i).notes != "")
				{
					f.WriteLine("Notes: " + task_list.at(i).notes);
				}

				f.WriteLine("---------------------------------");
			}
			f.Close();
		}
		
	}
}
