/*
 * Plays a WAV file through the native Windows multimedia PlaySound function, which the class also
 * exposes publicly, and offers a static helper that starts "sound.wav" and returns without
 * waiting.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Runtime.InteropServices;

namespace database
{
    public class SoundPlay
    {
        public const int SND_FILENAME = 0x00020000; /* name is file name */
        public const int SND_ASYNC = 0x0001; /* play asynchronously */

        [DllImport("kernel32.dll", EntryPoint = "Beep")]
        private static extern bool Beep(int freq, int dur);

        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        public static extern bool PlaySound(
                            string pszSound, int hmod, int fdwSound);

        public SoundPlay()
        {          
        }

        public static void Play()
        {
            // OR-ing the flags makes the first argument a file name (SND_FILENAME) and returns
            // before playback ends (SND_ASYNC); hmod 0 passes no module handle.
            PlaySound("sound.wav", 0, SND_FILENAME | SND_ASYNC);
        }
    }
}
