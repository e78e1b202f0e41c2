/*
 * Tests two device helpers. One test checks that a sound file sits in the working directory and
 * then plays it. The other starts four programs on their documents and waits for a log to list
 * each program with its document.
 */
using System;
using System.IO;
using System.Threading;
using database;
using Xunit;

namespace BackEnd.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void PlayRunsOnTheSoundFileBesideTheCaller()
        {
            Assert.True(File.Exists("sound.wav"));
            SoundPlay.Play();
        }

        [Fact]
        public void OpenProcessStartsEachProgramOnItsDocument()
        {
            string log = Environment.GetEnvironmentVariable("OPEN_PROCESS_LOG");
            File.WriteAllText(log, "");

            open_process.open_IE("page.html", "M");
            open_process.open_doc("letter.doc", "H");
            open_process.open_txt("notes.txt", "N");
            open_process.open_excel("sheet.xls", "R");

            // Polls up to 100 times at 100 ms, about ten seconds in all, until four lines are
            // logged. The programs start on their own and may log in any order, which is why the
            // lines are sorted before comparing.
            for (int i = 0; i < 100 && File.ReadAllLines(log).Length < 4; i++)
                Thread.Sleep(100);
            string[] lines = File.ReadAllLines(log);
            Array.Sort(lines);
            Assert.Equal(new[] { "excel.exe sheet.xls", "iexplore.exe page.html", "notepad.exe notes.txt", "winword.exe letter.doc" }, lines);
        }
    }
}
