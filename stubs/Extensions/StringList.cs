// Stand-in for the maker's Extensions library: only the members that Flowchart calls.
using System;
using System.Collections.Generic;

namespace Extensions.Collections
{
    /// <summary>
    /// A list of strings
    /// </summary>
    public class StringList : List<String>
    {
        /// <summary>
        /// Index of the first item that occurs within text, or -1
        /// </summary>
        public static int PartialMatch(String[] items, String text)
        {
            return Array.FindIndex(items, item => text.Contains(item));
        }

        /// <summary>
        /// Each item once, in first-seen order
        /// </summary>
        public String[] UniqueItemStrings()
        {
            HashSet<String> seen = new HashSet<String>();
            return FindAll(item => seen.Add(item)).ToArray();
        }

        public String[] ToStringArray()
        {
            return ToArray();
        }
    }
}
