// Stand-in for the program's plug-in steps, which drive a robot controller that is not here.
// Steps.csproj builds this one source as each of the assemblies that DebugLoad names.
using System;
using System.Drawing;
using System.Windows.Forms;
using Flowchart.Activity;

namespace Flowchart.Steps
{
    /// <summary>
    /// A plain step whose BaseName is the name of the assembly that holds it
    /// </summary>
    public class Step : ActivityBase, IActivity
    {
        private int imageIndex = 0;

        private String path = String.Empty;

        private Point location = Point.Empty;

        private Size size = Size.Empty;

        private String hint = String.Empty;

        public String BaseName
        {
            get { return GetType().Assembly.GetName().Name; }
        }

        public String Description
        {
            get { return "Stand-in step"; }
        }

        public String Group
        {
            get { return "Stand-in steps"; }
        }

        public int ImageIndex
        {
            set { imageIndex = value; }

            get { return imageIndex; }
        }

        public String Path
        {
            set { path = value; }

            get { return path; }
        }

        public Point Location
        {
            set { location = value; }

            get { return location; }
        }

        public Size Size
        {
            set { size = value; }

            get { return size; }
        }

        public String Hint
        {
            set { hint = value; }

            get { return hint; }
        }

        public ActivityBase Run()
        {
            return this;
        }

        public Object Clone()
        {
            return MemberwiseClone();
        }

        public DialogResult ShowDialog()
        {
            return DialogResult.None;
        }
    }
}
