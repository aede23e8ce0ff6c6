using System;
using Extensions.Collections;

namespace Flowchart.Activity
{
    /// <summary>
    /// A link from a source step to the step with DestGUID. Address starts at -1 until it is
    /// calculated.
    /// </summary>
    public class ActivityRoute
    {
        /// <summary>
        /// Identification for displaying
        /// </summary>
        private String name = String.Empty;

        /// <summary>
        /// destination(target)
        /// </summary>
        private Guid destGuid = Guid.Empty;

        /// <summary>
        /// source of the activity
        /// </summary>
        private ActivityBase activity = ActivityBase.Empty;

        /// <summary>
        /// Address lastly calculated
        /// </summary>
        private int address = -1;

        private int offsetAddress = 0;

        public ActivityRoute()
        {
            // The default constructor uses a fresh ActivityBase rather than Empty, so GUID and
            // ProgramCode read through to that object.
            activity = new ActivityBase();
        }

        public ActivityRoute(ActivityBase activityBase)
        {
            activity = activityBase;

            // Name property is required for table display
            if (activity !=  ActivityBase.Empty)
            {
                try
                {
                    // If the activity is not an IActivity, the cast gives null and the call
                    // throws. The catch then falls back to ActivityBase.Name.
                    name = (activity as IActivity).BaseName;
                }
                catch
                {
                    name = activity.Name;
                }
            }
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
        /// Guid of Activity
        /// </summary>
        public Guid GUID
        {
            // The setter writes straight to the activity, even when it is ActivityBase.Empty.
            set { activity.GUID = value; }

            get 
            {
                Guid id = Guid.Empty;

                // Reading the GUID of the Empty activity yields Guid.Empty.
                if (activity != ActivityBase.Empty) id = activity.GUID;

                return id; 
            }
        }

        /// <summary>
        /// Guid of Destination
        /// </summary>
        public Guid DestGUID
        {
            set { destGuid = value; }

            get { return destGuid; }
        }

        /// <summary>
        /// Source property
        /// </summary>
        public ActivityBase Activity
        {
            set { activity = value; }

            get { return activity; }
        }

        /// <summary>
        /// Address property(Nouse)
        /// </summary>
        public int Address
        {
            set { address = value; }

            get { return address; }
        }

        public int OffsetAddress
        {
            set { offsetAddress = value; }

            get { return offsetAddress; }
        }

        /// <summary>
        /// Source File's ProgramCode
        /// </summary>
        public StringList ProgramCode
        {
            get
            {
                // Returns null instead of a list when there is no real source activity.
                if (activity != ActivityBase.Empty) return activity.ProgramCode; else return null;
            }
        }
    }
}
