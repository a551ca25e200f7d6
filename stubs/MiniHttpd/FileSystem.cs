// Stand-in for MiniHttpd's file system (MiniHttpd.FileSystem): the directory tree a web server
// serves, with virtual entries and folders/files on disk. Only the members the server calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace MiniHttpd.FileSystem
{
    /// <summary>A directory of the served tree.</summary>
    public interface IDirectory : IDisposable
    {
        string Name { get; }
        IDirectory Parent { get; }
        /// <summary>The sub-directory of that name, or null.</summary>
        IDirectory GetDirectory(string name);
        /// <summary>The file of that name, or null.</summary>
        IFile GetFile(string name);
    }

    /// <summary>A file of the served tree; it fills request.Response.ResponseContent.</summary>
    public interface IFile : IDisposable
    {
        void OnFileRequested(HttpRequest request, IDirectory directory);
        string ContentType { get; }
        string Name { get; }
        IDirectory Parent { get; }
    }

    /// <summary>A directory whose entries are added in code.</summary>
    public class VirtualDirectory : IDirectory
    {
        private readonly Dictionary<string, IDirectory> directories = new Dictionary<string, IDirectory>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, IFile> files = new Dictionary<string, IFile>(StringComparer.OrdinalIgnoreCase);

        public VirtualDirectory() : this("", null) { }

        public VirtualDirectory(string name, IDirectory parent)
        {
            Name = name;
            Parent = parent;
        }

        public string Name { get; }
        public IDirectory Parent { get; }

        public void AddDirectory(IDirectory directory) { directories[directory.Name] = directory; }

        /// <summary>Adds the disk folder <paramref name="path"/> under the name <paramref name="name"/>.</summary>
        public void AddDirectory(string name, string path) { directories[name] = new DriveDirectory(path, this, name); }

        public void AddFile(IFile file) { files[file.Name] = file; }

        public IDirectory GetDirectory(string name)
        {
            IDirectory d;
            return directories.TryGetValue(name, out d) ? d : null;
        }

        public IFile GetFile(string name)
        {
            IFile f;
            return files.TryGetValue(name, out f) ? f : null;
        }

        public void Dispose()
        {
            foreach (IFile f in files.Values) f.Dispose();
            foreach (IDirectory d in directories.Values) d.Dispose();
        }
    }

    /// <summary>A folder on disk; a missing folder serves nothing.</summary>
    public class DriveDirectory : IDirectory
    {
        private readonly string path;

        public DriveDirectory(string path, IDirectory parent) : this(path, parent, System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar))) { }

        internal DriveDirectory(string path, IDirectory parent, string name)
        {
            this.path = path;
            Parent = parent;
            Name = name;
        }

        public string Name { get; }
        public IDirectory Parent { get; }

        public IDirectory GetDirectory(string name)
        {
            string sub = System.IO.Path.Combine(path, name);
            return IsPlainName(name) && Directory.Exists(sub) ? new DriveDirectory(sub, this) : null;
        }

        public IFile GetFile(string name)
        {
            string file = System.IO.Path.Combine(path, name);
            return IsPlainName(name) && File.Exists(file) ? new DriveFile(file, this) : null;
        }

        // No "..", no separators: a request cannot leave the folder.
        private static bool IsPlainName(string name)
        {
            return name.Length > 0 && name != "." && name != ".." && name.IndexOfAny(new[] { '/', '\\' }) < 0;
        }

        public void Dispose() { }
    }

    /// <summary>A file on disk, sent as it is.</summary>
    public class DriveFile : IFile
    {
        private readonly string path;

        public DriveFile(string path, IDirectory parent)
        {
            this.path = path;
            Parent = parent;
        }

        public string Name { get { return System.IO.Path.GetFileName(path); } }
        public IDirectory Parent { get; }
        public string ContentType { get { return ContentTypes.GetExtensionType(System.IO.Path.GetExtension(path)); } }

        public void OnFileRequested(HttpRequest request, IDirectory directory)
        {
            request.Response.ResponseContent = new MemoryStream(File.ReadAllBytes(path));
        }

        public void Dispose() { }
    }
}
