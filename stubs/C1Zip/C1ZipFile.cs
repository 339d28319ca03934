// Stand-in for ComponentOne's C1.C1Zip (C1ZipFile), which no registry serves: only the members SPF calls,
// handing the work on to System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace C1.C1Zip
{
    public class C1ZipFile
    {
        internal string FileName { get; private set; }

        public C1ZipFile() { Entries = new C1ZipEntryCollection(this); }

        public C1ZipEntryCollection Entries { get; }

        /// <summary>Creates a new, empty zip file (an existing one is overwritten) and opens it.</summary>
        public void Create(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Create))
            using (new ZipArchive(fs, ZipArchiveMode.Create)) { }
            FileName = fileName;
        }
    }

    public class C1ZipEntryCollection
    {
        private readonly C1ZipFile mobjOwner;
        internal C1ZipEntryCollection(C1ZipFile owner) { mobjOwner = owner; }

        /// <summary>Adds a file, keeping the last <paramref name="pathLevels"/> folder names of its path in the entry name.</summary>
        public void Add(string fileName, int pathLevels)
        {
            if (mobjOwner.FileName == null) throw new InvalidOperationException("No zip file is open.");
            var parts = Path.GetFullPath(fileName).Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            var keep = Math.Min(parts.Length, Math.Max(pathLevels, 0) + 1);
            var entryName = string.Join("/", parts.Skip(parts.Length - keep));
            using (var archive = ZipFile.Open(mobjOwner.FileName, ZipArchiveMode.Update))
                archive.CreateEntryFromFile(fileName, entryName);
        }
    }
}
