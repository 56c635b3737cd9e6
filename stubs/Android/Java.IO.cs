// Stand-in for Mono.Android: java.io — files of the device's storage (a real folder here) and writers.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        private readonly string path;

        public File(string pathname) { path = pathname ?? string.Empty; }

        public File(string parent, string child) { path = System.IO.Path.Combine(parent ?? string.Empty, child ?? string.Empty); }

        public static string Separator => "/";

        public virtual string Path => path;

        public virtual string AbsolutePath => System.IO.Path.GetFullPath(path);

        public virtual string Name => System.IO.Path.GetFileName(path.TrimEnd('/'));

        public virtual string Parent => System.IO.Path.GetDirectoryName(path.TrimEnd('/'));

        public virtual File ParentFile => Parent == null ? null : new File(Parent);

        public virtual bool IsDirectory => Directory.Exists(path);

        public virtual bool IsFile => System.IO.File.Exists(path);

        public virtual bool Exists() => IsDirectory || IsFile;

        public virtual bool CanWrite() => Exists();

        public virtual long Length() => IsFile ? new FileInfo(path).Length : 0;

        public virtual long LastModified() => Exists() ? new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(path)).ToUnixTimeMilliseconds() : 0;

        public virtual File[] ListFiles()
        {
            if (!IsDirectory)
            {
                return null;
            }
            return Directory.EnumerateFileSystemEntries(path).OrderBy(p => p, StringComparer.Ordinal).Select(p => new File(p)).ToArray();
        }

        public Task<File[]> ListFilesAsync() => Task.FromResult(ListFiles());

        public virtual bool CreateNewFile()
        {
            if (Exists())
            {
                return false;
            }
            using (System.IO.File.Create(path)) { }
            return true;
        }

        public virtual bool Mkdirs()
        {
            if (Exists())
            {
                return false;
            }
            Directory.CreateDirectory(path);
            return true;
        }

        public virtual bool Delete()
        {
            try
            {
                if (IsFile)
                {
                    System.IO.File.Delete(path);
                    return true;
                }
                if (IsDirectory && !Directory.EnumerateFileSystemEntries(path).Any())
                {
                    Directory.Delete(path);
                    return true;
                }
            }
            catch (IOException) { }
            return false;
        }

        public virtual bool RenameTo(File dest)
        {
            try
            {
                if (dest.Exists())
                {
                    return false;
                }
                if (IsDirectory)
                {
                    Directory.Move(path, dest.Path);
                    return true;
                }
                if (IsFile)
                {
                    System.IO.File.Move(path, dest.Path);
                    return true;
                }
            }
            catch (IOException) { }
            return false;
        }

        public override string ToString() => path;
    }

    public abstract class Writer : Java.Lang.Object
    {
        public virtual void Write(string str) => WriteText(str);

        public Task WriteAsync(string str)
        {
            Write(str);
            return Task.CompletedTask;
        }

        public virtual void Flush() { }

        internal abstract void WriteText(string str);

        protected override void Dispose(bool disposing) => Flush();
    }

    public class OutputStreamWriter : Writer
    {
        private readonly StreamWriter writer;

        internal OutputStreamWriter(string path) { writer = new StreamWriter(path, false); }

        internal override void WriteText(string str) => writer.Write(str);

        public override void Flush() => writer.Flush();

        protected override void Dispose(bool disposing) => writer.Dispose();
    }

    public class FileWriter : OutputStreamWriter
    {
        public FileWriter(string fileName) : base(fileName) { }

        public FileWriter(File file) : base(file.Path) { }
    }

    public class BufferedWriter : Writer
    {
        private readonly Writer inner;

        public BufferedWriter(Writer @out) { inner = @out; }

        internal override void WriteText(string str) => inner.WriteText(str);

        public override void Flush() => inner.Flush();
    }
}
