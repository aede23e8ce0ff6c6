using System;
using Extensions.Collections;

namespace Flowchart.Activity
{
    /// <summary>
    /// Common part of a step: its identity, display name and program code. Empty stands for no
    /// activity.
    /// </summary>
    public class ActivityBase
    {
        /// <summary>
        /// The shared instance that stands for "no activity"
        /// </summary>
        public static readonly ActivityBase Empty = new ActivityBase();

        private Guid guid = Guid.NewGuid();

        private String name = String.Empty;

        private StringList programCode = new StringList();

        /// <summary>
        /// Global Unique ID
        /// </summary>
        public Guid GUID
        {
            set { guid = value; }

            get { return guid; }
        }

        /// <summary>
        /// Identification(name) for displaying
        /// </summary>
        public String Name
        {
            set { name = value; }

            get { return name; }
        }

        /// <summary>
        /// Program code of the step
        /// </summary>
        public StringList ProgramCode
        {
            set { programCode = value; }

            get { return programCode; }
        }
    }
}
