/*
 * Tests the static logger by initializing it in a fresh temporary folder, logging under changing
 * level filters and reading the log file back after Stop. The second test logs from several
 * threads before Init is called and checks that every one of those lines reaches the file once
 * Init runs. Both tests use the same static state, so each one ends with Stop.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace NorviVan.Tests
{
    public class AlbezaLogTests
    {
        [Fact]
        public void InitThenLogWritesTheLinesAndSetLogLevelsDropsTheOthers()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            AlbezaLogNET10.AlbezaLogNET10.Init(strFolder, "1.2", "TEST");
            // Per the asserts below, a message containing a newline becomes two log lines, and
            // each line ends with the level character, "> " and its text.
            AlbezaLogNET10.AlbezaLogNET10.Log("Tests", "AlbezaLogTests.cs", 'i', "first line\nsecond line");
            // From here on only 'E' lines are written. SetLogLevelsALL further down lifts the
            // filter again, so later tests are not left with it.
            AlbezaLogNET10.AlbezaLogNET10.SetLogLevels(new List<char> { 'E' });
            AlbezaLogNET10.AlbezaLogNET10.Log("Tests", "AlbezaLogTests.cs", 'i', "dropped info");
            AlbezaLogNET10.AlbezaLogNET10.Log("Tests", "AlbezaLogTests.cs", 'E', "kept error");
            AlbezaLogNET10.AlbezaLogNET10.SetLogLevelsALL();
            // The path is read before Stop, and the file is read only after Stop.
            string strFile = AlbezaLogNET10.AlbezaLogNET10.GetLogFileFullPath();
            AlbezaLogNET10.AlbezaLogNET10.Stop();

            string[] astrLines = File.ReadAllLines(strFile);
            Assert.Equal("Start of log 1.2", astrLines[0]);
            // The module and file columns are padded to the same width before the bracketed field.
            Assert.Contains(astrLines, l => l.Contains("Tests                AlbezaLogTests.cs    [") && l.EndsWith("i> first line"));
            Assert.Contains(astrLines, l => l.EndsWith("i> second line"));
            Assert.Contains(astrLines, l => l.EndsWith("E> kept error"));
            Assert.DoesNotContain(astrLines, l => l.Contains("dropped info"));
        }

        [Fact]
        public void LinesLoggedByThreadsAtOnceBeforeInitAreAllWritten()
        {
            // Four threads each log 500 lines, so the count checked at the end is 4 × 500 = 2000.
            System.Threading.Thread[] apThreads = new System.Threading.Thread[4];
            for (int t = 0; t < apThreads.Length; t++)
            {
                apThreads[t] = new System.Threading.Thread(() =>
                {
                    for (int i = 0; i < 500; i++)
                        AlbezaLogNET10.AlbezaLogNET10.Log("Tests", "AlbezaLogTests.cs", 'i', "buffered line");
                });
                apThreads[t].Start();
            }
            foreach (System.Threading.Thread pThread in apThreads)
                pThread.Join();
            // Init is called only after all threads have joined, so every line logged before it
            // must have been held and then written into the new file.
            AlbezaLogNET10.AlbezaLogNET10.Init(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), "1.2", "TEST");
            string strFile = AlbezaLogNET10.AlbezaLogNET10.GetLogFileFullPath();
            AlbezaLogNET10.AlbezaLogNET10.Stop();

            Assert.Equal(2000, File.ReadAllLines(strFile).Count(l => l.EndsWith("i> buffered line")));
        }
    }
}
