/*
 * Loads a named pattern from XML: its width and height from the meret element, plus groups of
 * points, each with a start coordinate and ordered step codes. Lepes counts the steps across all
 * groups. KodToLepes turns one step code into a move of the caller's x, y pair plus a label.
 * LepesToKod builds a code and a label from a coordinate difference.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace tortevio
{
    public class Minta
    {
        public string nev;
        public int width; // szélesség
        public int height; // magasság
        public List<Pontok> pontok;
        /// <summary>
        /// A string is passed to XmlDocument.Load as a path or URI and its root element is parsed.
        /// Any other object is cast to XmlElement, so other types throw InvalidCastException.
        /// </summary>
        public void Betolt(object o)
        {
            if (o is string)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load((string)o);
                XmlElement elem = doc.DocumentElement;
                Betolt(elem);
            }
            else
            {
                Betolt((XmlElement)o);
            }
        }
        public void Betolt(XmlElement xMinta)
        {
            // A missing nev, meret_x or meret_y attribute, or a missing meret child, gives null
            // and throws NullReferenceException. Non-numeric sizes make int.Parse throw.
            nev = xMinta.Attributes["nev"].Value;
            width = int.Parse(xMinta.SelectSingleNode("./meret").Attributes["meret_x"].Value);
            height = int.Parse(xMinta.SelectSingleNode("./meret").Attributes["meret_y"].Value);
            // pontok is replaced on every call rather than appended to. Each direct pontok child
            // becomes one group, in document order.
            pontok = new List<Pontok>();
            XmlNodeList xPontok = xMinta.SelectNodes("./pontok");
            foreach (XmlElement xPont in xPontok)
            {
                pontok.Add(new Pontok(xPont));
            }
        }

        /// <summary>
        /// Example: groups with 3 and 4 codes give 2 + 3 + 4 = 9. A single group with 4 codes gives
        /// 4, because start points count only when there is more than one group.
        /// </summary>
        public int Lepes()
        {
            int result = 0;
            // a pontok számát vissza kell adni
            bool tobbKezdopont = pontok.Count > 1;
            foreach (Pontok csoport in pontok)
            {
                if (tobbKezdopont) result++; // a pontok kezdete külön az elemek számában
                result += csoport.pont.Count;
            }
            return result;
        }
        /// <summary>
        /// A paraméterként megkapot kódból visszaadja a lépés
        /// szöveges leírásást, illetve módosítja a paraméterként
        /// megadott koordinátákat.
        /// </summary>
        /// <param name="kod">Lépések szöveges kódja.</param>
        /// <param name="x">Kiinduló és kimenő x koordináta.</param>
        /// <param name="y">Kiinduló és kimenő y koordináta.</param>
        /// <returns>Lépéshez társított szöveg.</returns>
        public static string KodToLepes(string kod, ref int x, ref int y)
        {
            string result = null;
            int szam = 0;
            // A letter at index 1 marks a two-letter code whose number starts at index 2. For
            // example, "jl12" gives szam 12, x += 12, y += 12 and "Jobbra le 12". "f5" gives y -=
            // 5 and "Fel 5".
            if (Char.IsDigit(kod, 1)) // ha egyjegyű szám
            {
                szam = int.Parse(kod.Substring(1));
            }
            else
            {
                szam = int.Parse(kod.Substring(2));
            }
            // mellső betű: j(obb), b(al), l(e) vagy f(el)
            if (kod[0] == 'j')
            {
                x += szam;
                result = "Jobbra";
            }
            else if (kod[0] == 'b')
            {
                x -= szam;
                result = "Balra";
            }
            else if (kod[0] == 'l')
            {
                y += szam;
                result = "Le";
            }
            else if (kod[0] == 'f')
            {
                y -= szam;
                result = "Fel";
            }
            if (!Char.IsDigit(kod, 1))
            {
                if (kod[1] == 'l')
                {
                    y += szam;
                    result += " le";
                }
                else if (kod[1] == 'f')
                {
                    y -= szam;
                    result += " fel";
                }
            }
            result = result + " " + szam.ToString();
            return result;
        }
        /// <summary>
        /// Negative dx yields j and positive dx yields b; negative dy yields l and positive dy
        /// yields f. This is the opposite sign to how KodToLepes moves for those letters. A zero
        /// difference adds no letter, and with dx at 0 the caller's incoming text is kept as the
        /// prefix.
        /// </summary>
        public static string LepesToKod(ref string text, int dx, int dy)
        {
            string kod = null;
            if (dx < 0)
            {
                kod = "j";
                text = "Jobbra";
            }
            else if (dx > 0)
            {
                kod = "b";
                text = "Balra";
            }
            if (dy < 0)
            {
                kod += "l";
                text = text + (text == null ? "" : " ") + "Le";
            }
            else if (dy > 0)
            {
                kod += "f";
                text = text + (text == null ? "" : " ") + "Fel";
            }
            // With one axis at 0 or equal magnitudes, szam is that magnitude: dx=-3, dy=-3 gives
            // "jl3".
            int szam = Math.Abs(dx) | (Math.Abs(dy));
            kod += szam.ToString();
            text = text + " " + szam.ToString();
            return kod;
        }
    }

    public class Pontok
    {
        public int orig_x;
        public int orig_y;
        public List<string> pont;
        /// <summary>
        /// Each pont child's inner text is stored unparsed as a step code, in document order.
        /// Missing kezdo_x or kezdo_y attributes throw NullReferenceException.
        /// </summary>
        public Pontok(XmlElement xPontok)
        {
            pont = new List<string>();
            orig_x = int.Parse(xPontok.Attributes["kezdo_x"].Value);
            orig_y = int.Parse(xPontok.Attributes["kezdo_y"].Value);
            XmlNodeList xPont = xPontok.SelectNodes("./pont");
            foreach (XmlElement xLepes in xPont)
            {
                pont.Add(xLepes.InnerText);
            }
        }
    }
}
