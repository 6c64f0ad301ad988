/*
 * Wraps an audio engine reached through Module1's EasyAudioPlayer calls. Each instance holds one
 * player id, and zero means it has no player. A static init flag, shared by all instances, gates
 * the per-player calls, and AudioPlayerUnInit clears it. play releases any current player before
 * starting a new one and stores the returned id. stop, pause and setvolume act only on a nonzero
 * id, and Dispose(true) releases the player.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;


namespace AudioPlayerWrapper
{
    public class AudioPlayer : IDisposable
    {
        public enum AUDIO_TYPE
        {
            FILE_TYPE = 0,
            URL_TYPE = 1
        }
        /// <summary>
        /// Id returned by EasyAudioPlayer_Play; release shuts it down and resets it to zero.
        /// </summary>
        private UInt64 m_iPlayerId;
        /// <summary>
        /// Shared by all instances, so the engine is initialized once until uninit. If init fails,
        /// the next constructed player tries again.
        /// </summary>
        private static bool m_bInit = false;

        public AudioPlayer()
        {
            m_iPlayerId = 0;
            try
            {
                // Skipped once any instance has initialized successfully, so later constructors do
                // not call the engine again.
                if (!m_bInit)
                    m_bInit = AudioPlayerInit();
            }
            finally
            {
            }
        }

        [HandleProcessCorruptedStateExceptions]
        private void release()
        {
            try
            {
                // Stop runs first, then the id is shut down and cleared, so a later stop or pause
                // on this instance sees zero and does nothing.
                stop();
                UInt64 iPlayerId = m_iPlayerId;
                if (iPlayerId != 0)
                    Module1.EasyAudioPlayer_Shutdown(iPlayerId);
                m_iPlayerId = 0;
            }
            finally
            {
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public bool play(string sUrl, AUDIO_TYPE eType)
        {
            try
            {
                if (m_bInit)
                {
                    // Releasing first means one instance never holds two engine players at once.
                    release();
                    m_iPlayerId = Module1.EasyAudioPlayer_Play(sUrl, (int)eType);
                }
            }
            finally
            {
            }
            // A zero id from the engine makes this return false.
            return m_iPlayerId != 0;
        }

        [HandleProcessCorruptedStateExceptions]
        public void stop()
        {
            try
            {
                if (m_bInit)
                {
                    UInt64 iPlayerId = m_iPlayerId;
                    if (iPlayerId != 0)
                        Module1.EasyAudioPlayer_Stop(iPlayerId);
                }
            }
            finally
            {
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public void pause()
        {
            try
            {
                if (m_bInit)
                {
                    UInt64 iPlayerId = m_iPlayerId;
                    if (iPlayerId != 0)
                        Module1.EasyAudioPlayer_Pause(iPlayerId);
                }
            }
            finally
            {
            }
        }

        [HandleProcessCorruptedStateExceptions]
        public void setvolume(int iVolume)
        {
            try
            {
                if (m_bInit)
                {
                    UInt64 iPlayerId = m_iPlayerId;
                    // The int is divided by 100 before it reaches the engine, e.g. 50 becomes 0.5
                    // and 150 becomes 1.5; no clamping happens here.
                    if (iPlayerId != 0)
                        Module1.EasyAudioPlayer_SetStreamVolume(iPlayerId, (float)iVolume / 100.0);
                }
            }
            finally
            {
            }
        }

        [HandleProcessCorruptedStateExceptions]
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool AudioPlayerInit()
        {
            try
            {
                // Writes the shared flag directly, so a static call also enables every existing
                // instance.
                m_bInit = Module1.EasyAudioPlayer_Init();
            }
            finally
            {
            }
            return m_bInit;
        }

        [HandleProcessCorruptedStateExceptions]
        public static void AudioPlayerUnInit()
        {
            try
            {
                Module1.EasyAudioPlayer_Uninit();
                // With the flag cleared, play, stop, pause and setvolume do nothing on any
                // instance until init succeeds again; stored ids are not cleared.
                m_bInit = false;
            }
            finally
            {
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // Only the disposing path releases the engine player.
            if (bDisposing)
                release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
