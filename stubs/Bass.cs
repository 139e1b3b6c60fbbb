// Stand-in for the outside part Un4seen.Bass, the BASS audio library (not available here).
// Nothing is played (see Mp3Manager), so starting and freeing it always succeed.
using System;

namespace Un4seen.Bass
{
    [Flags]
    public enum BASSInit
    {
        BASS_DEVICE_DEFAULT = 0
    }

    public static class Bass
    {
        public static bool BASS_Init(int device, int frequency, BASSInit flags, IntPtr win)
        {
            return true;
        }

        public static void BASS_Free()
        {
        }
    }
}
