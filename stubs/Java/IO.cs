// Stand-in for Java.IO of Mono.Android: files as plain paths of this machine.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public string AbsolutePath { get; }
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.AbsolutePath, child)) { }
        public string Name => System.IO.Path.GetFileName(AbsolutePath);
        public override string ToString() => AbsolutePath;
    }

    public class FileDescriptor : Java.Lang.Object
    {
        public string Path { get; }
        public FileDescriptor(string path) { Path = path; }
    }

    public class FileInputStream : Java.Lang.Object
    {
        public FileDescriptor FD { get; }
        /// <summary>
        /// Opens nothing, so a missing file raises no FileNotFoundException, unlike Java.
        /// </summary>
        public FileInputStream(File file) { FD = new FileDescriptor(file.AbsolutePath); }
        public void Close() { }
    }
}
