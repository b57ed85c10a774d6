// Stand-in for CocosDenshion, CocosSharp's audio engine: no sound is played. It keeps the audio
// state and logs each play, pause, resume, rewind and stop as one line.
using System.Collections.Generic;
using CocosSharp;

namespace CocosDenshion
{
    public class CCSimpleAudioEngine
    {
        readonly HashSet<string> _loaded = new HashSet<string>();
        readonly object _lock = new object();
        string _music;
        string _musicState = "stopped";

        public static CCSimpleAudioEngine SharedEngine { get; } = new CCSimpleAudioEngine();

        public float EffectsVolume { get; set; } = 1;
        public float BackgroundMusicVolume { get; set; } = 1;

        /// <summary>
        /// Finds the sound through the content paths; a missing file throws.
        /// </summary>
        string Load(string name)
        {
            var path = CCContent.Find(name, ".wav", ".ogg", ".mp3");
            lock (_lock) _loaded.Add(path);
            return path;
        }

        void Log(string what)
        {
            CCLog.Log($"audio: {what}; music {_music ?? "none"} {_musicState}");
        }

        public void PreloadEffect(string filename) => Load(filename);

        public void PlayEffect(string filename, bool loop)
        {
            Load(filename);
            Log($"play effect {filename} at volume {EffectsVolume}");
        }

        public void StopAllEffects() => Log("stop all effects");

        public void PreloadBackgroundMusic(string filename) => Load(filename);

        public void PlayBackgroundMusic(string filename, bool loop)
        {
            Load(filename);
            lock (_lock)
            {
                _music = filename;
                _musicState = "playing";
            }
            Log($"play music at volume {BackgroundMusicVolume}");
        }

        /// <summary>
        /// Pauses only music that plays; resume and rewind change only music that was started.
        /// </summary>
        public void PauseBackgroundMusic()
        {
            lock (_lock)
            {
                if (_musicState == "playing")
                {
                    _musicState = "paused";
                }
            }
            Log("pause music");
        }

        public void ResumeBackgroundMusic()
        {
            lock (_lock)
            {
                if (_musicState == "paused")
                {
                    _musicState = "playing";
                }
            }
            Log("resume music");
        }

        public void RewindBackgroundMusic()
        {
            lock (_lock)
            {
                if (_music != null)
                {
                    _musicState = "playing";
                }
            }
            Log("rewind music");
        }
    }
}
