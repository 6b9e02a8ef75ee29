namespace DuneToDo
{
	/// <summary>
	/// Summary description for SubTask.
	/// </summary>
	public class SubTask
	{
		public string name;
		/// <summary>
		/// Saved and loaded with the name, but export lists only names.
		/// </summary>
		public bool completed;
		public SubTask()
		{
		}
		public SubTask(SubTask set_sub_task)
		{
			name = set_sub_task.name;
			completed = set_sub_task.completed;
		}
	}
}
