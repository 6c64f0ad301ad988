/*
 * Plays the file or URL named by the first argument, taking it as a URL when it contains "://",
 * then sets the volume, pauses and stops before the engine is uninitialized.
 */
using System;
using AudioPlayerWrapper;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string sUrl = args[0];
            using (AudioPlayer oPlayer = new AudioPlayer())
            {
                if (!oPlayer.play(sUrl, sUrl.Contains("://") ? AudioPlayer.AUDIO_TYPE.URL_TYPE : AudioPlayer.AUDIO_TYPE.FILE_TYPE))
                    Console.WriteLine("cannot play " + sUrl);
                oPlayer.setvolume(50);
                oPlayer.pause();
                oPlayer.stop();
            }
            // This runs after the using block, so the player is disposed before the engine is
            // uninitialized.
            AudioPlayer.AudioPlayerUnInit();
        }
    }
}
