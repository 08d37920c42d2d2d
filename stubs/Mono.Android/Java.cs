// Stand-in for Mono.Android's Java bindings (no Android device here): files over this machine's file system.
using System;
using System.Threading.Tasks;

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public File(File parent, string child)
        {
            Path = System.IO.Path.Combine(parent.Path, child);
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists()
        {
            return System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        }

        // Creates the folder when its parent exists; false when it was there already.
        public bool Mkdir()
        {
            var parent = System.IO.Path.GetDirectoryName(AbsolutePath);
            if (Exists() || !System.IO.Directory.Exists(parent))
                return false;
            System.IO.Directory.CreateDirectory(Path);
            return true;
        }

        /// <summary>
        /// A folder that still holds entries makes Directory.Delete throw IOException here, unlike
        /// Java, whose delete returns false for it.
        /// </summary>
        public bool Delete()
        {
            if (System.IO.File.Exists(Path))
                System.IO.File.Delete(Path);
            else if (System.IO.Directory.Exists(Path))
                System.IO.Directory.Delete(Path);
            else
                return false;
            return true;
        }
    }

    // Each write goes straight to the file, as an unbuffered Java stream does.
    public class FileOutputStream : Java.Lang.Object
    {
        private readonly string path;

        public FileOutputStream(File file) : this(file.Path, false)
        {
        }

        public FileOutputStream(string name, bool append)
        {
            path = name;
            using (new System.IO.FileStream(path, append ? System.IO.FileMode.Append : System.IO.FileMode.Create))
            {
            }
        }

        public void Write(byte[] buffer)
        {
            using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Append))
                stream.Write(buffer, 0, buffer.Length);
        }

        public Task WriteAsync(byte[] buffer)
        {
            Write(buffer);
            return Task.CompletedTask;
        }

        public void Flush()
        {
        }

        /// <summary>
        /// This is empty, and writes after it still succeed, unlike Java, where close releases the
        /// file and a later write throws IOException.
        /// </summary>
        public void Close()
        {
        }
    }
}
