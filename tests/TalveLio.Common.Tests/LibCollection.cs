using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>The library keeps static state (log service, settings): its tests run in turn.</summary>
    [CollectionDefinition("lib", DisableParallelization = true)]
    public class LibCollection { }
}
