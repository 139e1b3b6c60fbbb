// Stand-in for the maker's Obremex.CommonLib.Media.Mp3Manager (not available here). There is no
// sound card, so nothing plays: it keeps the current track, its loop flag and whether it is
// paused, and logs each request.
using Obremex.CommonLib.App;

namespace Obremex.CommonLib.Media
{
    public class Mp3Manager
    {
        public static readonly Mp3Manager Instance = new Mp3Manager();

        public string CurrentFile { get; private set; }

        public bool IsLoop { get; private set; }

        public bool IsPaused { get; private set; }

        public void AsynPlay(string file, bool loop)
        {
            SetTrack(file, loop);
            Log.OutputInfo(string.Format("Mp3Manager: AsynPlay {0} (loop {1})", file, loop));
        }

        public void Play(string file, bool loop)
        {
            SetTrack(file, loop);
            Log.OutputInfo(string.Format("Mp3Manager: Play {0} (loop {1})", file, loop));
        }

        public void Pause()
        {
            IsPaused = true;
            Log.OutputInfo("Mp3Manager: Pause " + CurrentFile);
        }

        public void Resume()
        {
            IsPaused = false;
            Log.OutputInfo("Mp3Manager: Resume " + CurrentFile);
        }

        private void SetTrack(string file, bool loop)
        {
            CurrentFile = file;
            IsLoop = loop;
            IsPaused = false;
        }
    }
}
