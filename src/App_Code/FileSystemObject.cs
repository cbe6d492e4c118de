/*
 * Reads and writes whole text files. WriteFile creates the file or replaces its contents, and a
 * missing folder throws.
 */
using System;
using System.IO;

namespace EvreTix.Common
{
    public static class FileSystemObject
    {
        public static string ReadFile(string path)
        {
            return File.ReadAllText(path);
        }
        public static void WriteFile(string path, string text)
        {
            File.WriteAllText(path, text);
        }
    }
}
