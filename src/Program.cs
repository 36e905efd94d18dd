/*
 * Runs a startup gate before the main window: it reads a 30-character record from a file in the
 * system folder and refuses to start if the file is missing or its embedded timestamp does not
 * match the file's write time. It then looks up a stored code in the current user's registry.
 * Without a valid code the program runs flagged as demo, and once 15 days past the record's
 * embedded day have passed it demands a registration code. After the gate an animation plays, the
 * login dialog runs over the already shown main form, and the user's name goes into the title
 * before the message loop starts.
 */
using System;
using System.Windows.Forms;

namespace tortevio
{
    static class Program
    {
        /// <summary>
        /// Az alkalmazás fő belépési pontja.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                String r2 = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\" + Common.d0("");
                if (!System.IO.File.Exists(r2))
                {
                    Form_Message r1 = new Form_Message("Regisztrációs probléma!", "Nem találtam érvényes telepítési információt. Próbáld újratelepíteni a szoftvert, ha továbbra sem sikerül, vedd fel a kapcsolatot a forgalmazóval!");
                    r1.imbMegse.Visible = false;
                    r1.ShowDialog();
                    return;
                }
                DateTime d1 = System.IO.File.GetLastWriteTime(r2);
                // Reads 30 bytes from offset 5258, XORing each with 86 and skipping every second
                // byte; the decoded text is kept in Common.a for the later checks.
                System.IO.FileStream fs1 = new System.IO.FileStream(r2, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                fs1.Seek(5258, System.IO.SeekOrigin.Begin);
                Byte[] b1 = new Byte[30];
                for (int i = 0; i < 30; i++)
                {
                    b1[i] = (Byte)((Byte)fs1.ReadByte() ^ 86);
                    fs1.ReadByte();
                }
                String s1 = System.Text.Encoding.Default.GetString(b1);
                Common.a = s1;

                // Characters 16–29 must be all zeros or equal the file's last write time in
                // yyyyMMddHHmmss form; anything else refuses the start.
                if (s1.Substring(16, 14) != "00000000000000" && s1.Substring(16, 14) != d1.ToString("yyyyMMddHHmmss"))
                {
                    Form_Message r1 = new Form_Message("Regisztrációs probléma!", "A talált telepítési információ nem érvényes. Vedd fel a kapcsolatot a forgalmazóval!");
                    r1.imbMegse.Visible = false;
                    r1.ShowDialog();
                    return;
                }

                Microsoft.Win32.RegistryKey k1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Common.d0(""));

                String s2 = null;
                if (k1 != null)
                {
                    s2 = k1.GetValue(Common.d0("") + Common.ver) as String;
                    k1.Close();
                }

                bool b2 = false;

                // A missing registry value counts as unregistered; otherwise Common.d3 decides,
                // and the opposite of its result becomes the demo flag.
                if (s2 == null) b2 = false; else b2 = Common.d3(s2);

                Common.d = !b2;
                if (!b2)
                {
                    // The effective day is the later of today and the newest System event log
                    // entry; if the log cannot be read or has no entries, today is used.
                    DateTime d2 = DateTime.Now.Date;
                    try
                    {
                        System.Diagnostics.EventLog l1 = new System.Diagnostics.EventLog("System");
                        DateTime d3 = l1.Entries[0].TimeWritten;
                        foreach (System.Diagnostics.EventLogEntry le1 in l1.Entries)
                            if (d3.CompareTo(le1.TimeWritten) < 0) d3 = le1.TimeWritten;
                        if (d2.CompareTo(d3) < 0) d2 = d3;
                    }
                    catch
                    {
                        d2 = DateTime.Now.Date;
                    }
                    // Characters 8–15 hold the reference day as yyyy, MM, dd; past that day plus
                    // 15, cancelling the registration form or entering a code Common.d1 rejects
                    // ends the program.
                    DateTime d0 = DateTime.Parse(Common.a.Substring(8, 4) + "-" + Common.a.Substring(12, 2) + "-" + Common.a.Substring(14, 2));
                    d0 = d0.AddDays(15);
                    if (d2.CompareTo(d0) > 0)
                    {
                        Form_Regisztracio r1 = new Form_Regisztracio();
                        r1.Telazon = Common.d2(Common.a);
                        if (r1.ShowDialog() == DialogResult.Cancel) return;
                        if (!Common.d1(r1.Regkod)) return;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during the checks ends the program here, before any form is shown.
                MessageBox.Show("Nem várt kivétel történt! Próbáld meg újratelepíteni a programot, ha akkor sem jársz eredmánnyel, vedd fel a kapcsolatot a program készítőjével!");
                return;
            }

            vvAnim.vvAnim.Play(Application.StartupPath + "\\..\\Animáció\\anim.dat", 640, 480, true);

            Form_Main frm_main = new Form_Main();
            frm_main.Show();
            Application.DoEvents();

            Form_Login frm_login = new Form_Login();
            // Anything but OK from the login dialog exits without entering the message loop.
            if (frm_login.ShowDialog(frm_main) != DialogResult.OK) return;
            Common.Nev = frm_login.Nev;

            // The title gets "(demó)" when running as demo and " - name" only for a nonblank name.
            frm_main.Text = "Varázsvonal Óvodás" + (Common.d ? "(demó)":"") + (Common.Nev.Trim() != "" ? " - " + Common.Nev : "");
            frm_main.LoadAllapot();
            Application.Run(frm_main);
        }
    }
}
