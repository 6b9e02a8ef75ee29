namespace DuneToDo
{
	/// <summary>
	/// The rows of the task editor's priority list. A due date's importance uses the first three.
	/// </summary>
	public enum priorities
	{
		no_priority = 0,
		low_priority = 1,
		normal_priority = 2,
		high_priority = 3,
		ASAP = 4
	}
}
