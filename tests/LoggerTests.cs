/*
 * Exercises Logger inside a uniquely named temporary folder that each test object creates, with
 * Dispose terminating the logger and deleting the folder and its contents. The tests check that
 * nothing is written until Enabled is set, the bracketed line format for each level, truncation of
 * an oversized file, and that a failed write after Terminate moves the old file aside.
 */
using System;
using System.IO;
using RoboTools;
using Xunit;

namespace Tests
{
    public class LoggerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Logger logger = new Logger();

        public LoggerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            logger.Terminate();
            Directory.Delete(dir, true);
        }

        private string[] Lines()
        {
            return File.ReadAllLines(Path.Combine(dir, "log.txt"));
        }

        [Fact]
        public void WritesLinesOnlyWhenEnabled()
        {
            logger.Initialize(dir, "log.txt");
            logger.LogInformation("hidden");
            // Initialize alone leaves logging off, so the file can be read but holds no lines.
            Assert.Empty(Lines());

            logger.Enabled = true;
            logger.LogInformation("info");
            logger.LogWarning("Cls", "Method", "warn");
            logger.LogError(7, "err");
            logger.LogError("Cls", "Method", "err");

            string[] lines = Lines();
            Assert.Equal(4, lines.Length);
            Assert.Matches(@"^\[.+\],\[\d+\],\[Information\],info$", lines[0]);
            Assert.EndsWith(",[Warning],Cls:Method:warn", lines[1]);
            Assert.EndsWith(",[Error],7:err", lines[2]);
            Assert.EndsWith(",[Error],Cls:Method:err", lines[3]);
        }

        [Fact]
        public void TruncatesAtTheSizeCap()
        {
            // A 1 MiB file is already in place, and with a cap argument of 1 the first write is
            // expected to leave only the new line.
            File.WriteAllText(Path.Combine(dir, "log.txt"), new string('x', 1024 * 1024));
            logger.Initialize(dir, "log.txt", 1);
            logger.Enabled = true;
            logger.LogWarning(3, "after cap");

            Assert.EndsWith(",[Warning],3:after cap", Assert.Single(Lines()));
        }

        [Fact]
        public void MovesTheFileAsideAfterAFailedWrite()
        {
            logger.Initialize(dir, "log.txt");
            logger.Enabled = true;
            logger.LogInformation("kept");
            logger.Terminate();
            // This write after Terminate is expected to fail, drop its line and move the file to a
            // digits_log.txt name, so the next write starts a new log.txt.
            logger.LogInformation("lost");
            logger.LogInformation("fresh");

            string moved = Assert.Single(Directory.GetFiles(dir, "*_log.txt"));
            Assert.Matches(@"^\d+_log\.txt$", Path.GetFileName(moved));
            Assert.EndsWith(",kept", Assert.Single(File.ReadAllLines(moved)));
            Assert.EndsWith(",fresh", Assert.Single(Lines()));
        }
    }
}
