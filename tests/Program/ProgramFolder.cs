using System;
using System.IO;
using SearchReview;

namespace Tests.Program
{
    /// <summary>
    /// Runs the program's code on fresh settings: a new working folder (common and method
    /// settings are relative to it under Mono) and a new user data folder, both set before the
    /// settings are first read, as the program's start does.
    /// </summary>
    public static class ProgramFolder
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "SearchReviewTests-" + Guid.NewGuid().ToString("N"));

        static ProgramFolder()
        {
            Directory.CreateDirectory(Root);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(Root, true);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "user"));
            Environment.CurrentDirectory = Root;
            BatchInfo.SetExtension(Batch.ExtensionPrefix);
            _ = AppSettings.Instance;
        }

        public static void Use() { }
    }
}
