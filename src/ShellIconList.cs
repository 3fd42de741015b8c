using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PELDEBEX.Client.Icon
{
    /// <summary>
    /// The 16x16 images of the file types, one per extension. This platform has no per-type shell icons: each type
    /// gets the system's file icon.
    /// </summary>
    public class ShellIconList
    {
        private static readonly ShellIconList Small = new ShellIconList(16);
        private readonly Dictionary<string, int> mIndexes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        protected ShellIconList(int size)
        {
            ImageList = new ImageList { ImageSize = new Size(size, size), ColorDepth = ColorDepth.Depth32Bit };
        }

        public static ShellIconList InstanceOf() => Small;

        public ImageList ImageList { get; }

        /// <summary>The index of the image for the file's type, added the first time the extension is seen.</summary>
        public int AddIcon(string fileName)
        {
            string extension = Path.GetExtension(fileName ?? "");
            if (!mIndexes.TryGetValue(extension, out int index))
            {
                ImageList.Images.Add(SystemIcons.Application);
                index = ImageList.Images.Count - 1;
                mIndexes[extension] = index;
            }
            return index;
        }
    }

    /// <summary>The 32x32 images of the file types, and their names.</summary>
    public class ShellLargeIconList : ShellIconList
    {
        private ShellLargeIconList() : base(32)
        {
        }

        public static ShellLargeIconList Instance { get; } = new ShellLargeIconList();

        /// <summary>The name of the type, as the shell names a type with no registered name: "PDF File" for .pdf.</summary>
        public string GetFileType(string extension)
        {
            string name = (extension ?? "").TrimStart('.');
            return name.Length == 0 ? "File" : name.ToUpperInvariant() + " File";
        }
    }
}
