/*
 * Keeps location names in a static table keyed by sequential integers from 0. Each instance owns
 * its own good_locations ArrayList, and the copy constructor gives the new instance a separate
 * list with the same elements.
 */
using System.Collections;

namespace DuneToDo
{
	/// <summary>
	/// Summary description for work_locations.
	/// </summary>
	public class work_locations
	{
        static public SortedList locations = new SortedList();
        static public int index=0;
        public ArrayList good_locations;

		public work_locations()
		{
            good_locations = new ArrayList();
		}

        /// <summary>
        /// Returns the key just used, so the first call returns 0.
        /// </summary>
        static public int Add( string new_location )
        {
            locations.Add( index, new_location );
            index++;
            return (index - 1);
        }

        public work_locations( work_locations set_work_locations )
        {
            good_locations = new ArrayList( set_work_locations.good_locations );
        }

        public string get( int key )
        {
            return locations[key].ToString();
        }
	}
}
