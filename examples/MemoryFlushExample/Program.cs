/*
 * Allocates about 10 MB of short-lived arrays each second for ten seconds, printing the managed
 * heap size, after calling RAMFlush.Flush with 3000.
 */
using System;
using System.Threading;
using MemoryFlush;

namespace MemoryFlushExample
{
    /// <summary>Flushes memory now and then every three seconds while it makes garbage.</summary>
    static class Program
    {
        static void Main()
        {
            RAMFlush.Flush(3000);
            for (int second = 1; second <= 10; second++)
            {
                // 200 × 50,000 bytes = 10,000,000 bytes (about 9,766 KB), dropped after each pass.
                byte[][] garbage = new byte[200][];
                for (int i = 0; i < garbage.Length; i++)
                    garbage[i] = new byte[50000];
                Thread.Sleep(1000);
                // Passing false forces no collection, so the figure includes uncollected garbage.
                Console.WriteLine("{0,2} s: {1,6} KB in use", second, GC.GetTotalMemory(false) / 1024);
            }
        }
    }
}
