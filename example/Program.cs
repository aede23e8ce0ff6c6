using System;
using Flowchart.Activity;

namespace Flowchart.Example
{
    /// <summary>
    /// Loads the steps of the given folders (or, with -debug, the debug set) and lists them
    /// </summary>
    public class Program
    {
        public static void Main(String[] args)
        {
            ActivityInfo info = new ActivityInfo();

            if (args.Length == 1 && args[0] == "-debug") info.DebugLoad(); else info.Load(args);

            foreach (String name in info.ActivityList)
            {
                IActivity step = (IActivity)info.Items[name];
                Console.WriteLine(name + "\t" + info.ImagePath[name] + "\t" + step.Path);
                foreach (String property in info.PropertyList(step)) Console.WriteLine("  " + property);
            }
        }
    }
}
