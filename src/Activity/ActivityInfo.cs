/*
 * Scans folders for DLLs, creates an instance of every public concrete class that implements
 * IActivity, and keeps one instance per BaseName in Items. Alongside it keeps an icon index per
 * BaseName in ImagePath and the icons themselves in three image lists. Load rebuilds all of this
 * from scratch: it merges the given folders into LoadPath, clears the collections, puts the
 * default icon at index 0 of each list, then walks each DLL. The image lists are static, so every
 * ActivityInfo shares them, and a Load on one instance replaces the icons seen through all others.
 * DebugLoad fills Items from assemblies loaded by name instead, and PropertyList reports an
 * activity's public properties as text.
 */
using System;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using Extensions;
using Extensions.IO;
using Extensions.Collections;
using Flowchart.Properties;

namespace Flowchart.Activity
{
    /// <summary>
    /// Activity's Cluster
    /// </summary>
    public class ActivityInfo
    {
        /// <summary>
        /// Static and shared by every instance, so each constructor call re-applies size,
        /// transparency and depth to these same lists.
        /// </summary>
        static ImageList smallImageList = new ImageList();
        static ImageList stateImageList = new ImageList();
        static ImageList largeImageList = new ImageList();
        private NameObjectCollection items = new NameObjectCollection();

        /// <summary>
        /// Browsable(false) keeps Items out of a property grid; a collection assigned here is the
        /// one that Load later clears and refills.
        /// </summary>
        [Browsable(false)]
        public NameObjectCollection Items
        {
            set { items = value; }

            get { return items; }
        }

        /// <summary>
        /// Key－ActivityのBaseName
        /// Value－object(IActivity)
        /// </summary>
        public String[] ActivityList
        {
            // Keys are the BaseName of each loaded activity, the same keys that ImagePath uses.
            get { return items.AllKeys; }
        }

        public string Dump
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // One BaseName per line, each followed by a line break; the result is empty when
                // nothing is loaded.
                foreach (string name in items.AllKeys) sb.AppendLine(name);
                return sb.ToString();
            }
        }


        private ArrayList copyBuffer = new ArrayList();

        public ArrayList CopyBuffer
        {
            set { copyBuffer = value; }

            get { return copyBuffer; }
        }

        /// <summary>
        /// Starts empty, so a first Load call without a folder argument shows the FolderUnKnown
        /// message and loads nothing; after a Load it holds the folders that were scanned.
        /// </summary>
        private String[] loadPath = new String[0];

        /// <summary>
        /// Load DLLPath
        /// </summary>
        [Category("Data")]
        [Description("Activityを持つDLLファイルを読み込むフォルダパスを指定します"), Editor(typeof(FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String[] LoadPath
        {
            get { return loadPath; }

            set { loadPath = value; }
        }

        public ImageList SmallImageList
        {
            get { return smallImageList; }

            // Assigning replaces the static list for every instance, not just this one.
            set { smallImageList = value; }
        }

        public ImageList StateImageList
        {
            get { return stateImageList; }

            set { stateImageList = value; }
        }

        public ImageList LargeImageList
        {
            get { return largeImageList; }

            set { largeImageList = value; }
        }

        private NameObjectCollection imagePath = new NameObjectCollection();

        /// <summary>
        /// Full path of image file
        /// </summary>
        public NameObjectCollection ImagePath
        {
            // Load stores here, per BaseName, the int index of that activity's icon in
            // SmallImageList; DebugLoad stores an image resource under the BaseName instead.
            set { imagePath = value; }

            get { return imagePath; }
        }

        public ActivityInfo()
        {
            // Small and state lists use 16x16 images, the large list 32x32, and all three use
            // 32-bit colour so icon transparency is kept.
            smallImageList.ImageSize = new Size(16, 16);
            smallImageList.TransparentColor = Color.Transparent;
            smallImageList.ColorDepth = ColorDepth.Depth32Bit;
            stateImageList.ImageSize = new Size(16, 16);
            stateImageList.TransparentColor = Color.Transparent;
            stateImageList.ColorDepth = ColorDepth.Depth32Bit;
            LargeImageList.ImageSize = new Size(32, 32);
            LargeImageList.TransparentColor = Color.Transparent;
            LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
        }

        /// <summary>
        /// activityをスキャンしてリストに格納します。
        /// </summary>
        /// <param name="folder">フォルダパス</param>
        public void Load(params String[] folder)
        {
            StringList list = new StringList();

            // With neither an argument nor a remembered LoadPath there is nothing to scan; Load
            // returns before clearing anything, so earlier results stay.
            if (folder.Length == 0 && loadPath.Length==0)
            {
                MessageBox.Show(Resources.FolderUnKnown);
                return;
            }

            // Argument folders that do not exist are dropped, while remembered LoadPath entries
            // are added without that check.
            foreach (String path in folder)
                if (Directory.Exists(path)) list.Add(path);

            if (loadPath.Length != 0) list.AddRange(loadPath);

            // The merged list becomes LoadPath, so folders passed now are scanned again by a later
            // Load() with no arguments.
            loadPath = list.UniqueItemStrings();

            // Every collection is rebuilt, so a Load replaces earlier results rather than adding
            // to them.
            items.Clear();
            imagePath.Clear();
            smallImageList.Images.Clear();
            stateImageList.Images.Clear();
            LargeImageList.Images.Clear();

            /// デフォルトアイコンを登録する
            try
            {
                // The default icon goes in first, at index 0 of each list; an activity without its
                // own icon file points at that index. Any failure here becomes a
                // FileNotFoundException and stops Load with the collections empty.
                Icon defaultIcon = Resources.DefaultIcon;
                AlphaImageList.AddFromImage(defaultIcon, smallImageList);
                AlphaImageList.AddFromImage(defaultIcon, stateImageList);
                AlphaImageList.AddFromImage(defaultIcon, largeImageList);
            }
            catch
            {
                throw (new FileNotFoundException(Resources.DefaultIconNotExist));
            }

            foreach (string path in loadPath)
            {
                foreach (string fileName in FileEx.GetFileList(path, "*.dll"))
                {
                    // A DLL is skipped when StringList.PartialMatch reports a non-negative index
                    // for its file name among the BaseNames already loaded; the check runs only
                    // once something is loaded.
                    if (items.Count>0 && StringList.PartialMatch(items.AllKeys, fileName) >= 0) continue;

                    try
                    {
                        // LoadFrom loads by full path. A caught exception ends the work on this
                        // DLL and moves to the next file, but activities already added from it
                        // stay.
                        Assembly asm = Assembly.LoadFrom(fileName);

                        foreach (Type t in asm.GetTypes())
                        {
                            // Only public, non-abstract classes implementing IActivity qualify,
                            // matched by interface full name; CreateInstance uses the
                            // parameterless constructor, and a class without one raises
                            // MissingMethodException, which is reported below.
                            if (t.IsClass && t.IsPublic && !t.IsAbstract && t.GetInterface(typeof(IActivity).FullName) != null)
                            {
                                IActivity a = (IActivity)asm.CreateInstance(t.FullName);

                                // Each instance records the DLL it came from.
                                a.Path = fileName;

                                bool hasItem = false;

                                foreach (string key in items.AllKeys)
                                {
                                    // The first step with a given BaseName wins and later
                                    // duplicates are dropped. Steps with the BaseName
                                    // "BelvetixRobot" are never added.
                                    if (key == a.BaseName || "BelvetixRobot" == a.BaseName)
                                    {
                                        hasItem = true;
                                        break;
                                    }
                                }

                                if (!hasItem)
                                {
                                    /// dllと同じディレクトリにデフォルトアイコンより優先された個別アイコンがあるかチェック
                                    string iconFile = Path.ChangeExtension(fileName, ".ico");
                                    string pngFile = Path.ChangeExtension(fileName, ".png");
                                    string imageFile = String.Empty;

                                    // An .ico beside the DLL wins over a .png: for Calc.dll,
                                    // Calc.ico is used if present, else Calc.png, else the default
                                    // icon.
                                    if (File.Exists(iconFile))
                                        imageFile = iconFile;
                                    else if (File.Exists(pngFile))
                                        imageFile = pngFile;

                                    // Stays 0, the default icon, unless a file was found; then it
                                    // becomes the last index of the small list after the add, e.g.
                                    // 3 when the list already held the default icon plus two
                                    // earlier icons.
                                    int smallImageIndex = 0;
                                    if (imageFile != String.Empty)
                                    {
                                        AlphaImageList.AddIconOfFile(imageFile, IconSize.Small, false, false, false, smallImageList);
                                        AlphaImageList.AddIconOfFile(imageFile, IconSize.Small, false, false, false, stateImageList);
                                        AlphaImageList.AddIconOfFile(imageFile, IconSize.Large, false, false, false, largeImageList);
                                        smallImageIndex = smallImageList.Images.Count - 1;
                                    }

                                    // ImagePath and Items get the same key, so one BaseName finds
                                    // both the activity and its icon index.
                                    imagePath.Add(a.BaseName, smallImageIndex);

                                    items.Add(a.BaseName, a);
                                }
                            }
                        }

                    }
                    catch (MissingMethodException me)
                    {
                        // Each caught failure shows the exception text and moves on to the next
                        // file; exception types not listed here leave Load.
                        MessageBox.Show(me + "");
                    }
                    catch (ArgumentNullException an)
                    {
                        MessageBox.Show(an + "");
                    }
                    catch (ArgumentException ae)
                    {
                        MessageBox.Show(ae + "");
                    }
                    catch (NotSupportedException ns)
                    {
                        MessageBox.Show(ns + "");
                    }
                    catch (BadImageFormatException)
                    {
                        // A native DLL beside the steps holds no step and is passed over.
                    }
                    catch (FileLoadException fl)
                    {
                        MessageBox.Show(fl + "");
                    }
                    catch (ReflectionTypeLoadException rt)
                    {
                        // GetTypes throws this when some types in the DLL cannot be loaded, so
                        // none of that DLL's activities are added.
                        MessageBox.Show(rt + "");
                    }

                }
            }

        }

        /// <summary>
        /// デバック用load。load path.dllを探しに行かない。
        /// </summary>
        public void DebugLoad()
        {
            // Assembly names resolved by Assembly.Load through normal probing, not through the
            // LoadPath folders.
            String[] dlllist = {  "Anchor",
                "AnyString",
                "Calc",
                "CalibrateAD",
                "CompareAD",
                "CompareButton",
                "ComparePIO",
                "CompareTimer",
                "CompareValue",
                "Free",
                "GetValue",
                "Hold",
                "LoopCounter",
                "MotionJump",
                "Pio",
                "PioConfig",
                "Position",
                "Remix",
                "Restart",
                "Ret",
                "SetCounter",
                "SetServoParameter",
                "SetTimer",
                "SetValue",
                "SingleServo",
                "StickMix",
                "StickMix2",
                "Swap",
                "UserCalc",
                "UserRemix",
                "Wait"
                              };

            // Unlike Load, nothing is cleared, Path is not set, no icon-file lookup is done and
            // the image lists are left untouched.
            foreach (String fileName in dlllist)
            {
                Assembly asm = Assembly.Load(fileName);
                foreach (Type t in asm.GetTypes())
                {
                    if (t.IsClass && t.IsPublic && !t.IsAbstract && t.GetInterface(typeof(IActivity).FullName) != null)
                    {
                        IActivity a = (IActivity)asm.CreateInstance(t.FullName);
                        imagePath.Add(a.BaseName, Resources.Flag_blueHS);
                        items.Add(a.BaseName, a);
                    }
                }
            }
        }

        /// <summary>
        /// Get members of IActivity
        /// </summary>
        /// <param name="ia"></param>
        public string[] PropertyList(IActivity ia)
        {
            StringList sl = new StringList();

            // Each readable public property yields its name, with "=value" appended when it is
            // also writable; write-only properties are left out. A writable Hint holding abc gives
            // Hint=abc, and a read-only BaseName gives just BaseName.
            foreach (PropertyInfo pi in ia.GetType().GetProperties())
            {
                string v = pi.Name;
                if (pi.CanRead)
                {
                    if (pi.CanWrite) v += "=" + pi.GetValue(ia, null);
                    sl.Add(v);
                }
            }

            return sl.ToStringArray();
        }

    }
}
