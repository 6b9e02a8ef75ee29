/*
 * Maps integer keys to category names in one static sorted table, and each instance holds one key
 * into it. The static constructor stores "Unassigned" under key 0, so a default instance's get
 * returns that name.
 */
using System.Collections;

namespace DuneToDo
{
	/// <summary>
	/// Summary description for work_catagories.
	/// </summary>
	public class work_catagories
	{
        static public SortedList catagories;
        static public int index;
        public int catagory;

		public work_catagories()
		{
            catagory = 0;
		}

        public work_catagories( int set_catagory )
        {
            catagory = set_catagory;
        }

        public work_catagories( work_catagories set_work_catagories )
        {
            catagory = set_work_catagories.catagory;
        }

        static work_catagories()
        {
            catagories = new SortedList();
            index = 0;

            // Fixed source of catagories.
            Add( "Unassigned" );
        }

        /// <summary>
        /// Stores the name under the next key and returns that key; right after start-up,
        /// Add("Home") returns 1.
        /// </summary>
        static public int Add( string new_catagory )
        {
            catagories.Add( index, new_catagory );
            index++;
            return (index - 1);
        }

        public string get()
        {
            return catagories[catagory].ToString();
        }
	}
}
