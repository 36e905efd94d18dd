/*
 * Pins down the game's rules through small, deterministic checks: step codes and their text, the
 * bundled patterns, the ten-best results list, the time and error counters, mouse snapping on the
 * drawing grid, and rejection of malformed codes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace tortevio.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class SzabalyTests : Alap
    {
        [Fact]
        public void Minta_CodesAndStepCounts()
        {
            // From (2,2), right 3 adds to x, up 12 subtracts from y and left-down 2 takes 2 from
            // both x and y's up-offset, ending at (3,-8).
            int x = 2, y = 2;
            Assert.Equal("Jobbra 3", Minta.KodToLepes("j3", ref x, ref y));
            Assert.Equal("Fel 12", Minta.KodToLepes("f12", ref x, ref y));
            Assert.Equal("Balra le 2", Minta.KodToLepes("bl2", ref x, ref y));
            Assert.Equal(new[] { 3, -8 }, new[] { x, y });

            // LepesToKod takes offsets with the opposite sign to the move that KodToLepes applies,
            // so -3,0 gives right 3 and 2,2 gives left-up 2; text must be reset before each call.
            string text = null;
            Assert.Equal("j3", Minta.LepesToKod(ref text, -3, 0));
            Assert.Equal("Jobbra 3", text);
            text = null;
            Assert.Equal("bf2", Minta.LepesToKod(ref text, 2, 2));
            Assert.Equal("Balra Fel 2", text);
            text = null;
            Assert.Equal("l4", Minta.LepesToKod(ref text, 0, -4));
            Assert.Equal("Le 4", text);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Properties.Resources.mintak);
            Minta egy = new Minta();
            egy.Betolt((XmlElement)doc.SelectSingleNode("/mintak/minta[@nev='Háromszög']"));
            Assert.Equal(3, egy.Lepes());
            Minta ketto = new Minta();
            ketto.Betolt((XmlElement)doc.SelectSingleNode("/mintak/minta[@nev='Fa 1']"));
            Assert.Equal(2 + 4 + 3, ketto.Lepes());
        }

        [Fact]
        public void Mintak_StepCountsMatchAndStayInsideTheGrid()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Properties.Resources.mintak);
            foreach (XmlElement xm in doc.SelectNodes("/mintak/minta"))
            {
                Minta m = new Minta();
                m.Betolt(xm);
                // Each pattern's stored lepes attribute must equal the count that Lepes computes
                // from its codes.
                Assert.Equal(xm.GetAttribute("lepes"), m.Lepes().ToString());
                foreach (Pontok p in m.pontok)
                {
                    // Every position along a path, not just its end, must lie inside the grid,
                    // with both bounds inclusive.
                    int x = p.orig_x, y = p.orig_y;
                    foreach (string kod in p.pont)
                    {
                        Minta.KodToLepes(kod, ref x, ref y);
                        Assert.InRange(x, 0, m.width);
                        Assert.InRange(y, 0, m.height);
                    }
                }
            }
        }

        [Fact]
        public void MentEredmeny_KeepsTheTenFastestInOrder()
        {
            int[] idok = { 50, 20, 90, 10, 70, 30, 110, 60, 40, 80, 100, 5 };
            for (int i = 0; i < idok.Length; i++)
                Common.MentEredmeny("Cica", "J" + i, idok[i], 0);
            // With twelve entries plus a slower 200, the list keeps only the ten smallest, 5
            // through 90, in ascending order, dropping 100, 110 and 200.
            Common.MentEredmeny("Cica", "Lassú", 200, 0);

            int[] maradt = Common.GetEredmeny("Cica").ChildNodes.Cast<XmlElement>().Select(e => int.Parse(e.GetAttribute("ido"))).ToArray();
            Assert.Equal(idok.OrderBy(i => i).Take(10), maradt);
        }

        [Fact]
        public void IdoPanel_CarriesAndBlanksLeadingDigits()
        {
            IdoPanel p = new IdoPanel();
            // The time behaves as minutes and seconds, so 959 carries to 1000 and 5959 wraps to 0,
            // which then blanks the leading digit.
            p.Ido = 959;
            p.LeptetIdo();
            Assert.Equal(1000, p.Ido);
            p.Ido = 5959;
            p.LeptetIdo();
            Assert.Equal(0, p.Ido);
            Assert.Null(Mezo<PictureBox>(p, "digit_pt").Image);

            p.Hibak = 99;
            p.LeptetHiba();
            Assert.Equal(100, p.Hibak);
            // Leading zero digits of the error count show no image: 7 blanks tens and hundreds,
            // while 105 shows a hundreds digit.
            p.Hibak = 7;
            Assert.Null(Mezo<PictureBox>(p, "digit_hsz").Image);
            Assert.Null(Mezo<PictureBox>(p, "digit_ht").Image);
            p.Hibak = 105;
            Assert.NotNull(Mezo<PictureBox>(p, "digit_ht").Image);
            p.Hibak = 999;
            p.LeptetHiba();
            Assert.Equal(0, p.Hibak);
        }

        [Fact]
        public void RajzPanel_SnapsWithinAQuarterAndCountsStraightSteps()
        {
            RajzPanel p = new RajzPanel();
            // With a spacing of 20, a point snaps within a quarter of it, 5 px: (104,116) snaps to
            // (5,6), three diagonal steps from (2,3).
            p.osztas = 20;
            p.utolso_x = 2;
            p.utolso_y = 3;
            Eger(p, "OnMouseMove", 5 * 20 + 4, 6 * 20 - 4);
            Assert.True(p.atPoint);
            Assert.Equal(3, p.tavolsag);
            // (5,4) is neither straight nor diagonal from (2,3), so the distance is 0; (47,60)
            // lies 7 px off, too far to snap.
            Eger(p, "OnMouseMove", 5 * 20, 4 * 20);
            Assert.True(p.atPoint);
            Assert.Equal(0, p.tavolsag);
            Eger(p, "OnMouseMove", 2 * 20 + 7, 3 * 20);
            Assert.False(p.atPoint);
        }

        [Fact]
        public void D3_RefusesWrongLengthAndVersion()
        {
            Assert.False(Common.d3("ABC"));
            // "00000000" decodes to a code whose version character is not Common.ver.
            Assert.NotEqual(Common.ver, Common.d2("00000000")[7]);
            Assert.False(Common.d3("00000000"));
        }
    }
}
