/*
 * Defines what each step class must provide: ActivityInfo finds public concrete classes
 * implementing it, creates them with no arguments, sets Path and keys them by BaseName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Extensions.Collections;

namespace Flowchart.Activity
{
    public interface IActivity
    {
        [Category("Data"), Description("Base Name")]
        String BaseName { get; }

        [Category("Data"), Description("Detailed Eplanation")]
        String Description { get; }
        [Category("Data"), Description("Group")]
        String Group { get; }
        /// <summary>
        /// Browsable(false) hides ImageIndex from a property grid, and ReadOnly(true) below shows
        /// GUID and Path there without letting the grid edit them.
        /// </summary>
        [Browsable(false)]
        int ImageIndex { get; set; }
        [Category("Data"), Description("Global Unique ID"), ReadOnly(true)]
        Guid GUID { get; set; }
        [Category("Data"), Description("Dll Path"), ReadOnly(true)]
        String Path { get; set; }
        Point Location { get; set; }
        Size Size { get; set; }
        StringList ProgramCode { set; get; }
        String Hint { get; set; }
        ActivityBase Run();
        Object Clone();
        DialogResult ShowDialog();
    }

}
