/*
 * Tests the polling timer and one full pass over the input directories. The class is its own
 * PollingCallback: each callback bumps _Laps and signals _Called, and the first test waits on that
 * signal. The second test drops a matching file and a non-matching file into the input folder,
 * runs one pass directly and checks where each file ends up.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using PrileVia.FileProcessor;
using PrileVia.FileProcessor.Settings;
using Xunit;

namespace PrileVia.Tests
{
    public class PollingCycleTests : PollingCallback
    {
        private int _Laps;
        private ManualResetEvent _Called = new ManualResetEvent(false);

        void PollingCallback.Execute()
        {
            // Interlocked keeps the count right if the callback runs on another thread.
            Interlocked.Increment(ref _Laps);
            _Called.Set();
        }

        [Fact]
        public void PollingControllerCallsBackOnceAfterItsInterval()
        {
            PollingController controller = new PollingController(1, this);
            Stopwatch watch = Stopwatch.StartNew();

            controller.StartPollingInterval();

            Assert.True(_Called.WaitOne(5000));
            Assert.InRange(watch.ElapsedMilliseconds, 900, 5000);
            // The extra 1.5 s checks that the callback does not repeat, so the count must still be
            // 1.
            Thread.Sleep(1500);
            Assert.Equal(1, _Laps);
        }

        [Fact]
        public void ALapArchivesRunsAndRemovesEachDroppedFile()
        {
            Configuration configuration = TestData.NewConfiguration(TestData.NewFolder(), "PrileVia.Tests.FileStepsWorkflow, Tests");
            string input = configuration.Directories[0].Path;
            File.WriteAllText(Path.Combine(input, "orders.txt"), "orders");
            File.WriteAllText(Path.Combine(input, "ignored.csv"), "no file type");

            new DirectoryProcessorController(configuration, new FileProcessingController(configuration)).ProcessDirectories();

            // Only the .txt file matches T1's pattern, so ignored.csv is left in place.
            Assert.Equal(new[] { Path.Combine(input, "ignored.csv") }, Directory.GetFiles(input));
            string archived = Path.GetFileName(Assert.Single(Directory.GetFiles(configuration.Services.ArchiveDirectory)));
            // The archived name is the original name, then _T1_D1_ for the file type and directory
            // IDs, then a four-digit year and five two-digit fields, then the original extension.
            Assert.Matches(@"^orders_T1_D1_\d{4}(_\d\d){5}\.txt$", archived);
            Assert.Equal("orders", File.ReadAllText(Path.Combine(configuration.FileTypes[0].Parameters[0].Value, "last.txt")));
            Assert.Empty(Directory.GetFiles(configuration.Services.WorkingDirectory));
        }
    }
}
