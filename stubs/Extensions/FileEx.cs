// Stand-in for the maker's Extensions library: only the members that Flowchart calls.
using System;
using System.IO;

namespace Extensions.IO
{
    public static class FileEx
    {
        /// <summary>
        /// Full paths of the files directly in folder that match pattern, in name order
        /// </summary>
        public static String[] GetFileList(String folder, String pattern)
        {
            String[] files = Directory.GetFiles(folder, pattern, SearchOption.TopDirectoryOnly);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            return files;
        }
    }
}
