// Stand-in for the Platform.VirtualFileSystem library (not served): only what Selretec.BusinessWorkflow
// DeviceJobBusiness.GetTenantWorkflow calls. A view made from a native directory and added to
// the manager resolves "<view name>://<relative path>" to a file under that directory.
using System;
using System.Collections.Generic;
using System.IO;

namespace Platform.VirtualFileSystem
{
    public class FileSystemManager
    {
        public static FileSystemManager Default { get; } = new FileSystemManager();

        private readonly Dictionary<string, NativeDirectory> views = new Dictionary<string, NativeDirectory>(StringComparer.OrdinalIgnoreCase);

        public NativeDirectory ResolveDirectory(string path) => new NativeDirectory(Path.GetFullPath(path));

        public void AddFileSystem(FileSystemView view)
        {
            lock (views) views[view.Name] = view.Root;
        }

        public NativeFile ResolveFile(string uri)
        {
            var i = uri.IndexOf("://", StringComparison.Ordinal);
            NativeDirectory root = null;
            lock (views)
            {
                if (i > 0 && views.TryGetValue(uri.Substring(0, i), out root))
                    return new NativeFile(Path.Combine(root.NativePath, uri.Substring(i + 3).TrimStart('/')));
            }
            return new NativeFile(Path.GetFullPath(uri));
        }
    }

    public class NativeDirectory
    {
        public NativeDirectory(string nativePath) { NativePath = nativePath; }

        public string NativePath { get; }

        public FileSystemView CreateView(string name) => new FileSystemView(name, this);
    }

    public class FileSystemView
    {
        public FileSystemView(string name, NativeDirectory root) { Name = name; Root = root; }

        public string Name { get; }

        public NativeDirectory Root { get; }
    }

    public class NativeFile
    {
        private readonly string nativePath;

        public NativeFile(string nativePath) { this.nativePath = nativePath; }

        public string GetNativePath() => nativePath;
    }
}
