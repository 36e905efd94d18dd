/*
 * Drives the program's windows end to end: each test builds forms, registers the answer for a
 * dialog before the call that opens it, invokes private handlers by name and then checks fields,
 * labels and saved files. Tests share state through static Common members and the config file in
 * mappa, so some reset Common.xConfig or Common.d first. Pont takes grid cells, while Eger takes
 * pixels at the default 20-pixel spacing, so cell (8,7) is pixel (160,140). In Háromszög, (8,8)
 * starts the drawing, (5,5) and (2,8) are right and (2,8) completes it; (7,7) and (6,6) are wrong.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace tortevio.Tests
{
    /// <summary>
    /// One test for each job of the program, through its own forms and handlers.
    /// </summary>
    public class MunkaTests : Alap
    {
        /// <summary>
        /// CodeBase is a URI, so LocalPath turns it into a file path before the four "..". From
        /// tests/bin/Debug/net/x.dll this climbs to the folder holding tests and picks src beside
        /// it; GetFullPath folds the ".." parts away.
        /// </summary>
        private static readonly string srcMappa = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(MunkaTests).Assembly.CodeBase).LocalPath), "../../../../src"));

        [Fact]
        public void Start_WithoutInstallInfo_ShowsProblemAndEnds()
        {
            // Filled inside the handler while the message is still open, since the assertions
            // below run only after Main returns.
            string cim = null;
            // Both start at the value that would fail the test, so a handler that never runs
            // cannot pass by default.
            bool megse = true, foablak = false;
            Valaszol<Form_Message>(f =>
            {
                cim = Mezo<Label>(f, "lblCim").Text;
                megse = f.imbMegse.Visible;
                // Checked while the message shows, and again after Main returns, so the main
                // window must never have opened at either point.
                foablak = Application.OpenForms.OfType<Form_Main>().Any();
                Katt(f, "imbOk_Click");
            });
            // Main is private, so it is reached by reflection with the Minden flags; the handler
            // above must be registered first or the message would block the call.
            typeof(Form_Main).Assembly.GetType("tortevio.Program").GetMethod("Main", Minden).Invoke(null, null);

            Assert.Equal("Regisztrációs probléma!", cim);
            Assert.False(megse);
            Assert.False(foablak || Application.OpenForms.OfType<Form_Main>().Any());
        }

        [Fact]
        public void Intro_PlaysOnceAndAClickEndsIt()
        {
            // A path with backslashes, as Program.Main gives it.
            string fajl = srcMappa + @"\Animáció\anim.dat";
            // Read from the animation form, which must use the 640 by 480 given to Play as its
            // client size.
            Size meret = Size.Empty;
            Valaszol<Form>(f => meret = f.ClientSize);
            Stopwatch sw = Stopwatch.StartNew();
            vvAnim.vvAnim.Play(fajl, 640, 480, false);
            Assert.Equal(new Size(640, 480), meret);
            // With no click, the run has to last between 1.8 and 8 seconds.
            Assert.InRange(sw.ElapsedMilliseconds, 1800, 8000);

            // A click is sent to the next animation form, so this run must return within 1.5
            // seconds.
            Valaszol<Form>(f => Hiv(f, "OnClick", EventArgs.Empty));
            sw.Restart();
            vvAnim.vvAnim.Play(fajl, 640, 480, true);
            Assert.InRange(sw.ElapsedMilliseconds, 0, 1500);
        }

        [Fact]
        public void Login_NameReachesTitle_EmptyNameSavesNothing()
        {
            // The main window is shown first so it can own the login dialog.
            Form_Main f2 = new Form_Main();
            f2.Show();
            Form_Login f1 = new Form_Login();
            Valaszol<Form_Login>(f =>
            {
                TextBox txt = Mezo<TextBox>(f, "txtNev");
                txt.Text = "Anna";
                // Enter in the name box alone must close the dialog with OK.
                Hiv(f, "txtNev_KeyDown", txt, new KeyEventArgs(Keys.Enter));
            });
            Assert.Equal(DialogResult.OK, f1.ShowDialog(f2));
            // The name is copied into Common before LoadAllapot, and the title is read only after
            // a pattern is loaded: " - Anna - Háromszög".
            Common.Nev = f1.Nev;
            f2.LoadAllapot();
            Betolt(f2, "Háromszög");
            Assert.EndsWith(" - Anna - Háromszög", f2.Text);

            // No name: a started drawing is not kept when the window closes.
            Form_Main f3 = Foablak("");
            Betolt(f3, "Háromszög");
            Katt(f3, "imbKezd_Click");
            Pont(f3, 8, 8);
            // The answer is set up before Close, which is the call that asks.
            Uzenet(DialogResult.OK);
            f3.Close();
            XmlDocument cfg = new XmlDocument();
            cfg.Load(Path.Combine(mappa, "Varazsvonal.config"));
            // Only the saved-state node is checked; the file itself may exist.
            Assert.Null(cfg.SelectSingleNode("//allapot/minta"));
        }

        [Fact]
        public void Load_ListsFiltersLocksAndLoads()
        {
            string sajat = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Varázsvonal";
            // Guards that the Personal folder is redirected under the temp path, so the test never
            // writes into a real home.
            Assert.StartsWith(Path.GetTempPath(), sajat);
            Directory.CreateDirectory(sajat);
            // A one-step user pattern in category TARGY, so the full list has one more entry than
            // the bundled ones and the animal filter must leave it out.
            File.WriteAllText(Path.Combine(sajat, "sajat.vvm"), "<minta nev=\"Saját\" kategoria=\"TARGY\" nehezseg=\"1\" lepes=\"1\"><meret meret_x=\"5\" meret_y=\"5\"/><pontok kezdo_x=\"1\" kezdo_y=\"1\"><pont>j2</pont></pontok></minta>");
            Common.d = true;
            Form_Main fo = Foablak("");
            string[] mind = null, allatok = null;
            bool okZart = true;
            Valaszol((Form_Betolt b) =>
            {
                ListView lista = Mezo<ListView>(b, "listView1");
                Kivalaszt(b, "Hal");
                mind = lista.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                // Hal is drawn grey, and OK stays disabled while it is selected; a double-click
                // must not close the window either.
                Assert.Equal(Color.LightGray, lista.SelectedItems[0].ForeColor);
                okZart = !Mezo<ImageButton>(b, "imbOk").Enabled;
                Katt(b, "listView1_DoubleClick");
                Assert.True(b.Visible);
                Katt(b, "imsAllat_Click");
                allatok = lista.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Katt(b, "imsMind_Click");
                Kivalaszt(b, "Fa 1");
                Katt(b, "imbOk_Click");
            });
            Katt(fo, "imbBetolt_Click");

            // Ordinal order keeps the check independent of culture: 'a' (0x61) sorts before 'á'
            // (0xE1), so Hal precedes Háromszög, and 'r' before 'z' puts Háromszög before Házikó
            // 1.
            Assert.Equal(new[] { "Cica", "Fa 1", "Fenyőfa", "Hal", "Háromszög", "Házikó 1", "Saját" }, mind.OrderBy(s => s, StringComparer.Ordinal));
            Assert.Equal(new[] { "Cica", "Hal" }, allatok.OrderBy(s => s));
            Assert.True(okZart);
            // Fa 1 fills the step list with 9 entries, and its 12 cells at 20 pixels give 12*20+1
            // = 241 pixels a side.
            Assert.Equal(9, Mezo<ListView>(fo, "list").Items.Count);
            Assert.Equal(new Size(12 * 20 + 1, 12 * 20 + 1), Mezo<RajzPanel>(fo, "rajzPanel1").Size);
        }

        [Fact]
        public void Draw_CorrectWrongAndIgnoredClicks()
        {
            Form_Main f = Foablak("");
            Betolt(f, "Háromszög");
            Katt(f, "imbKezd_Click");
            RajzPanel p = Mezo<RajzPanel>(f, "rajzPanel1");
            ListView lista = Mezo<ListView>(f, "list");

            // Pixel (167,160) is 7 pixels right of grid point (8,8), which is too far off to
            // count, so no step is added.
            Eger(p, "OnMouseMove", 8 * 20 + 7, 8 * 20);
            Eger(p, "OnMouseClick", 8 * 20 + 7, 8 * 20);
            Assert.Empty(p.lepesek);

            Pont(f, 8, 8);
            Assert.Equal(0, lista.Items[0].ImageIndex);
            // After the start point the next instruction is three cells up and to the left, toward
            // (5,5).
            Assert.Equal("Balra fel 3", Mezo<Label>(f, "lblKov").Text);
            Assert.Equal("3", Mezo<Label>(f, "lblLepesSzam").Text);
            Nyil nyil = Mezo<Nyil>(f, "kivalasztottNyil");
            Assert.Same(Mezo<Nyil>(f, "pcbNyil_BF"), nyil);
            Assert.Same(nyil.OnImage, nyil.Image);

            Pont(f, 6, 6);
            // A wrong point is still stored as a step, marked with index -1, and shown in the list
            // with image 1.
            Assert.Equal(-1, ((Lepes)p.lepesek[1]).index);
            Assert.Equal(1, lista.Items[1].ImageIndex);
            Assert.Equal(1, Mezo<IdoPanel>(f, "eredmPanel").Hibak);

            // Clicking the same wrong point again adds no step and no second mistake.
            Pont(f, 6, 6);
            Assert.Equal(2, p.lepesek.Count);
            Assert.Equal(1, Mezo<IdoPanel>(f, "eredmPanel").Hibak);
        }

        [Fact]
        public void PauseAndResume_KeepStepTimeAndMistakes()
        {
            Form_Main f = Foablak("");
            Betolt(f, "Háromszög");
            Katt(f, "imbKezd_Click");
            Pont(f, 8, 8);
            Pont(f, 7, 7);
            // In these tests three ticks advance Ido by one: 3 give 1 and 9 give 3.
            for (int i = 0; i < 3; i++) Katt(f, "timer1_Tick");
            IdoPanel ido = Mezo<IdoPanel>(f, "eredmPanel");
            RajzPanel p = Mezo<RajzPanel>(f, "rajzPanel1");

            Katt(f, "imbMegallit_Click");
            // While paused, clicks are ignored: the count stays 2.
            Pont(f, 5, 5);
            Assert.Equal(2, p.lepesek.Count);
            Katt(f, "imbKezd_Click");

            // The wrong point at (7,7) did not move listIndex past the start, and resuming keeps
            // time and mistakes as they were.
            Assert.Equal(1, Mezo<int>(f, "listIndex"));
            Assert.Equal(2, p.lepesek.Count);
            Assert.Equal(1, ido.Ido);
            Assert.Equal(1, ido.Hibak);
        }

        [Fact]
        public void Undo_WrongEntryAndStepAcrossNewStart()
        {
            Form_Main f = Foablak("");
            Betolt(f, "Fa 1");
            Katt(f, "imbKezd_Click");
            RajzPanel p = Mezo<RajzPanel>(f, "rajzPanel1");
            Pont(f, 4, 3);
            Pont(f, 8, 3);
            Pont(f, 8, 7);
            Pont(f, 4, 7);
            // The four corners of Fa 1 take listIndex to 6, so the list has more entries than
            // points.
            Assert.Equal(6, Mezo<int>(f, "listIndex"));

            Pont(f, 1, 1);
            // Removes only the wrong (1,1) entry; the right point (5,11) then moves listIndex from
            // 6 to 7 with image 0.
            Katt(f, "imbTorol_Click");
            Pont(f, 5, 11);
            Assert.Equal(7, Mezo<int>(f, "listIndex"));
            Assert.Equal(0, Mezo<ListView>(f, "list").Items[6].ImageIndex);

            Katt(f, "imbTorol_Click");
            Katt(f, "imbTorol_Click");
            // Undoing (5,11) and (4,7) takes listIndex from 7 back to 4 and leaves four steps
            // ending at (8,7).
            Assert.Equal(4, Mezo<int>(f, "listIndex"));
            Assert.Equal(4, p.lepesek.Count);
            Assert.Equal(new Point(8, 7), new Point(p.utolso_x, p.utolso_y));
            Pont(f, 4, 7);
            Assert.Equal(6, Mezo<int>(f, "listIndex"));

            // Once finished, a new round's first step is counted from the first group's start.
            Valaszol<Form_Eredmeny>(e => Katt(e, "imbTovabb_Click"));
            Pont(f, 5, 11);
            Pont(f, 7, 11);
            Pont(f, 7, 7);
            Katt(f, "imbKezd_Click");
            // After a new start, the last point is (4,7), not the (7,7) clicked before the finish.
            Assert.Equal(new Point(4, 7), new Point(p.utolso_x, p.utolso_y));
        }

        [Fact]
        public void Zoom_StepsBetweenTenAndThirty()
        {
            Form_Main f = Foablak("");
            Betolt(f, "Háromszög");
            RajzPanel p = Mezo<RajzPanel>(f, "rajzPanel1");
            for (int i = 0; i < 3; i++) Katt(f, "imbNagyit_Click");
            // Háromszög spans 10 cells, so a spacing of 30 gives 10*30+1 = 301 pixels; the third
            // zoom-in shows the upper limit holds.
            Assert.Equal(30, p.osztas);
            Assert.Equal(new Size(301, 301), p.Size);
            for (int i = 0; i < 5; i++) Katt(f, "imbKicsinyit_Click");
            Assert.Equal(10, p.osztas);
            // Five zoom-outs overshoot, and the spacing stops at 10, giving 10*10+1 = 101 pixels.
            Assert.Equal(new Size(101, 101), p.Size);
        }

        [Fact]
        public void Switches_SoundAndStepCounter()
        {
            Form_Main f = Foablak("");
            Betolt(f, "Háromszög");
            ImageSwitch hang = Mezo<ImageSwitch>(f, "imsHang");
            ImageButton ism = Mezo<ImageButton>(f, "imbHangism");

            Katt(f, "imbKezd_Click");
            Assert.True(ism.Enabled);
            Hiv(hang, "OnClick", EventArgs.Empty);
            // Turning sound off also disables the repeat button, and turning it on restores both.
            Assert.False(hangok.Hang.Enabled);
            Assert.False(ism.Enabled);
            Hiv(hang, "OnClick", EventArgs.Empty);
            Assert.True(hangok.Hang.Enabled);
            Assert.True(ism.Enabled);

            Hiv(Mezo<ImageSwitch>(f, "imsLepes"), "OnClick", EventArgs.Empty);
            Assert.False(Mezo<RajzPanel>(f, "rajzPanel1").LepesSzamlalo);
        }

        [Fact]
        public void Finish_SavesResultShowsRewardAndPodium()
        {
            Form_Main f = Foablak("Anna");
            Betolt(f, "Háromszög");
            Katt(f, "imbKezd_Click");
            Pont(f, 8, 8);
            Pont(f, 7, 7);
            Katt(f, "imbTorol_Click");
            // Nine ticks give a time of 3, shown as "0:03"; the undone wrong point still counts as
            // one mistake.
            for (int i = 0; i < 9; i++) Katt(f, "timer1_Tick");
            Pont(f, 5, 5);

            Color jutalom = Color.Empty;
            string[] sor = null;
            // The results list comes from imbDobogo_Click, so its handler is registered before the
            // reward window's handler clicks that button.
            Valaszol<Form_Eredmenylista>(l =>
            {
                sor = l.Controls.OfType<Label>().Select(x => x.Text).ToArray();
                Hiv(l, "Form_Eredmenylista_Click", l, EventArgs.Empty);
            });
            Valaszol<Form_Eredmeny>(e =>
            {
                // Pixel (0,0) of the background identifies which reward image was chosen.
                jutalom = ((Bitmap)e.panel.BackgroundImage).GetPixel(0, 0);
                Katt(e, "imbDobogo_Click");
                Katt(e, "imbTovabb_Click");
            });
            Pont(f, 2, 8);

            Assert.Equal(Properties.Resources.Jutalom_4_gyalorolj_meg.GetPixel(0, 0), jutalom);
            // Rank, name, mistakes and time, in label order.
            Assert.Equal(new[] { "1", "Anna", "1", "0:03" }, sor);
            XmlElement jatekos = (XmlElement)Common.GetEredmeny("Háromszög").FirstChild;
            Assert.Equal("3", jatekos.GetAttribute("ido"));

            // A second round of the same pattern, without loading it again, counts only itself.
            Valaszol<Form_Eredmeny>(e =>
            {
                jutalom = ((Bitmap)e.panel.BackgroundImage).GetPixel(0, 0);
                Katt(e, "imbTovabb_Click");
            });
            Katt(f, "imbKezd_Click");
            for (int i = 0; i < 3; i++) Katt(f, "timer1_Tick");
            Pont(f, 8, 8);
            Pont(f, 5, 5);
            Pont(f, 2, 8);

            // A round with no mistakes gets a different reward from the first round's one mistake.
            Assert.Equal(Properties.Resources.Jutalom_kivalo.GetPixel(0, 0), jutalom);
            jatekos = (XmlElement)Common.GetEredmeny("Háromszög").FirstChild;
            // The first result entry now holds the second round's time 1 and 0 mistakes.
            Assert.Equal(new[] { "1", "0" }, new[] { jatekos.GetAttribute("ido"), jatekos.GetAttribute("hiba") });
        }

        [Fact]
        public void Print_WritesPdfAndPrintsAgainOnOk()
        {
            string pdfMappa = Path.Combine(Valodi_otthon(), "PDF");
            // Counts the files already there, so only new PDFs are compared.
            int elotte = Directory.Exists(pdfMappa) ? Directory.GetFiles(pdfMappa, "*.pdf").Length : 0;
            Common.d = false;
            Form_Main fo = Foablak("");
            Assert.True(Mezo<ImageButton>(fo, "imbPrint").Enabled);
            Valaszol((Form_Betolt b) =>
            {
                Kivalaszt(b, "Fa 1");
                // The two OK clicks are answered differently: the first prompt with OK, the second
                // with Cancel.
                Uzenet(DialogResult.OK);
                Katt(b, "imbOk_Click");
                Uzenet(DialogResult.Cancel);
                Katt(b, "imbOk_Click");
            });
            Katt(fo, "imbPrint_Click");

            Stopwatch sw = Stopwatch.StartNew();
            // Polls every 200 ms for up to 60 seconds, because the files appear after the click
            // has returned.
            while ((!Directory.Exists(pdfMappa) || Directory.GetFiles(pdfMappa, "*.pdf").Length < elotte + 2) && sw.ElapsedMilliseconds < 60000)
                Thread.Sleep(200);
            Assert.Equal(elotte + 2, Directory.GetFiles(pdfMappa, "*.pdf").Length);
        }

        // cups-pdf writes into the PDF folder of the printing user's home from the password file.
        private static string Valodi_otthon()
        {
            string nev = Environment.UserName;
            // Field 5 of a passwd line is the home directory. It is read from the file because
            // Personal is redirected in tests; First throws if the user has no entry.
            return File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(s => s[0] == nev)[5];
        }

        [Fact]
        public void About_OpensAndClosesOnClick()
        {
            Form_Main f = Foablak("");
            bool latszott = false;
            // The about box must show an image, and a click on it must close it.
            Valaszol<Form_Nevjegy>(n => { latszott = n.BackgroundImage != null; Hiv(n, "OnClick", EventArgs.Empty); });
            Katt(f, "lblNevjegy_Click");
            Assert.True(latszott);
            Assert.Empty(Application.OpenForms.OfType<Form_Nevjegy>());
        }

        [Fact]
        public void Help_RunsTheViewerWithTheHelpFile()
        {
            string napló = Path.Combine(mappa, "viewer.txt");
            string viewer = Path.Combine(mappa, "viewer");
            File.WriteAllText(viewer, "#!/bin/sh\nprintf '%s' \"$1\" > '" + napló + "'\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            string regi = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                Form_Main f = Foablak("");
                Katt(f, "lblSugo_Click");
                Stopwatch sw = Stopwatch.StartNew();
                while (!File.Exists(napló) && sw.ElapsedMilliseconds < 10000) Thread.Sleep(100);
                // Backslashes are turned into slashes so the check also passes when the program
                // builds the path with Windows separators.
                Assert.Equal(Path.Combine(Application.StartupPath, "vvHelp.chm"), File.ReadAllText(napló).Replace('\\', '/'));
            }
            finally
            {
                // Runs even when an assertion fails, so other tests see the old setting; a null
                // value removes the variable.
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", regi);
            }
        }

        [Fact]
        public void Registration_WrongCodeIsRefused()
        {
            Common.d = true;
            Form_Main f = Foablak("");
            string telazon = null;
            Valaszol<Form_Regisztracio>(r =>
            {
                telazon = r.Telazon;
                Mezo<TextBox>(r, "txtRegkod").Text = "K7QX2M4P";
                Katt(r, "imbOk_Click");
            });
            Katt(f, "lblReg_Click");

            // The dialog must show the ID built from Common, and a wrong code must leave the
            // program in its unregistered state.
            Assert.Equal(Common.d2(Common.a), telazon);
            Assert.False(Mezo<ImageButton>(f, "imbPrint").Enabled);
            Assert.True(Mezo<Label>(f, "lblReg").Visible);
            Assert.True(Common.d);
        }

        [Fact]
        public void ExitAndResume_SavesRestoresAndClears()
        {
            Form_Main f = Foablak("Anna");
            Betolt(f, "Fa 1");
            Katt(f, "imbKezd_Click");
            Pont(f, 4, 3);
            Pont(f, 8, 3);
            Pont(f, 9, 9);
            // Six ticks give a time of 2; (9,9) is the one mistake.
            for (int i = 0; i < 6; i++) Katt(f, "timer1_Tick");

            Uzenet(DialogResult.Cancel);
            f.Close();
            // Cancel on the close prompt keeps the window open; only OK closes it and saves.
            Assert.True(f.Visible);
            Uzenet(DialogResult.OK);
            f.Close();

            // Cleared so that the next window reads the saved file again.
            Common.xConfig = null;
            Form_Main g = Foablak("Anna");
            RajzPanel p = Mezo<RajzPanel>(g, "rajzPanel1");
            Assert.Equal(3, Mezo<int>(g, "listIndex"));
            Assert.Equal(3, p.lepesek.Count);
            Assert.Equal(2, Mezo<IdoPanel>(g, "eredmPanel").Ido);
            Assert.Equal(1, Mezo<IdoPanel>(g, "eredmPanel").Hibak);
            // The restored last point is (8,3).
            Assert.Equal(new Point(8, 3), new Point(p.utolso_x, p.utolso_y));
            Eger(p, "OnMouseMove", 8 * 20, 7 * 20);
            // Pixel (160,140) is cell (8,7), 7-3 = 4 cells from (8,3).
            Assert.Equal(4, p.tavolsag);

            Form_Main h = Foablak("Anna");
            Betolt(h, "Fa 1");
            Uzenet(DialogResult.OK);
            h.Close();
            Common.xConfig = null;
            // Closing after only loading a pattern, without starting it, leaves no saved state.
            Assert.Null(Common.OlvasAllapot());

            // A config file cut short is read as an empty one instead of ending the program.
            File.WriteAllText(Path.Combine(mappa, "Varazsvonal.config"), "<?xml version=\"1.0\"?><varazsvonal><allapot nev=\"Anna\">");
            Common.xConfig = null;
            Assert.Null(Common.OlvasAllapot());
        }
    }
}
