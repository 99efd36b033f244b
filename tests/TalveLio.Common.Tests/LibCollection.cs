using System.IO;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>The library keeps static state (log service, settings): its tests run in turn.</summary>
    [CollectionDefinition("lib", DisableParallelization = true)]
    public class LibCollection { }

    static class TestDir
    {
        /// <summary>An empty folder under the temp folder.</summary>
        public static string Fresh(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "TalveLio.Common.Tests", name);
            // Deleting first clears files left by an earlier run, so each test starts from an
            // empty folder under a fixed name.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
