/*
 * Wraps an untyped ArrayList so callers can add, read, remove and count FutureTask entries by
 * index.
 */
using System.Collections;
namespace DuneToDo
{
	/// <summary>
	/// Summary description for FutureTaskList.
	/// </summary>
	public class FutureTaskList
	{
		private ArrayList list;
		public FutureTaskList()
		{
			list = new ArrayList();
		}
		public FutureTaskList(FutureTaskList set_list)
		{
			// Adding to or removing from the copy leaves set_list unchanged.
			list = new ArrayList(set_list.list);
		}
		public void add(FutureTask the_task) { list.Add(the_task); }
		public FutureTask at(int i) { return (FutureTask)list[i]; }
		public void clear() { list.Clear(); }
		public int count() { return list.Count; }
		public void removeAt(int i) { list.RemoveAt(i); }
	}
}
