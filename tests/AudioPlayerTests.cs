/*
 * Captures standard output, where the engine writes one line per call, to check which engine calls
 * an AudioPlayer makes. Each test drives a player, then compares the captured lines, reading the
 * player id from those lines rather than assuming it.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace AudioPlayerWrapper.Tests
{
    public class AudioPlayerTests
    {
        private readonly StringWriter m_oEngine = new StringWriter();

        public AudioPlayerTests()
        {
            // xUnit builds a new instance for each test, so each test gets a fresh writer for the
            // engine's lines.
            Console.SetOut(m_oEngine);
        }

        /// <summary>
        /// What the engine was told since the test began, less the engine's init lines.
        /// </summary>
        private string[] engineLines()
        {
            // Init lines are dropped so the comparisons cover only player calls and uninit.
            return m_oEngine.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).Where(s => s != "init").ToArray();
        }

        [Fact]
        public void playOfFileThenDisposeStopsShutsDownAndUninits()
        {
            string sFile = Path.GetTempFileName();
            try
            {
                using (AudioPlayer oPlayer = new AudioPlayer())
                    Assert.True(oPlayer.play(sFile, AudioPlayer.AUDIO_TYPE.FILE_TYPE));
                AudioPlayer.AudioPlayerUnInit();
                string[] aLines = engineLines();
                // The engine's id counter is static and carries over between tests, so the prefix
                // before the colon, such as "player 3", is read from the play line.
                string sPlayer = aLines[0].Split(':')[0];
                Assert.Equal(new[] { sPlayer + ": play " + sFile, sPlayer + ": stop", sPlayer + ": shutdown", "uninit" }, aLines);
                // Creating a player after uninit must initialize the engine again.
                new AudioPlayer().Dispose();
                Assert.EndsWith("uninit" + Environment.NewLine + "init" + Environment.NewLine, m_oEngine.ToString());
            }
            finally
            {
                File.Delete(sFile);
            }
        }

        [Fact]
        public void urlPlayerTakesVolumePauseAndStop()
        {
            using (AudioPlayer oPlayer = new AudioPlayer())
            {
                Assert.True(oPlayer.play("http://localhost/song.mp3", AudioPlayer.AUDIO_TYPE.URL_TYPE));
                oPlayer.setvolume(50);
                oPlayer.pause();
                oPlayer.stop();
                string[] aLines = engineLines();
                string sPlayer = aLines[0].Split(':')[0];
                // A volume of 50 is expected to reach the engine as 0.5.
                Assert.Equal(new[] { sPlayer + ": play http://localhost/song.mp3", sPlayer + ": volume 0.5", sPlayer + ": pause", sPlayer + ": stop" }, aLines);
            }
        }

        [Fact]
        public void missingFileGivesNoPlayerAndReachesEngineNotAtAll()
        {
            using (AudioPlayer oPlayer = new AudioPlayer())
            {
                Assert.False(oPlayer.play(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav"), AudioPlayer.AUDIO_TYPE.FILE_TYPE));
                oPlayer.setvolume(50);
                oPlayer.pause();
                oPlayer.stop();
                // The engine prints nothing for a missing file, so an empty list shows that
                // setvolume, pause and stop did not reach it either.
                Assert.Empty(engineLines());
            }
        }
    }
}
