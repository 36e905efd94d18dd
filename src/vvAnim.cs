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
                // Frame times are in hundredths of a second, four bytes a frame.
                byte[] kesesek = null;
                foreach (PropertyItem pi in kep.PropertyItems)
                    if (pi.Id == 0x5100) kesesek = pi.Value;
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
                    timer.Interval = Keses(kesesek, kocka);
                    frm.Invalidate();
                };
                if (megszakithato)
                {
                    frm.KeyPreview = true;
                    frm.Click += delegate { frm.Close(); };
                    frm.KeyDown += delegate { frm.Close(); };
                }
                kep.SelectActiveFrame(ido, 0);
                timer.Interval = Keses(kesesek, 0);
                timer.Start();
                frm.ShowDialog();
            }
        }

        private static int Keses(byte[] kesesek, int kocka)
        {
            int szazad = 0;
            if (kesesek != null && kesesek.Length >= (kocka + 1) * 4)
                szazad = BitConverter.ToInt32(kesesek, kocka * 4);
            return Math.Max(szazad, 1) * 10;
        }
    }
}
