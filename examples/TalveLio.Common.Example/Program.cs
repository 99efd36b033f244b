using System;

namespace TalveLio.Common.Example
{
    /// <summary>The library's one short example (README: "The library's example").</summary>
    static class Program
    {
        static void Main()
        {
            Console.WriteLine("TalveLio.Common example");
            Dao.Run();
            DaoHttp.Run();
        }
    }
}
