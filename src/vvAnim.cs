using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace vvAnim
{
    /// <summary>
    /// Plays an animated GIF once in a borderless window centred on the screen.
    /// </summary>
    public class vvAnim
    {
        /// <summary>
        /// Shows fajl at szelesseg x magassag until every frame has been shown for its own time,
        /// then returns. With megszakithato a click or a key press ends it at once.
        /// </summary>
        public static void Play(string fajl, int szelesseg, int magassag, bool megszakithato)
        {
            if (!File.Exists(fajl)) return;
            // Read through System.IO, which maps the backslashes of the path; Image.FromFile does not.
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(fajl)))
            using (Image kep = Image.FromStream(ms))
            using (Form frm = new Form())
            using (Timer timer = new Timer())
            {
                FrameDimension ido = new FrameDimension(kep.FrameDimensionsList[0]);
                int kepek = kep.GetFrameCount(ido);
                int kocka = 0;

                frm.FormBorderStyle = FormBorderStyle.None;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ClientSize = new Size(szelesseg, magassag);
                frm.ShowInTaskbar = false;
                frm.BackColor = Color.Black;
                frm.Paint += delegate (object sender, PaintEventArgs e)
                {
                    e.Graphics.DrawImage(kep, frm.ClientRectangle);
                };
                timer.Tick += delegate
                {
                    kocka++;
                    if (kocka >= kepek)
                    {
                        frm.Close();
                        return;
                    }
                    kep.SelectActiveFrame(ido, kocka);
                    timer.Interval = Keses(kep, kocka);
                    frm.Invalidate();
                };
                if (megszakithato)
                {
                    frm.KeyPreview = true;
                    frm.Click += delegate { frm.Close(); };
                    frm.KeyDown += delegate { frm.Close(); };
                }
                kep.SelectActiveFrame(ido, 0);
                timer.Interval = Keses(kep, 0);
                timer.Start();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The time of the selected frame in milliseconds. The frame-delay property holds four
        /// bytes a frame in hundredths of a second: for every frame under GDI+, for the selected
        /// one under libgdiplus.
        /// </summary>
        private static int Keses(Image kep, int kocka)
        {
            if (Array.IndexOf(kep.PropertyIdList, 0x5100) < 0) return 100;
            byte[] kesesek = kep.GetPropertyItem(0x5100).Value;
            int szazad = BitConverter.ToInt32(kesesek, kesesek.Length >= (kocka + 1) * 4 ? kocka * 4 : 0);
            return Math.Max(szazad, 1) * 10;
        }
    }
}
