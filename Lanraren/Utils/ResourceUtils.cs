using System.IO;
using System.Reflection;

namespace Lanraren.Utils
{
    public static class ResourceUtils
    {
        /// <summary>
        /// Reads an embedded text resource of the assembly by its full resource name.
        /// </summary>
        public static string ReadFile(Assembly assembly, string name)
        {
            using (var stream = assembly.GetManifestResourceStream(name))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
