// 替身：代替 Windows Script Host 的 IWshRuntimeLibrary（Linux 上没有）。
// 只有 Modules 调用的成员；Save 把快捷方式的各项值按行写成纯文本。
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string Description { get; set; }
        string WorkingDirectory { get; set; }
        string IconLocation { get; set; }
        int WindowStyle { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    class WshShortcut : IWshShortcut
    {
        private readonly string fullName;

        public WshShortcut(string fullName)
        {
            this.fullName = fullName;
        }

        public string TargetPath { get; set; }
        public string Arguments { get; set; }
        public string Description { get; set; }
        public string WorkingDirectory { get; set; }
        public string IconLocation { get; set; }
        public int WindowStyle { get; set; }

        public void Save()
        {
            //Windows上目录总是存在，这里缺了就建
            Directory.CreateDirectory(Path.GetDirectoryName(fullName.Replace('\\', Path.DirectorySeparatorChar)));
            // Properties never set are written as empty lines, and Arguments is always the second
            // line, which the tests read back.
            File.WriteAllLines(fullName, new string[] { TargetPath, Arguments, Description, WorkingDirectory, IconLocation, WindowStyle.ToString() });
        }
    }
}
