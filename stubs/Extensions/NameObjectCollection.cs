// Stand-in for the maker's Extensions library: only the members that Flowchart calls.
using System;
using System.Collections.Specialized;

namespace Extensions.Collections
{
    /// <summary>
    /// Values kept under names in the order added. A name may be added more than once.
    /// </summary>
    public class NameObjectCollection : NameObjectCollectionBase
    {
        /// <summary>
        /// All names, in the order added
        /// </summary>
        public String[] AllKeys
        {
            get { return BaseGetAllKeys(); }
        }

        /// <summary>
        /// The first value added under name, or null
        /// </summary>
        public Object this[String name]
        {
            get { return BaseGet(name); }
        }

        public void Add(String name, Object value)
        {
            BaseAdd(name, value);
        }

        public void Clear()
        {
            BaseClear();
        }
    }
}
