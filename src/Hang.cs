using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace hangok
{
    /// <summary>
    /// Spoken step hints. A step code such as "bl12" plays Hangok\bl.wav and then Hangok\12.wav
    /// from beside the program, on a background thread, one hint after the other.
    /// </summary>
    public static class Hang
    {
        public static bool Enabled;

        private static readonly object zar = new object();

        public static void Play(string kod)
        {
            if (!Enabled || kod == null) return;
            int i = 0;
            while (i < kod.Length && char.IsLetter(kod[i])) i++;
            string mappa = Path.Combine(Application.StartupPath, "Hangok");
            string[] fajlok = { Path.Combine(mappa, kod.Substring(0, i) + ".wav"), Path.Combine(mappa, kod.Substring(i) + ".wav") };
            Thread t = new Thread(delegate ()
            {
                lock (zar)
                {
                    foreach (string fajl in fajlok)
                    {
                        // A missing file or a failing sound device plays nothing.
                        try
                        {
                            if (File.Exists(fajl))
                                using (SoundPlayer player = new SoundPlayer(fajl))
                                    player.PlaySync();
                        }
                        catch
                        {
                        }
                    }
                }
            });
            t.IsBackground = true;
            t.Start();
        }
    }
}
