using System;
using System.Threading;
using MemoryFlush;
using Xunit;

namespace AeroTimer.Tests
{
    public class MemoryFlushTests
    {
        private class Finalizable
        {
            private readonly ManualResetEvent finalized;
            public Finalizable(ManualResetEvent finalized) { this.finalized = finalized; }
            ~Finalizable() { finalized.Set(); }
        }

        /// <summary>Leaves an unreachable object whose finalizer signals; made on a thread that ends, so no stack still holds it.</summary>
        private static ManualResetEvent dropFinalizable()
        {
            ManualResetEvent finalized = new ManualResetEvent(false);
            Thread maker = new Thread(() => new Finalizable(finalized));
            maker.Start();
            maker.Join();
            return finalized;
        }

        [Fact]
        public void FlushRunsFinalizersNowAndThenEveryInterval()
        {
            ManualResetEvent first = dropFinalizable();
            RAMFlush.Flush();
            Assert.True(first.WaitOne(5000), "Flush() did not collect");

            RAMFlush.Flush(300);
            // The flush that Flush(interval) runs at once is over by then; the next one is the timer's.
            Thread.Sleep(1000);
            ManualResetEvent later = dropFinalizable();
            Assert.True(later.WaitOne(5000), "Flush(interval) did not collect again");
        }
    }
}
