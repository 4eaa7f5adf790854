/*
 * Wraps System.IO writes so callers can copy or write to a path whose folders don't exist yet:
 * each write and copy first calls CreateParentDirectory, and existing targets are overwritten.
 * Deleting a file that doesn't exist does nothing.
 */
using System.IO;

namespace com.bribevex.Common
{
    /// <summary>
    /// 文件读写工具：写入前自动创建目录，已存在的目标文件被覆盖。
    /// </summary>
    public static class FileUtils
    {
        public static void FileCopy(string sourceFileName, string destFileName)
        {
            // The destination folder has to exist before File.Copy runs, or a copy into a new
            // nested path throws.
            CreateParentDirectory(destFileName);
            File.Copy(sourceFileName, destFileName, true);
        }

        public static void FileDelete(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        public static void WriteAllLines(string path, string[] contents)
        {
            CreateParentDirectory(path);
            File.WriteAllLines(path, contents);
        }

        public static void WriteAllText(string path, string contents)
        {
            CreateParentDirectory(path);
            File.WriteAllText(path, contents);
        }

        private static void CreateParentDirectory(string path)
        {
            string directory = Path.GetDirectoryName(path);
            // A bare name such as "a.txt" has an empty directory part, so nothing is created and
            // the file is written relative to the current working directory.
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }
    }
}
