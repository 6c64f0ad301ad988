// Stand-in for the native audio engine, which drives a sound device and can't be had here.
// It plays no sound: each call writes one line to standard output saying what the engine was told.
using System;
using System.IO;

namespace AudioPlayerWrapper
{
    internal static class Module1
    {
        private static UInt64 m_iLastPlayerId = 0;

        public static bool EasyAudioPlayer_Init()
        {
            Console.WriteLine("init");
            return true;
        }

        public static void EasyAudioPlayer_Uninit()
        {
            Console.WriteLine("uninit");
        }

        public static UInt64 EasyAudioPlayer_Play(string sUrl, int iType)
        {
            if (iType == (int)AudioPlayer.AUDIO_TYPE.FILE_TYPE ? !File.Exists(sUrl) : !Uri.IsWellFormedUriString(sUrl, UriKind.Absolute))
                return 0;
            UInt64 iPlayerId = ++m_iLastPlayerId;
            Console.WriteLine("player " + iPlayerId + ": play " + sUrl);
            return iPlayerId;
        }

        public static void EasyAudioPlayer_Stop(UInt64 iPlayerId)
        {
            Console.WriteLine("player " + iPlayerId + ": stop");
        }

        public static void EasyAudioPlayer_Pause(UInt64 iPlayerId)
        {
            Console.WriteLine("player " + iPlayerId + ": pause");
        }

        public static void EasyAudioPlayer_Shutdown(UInt64 iPlayerId)
        {
            Console.WriteLine("player " + iPlayerId + ": shutdown");
        }

        public static void EasyAudioPlayer_SetStreamVolume(UInt64 iPlayerId, double fVolume)
        {
            Console.WriteLine("player " + iPlayerId + ": volume " + fVolume);
        }
    }
}
