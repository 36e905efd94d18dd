/*
 * Keeps a per-user XML file under local application data that stores each player's saved state and
 * a best-times list per pattern, and also checks and stores an offline registration code. The file
 * is loaded once, on first use, into the shared xConfig document. Every read and write works on
 * that in-memory copy, and nothing reaches disk until CloseConfig saves it. The code check runs d2
 * to transform an 8-character code, KodSzamma to turn characters into a number, and a modular
 * power to compare the result with the value built from a; d1 runs this check and saves an
 * accepted code to the registry.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

namespace tortevio
{
    class Common
    {
        public static char ver = '2';
        private static string ConfigFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\EvreRel\Varazsvonal.config";

        public static string a;
        public static bool d;
        public static string Nev;

        /// <summary>
        /// Stays null until the first OpenXml call. After that it is shared by every method, so a
        /// second load never replaces unsaved changes.
        /// </summary>
        public static XmlDocument xConfig = null;

        /// <summary>
        /// On any load failure the method creates the folder if needed and starts an empty document
        /// with a windows-1250 declaration and a varazsvonal root, so the XPath queries below
        /// always have a root to search.
        /// </summary>
        private static void OpenXml()
        {
            if (xConfig != null) return;
            xConfig = new XmlDocument();
            try
            {
                xConfig.Load(ConfigFile);
            }
            catch (Exception ex)
            {
                if (!Directory.Exists(Path.GetDirectoryName(ConfigFile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
                // A file that was read but is not valid XML is kept beside the new one, so the next
                // save does not overwrite its states and results.
                if (ex is XmlException)
                    File.Copy(ConfigFile, ConfigFile + ".bak", true);
                // A failed load leaves the nodes read before the error in the document.
                xConfig = new XmlDocument();

                xConfig.AppendChild(xConfig.CreateXmlDeclaration("1.0", "windows-1250", null));
                xConfig.AppendChild(xConfig.CreateElement("varazsvonal"));
            }
        }

        /// <summary>
        /// Overwrites the whole file with the in-memory document, and does nothing if the file was
        /// never opened.
        /// </summary>
        private static void SaveXml()
        {
            if (xConfig != null)
                xConfig.Save(ConfigFile);
        }

        public static void CloseConfig()
        {
            SaveXml();
        }

        /// <summary>
        /// A player with an empty Nev gets nothing saved, but a null Nev passes this check and is
        /// matched as "" by KeresAllapot. Each player keeps only one minta element, and a later
        /// call overwrites its four attributes.
        /// </summary>
        public static void MentAllapot(string minta, int pont, int ido, int hiba)
        {
            if (Nev == "") return;
            OpenXml();
            XmlElement xnAllapot = GetAllapot();

            XmlElement xpMinta = (XmlElement)xnAllapot.SelectSingleNode("./minta");
            if(xpMinta == null)
            {
                xpMinta = (XmlElement)xnAllapot.AppendChild(xConfig.CreateElement("minta"));
                xpMinta.Attributes.Append(xConfig.CreateAttribute("nev"));
                xpMinta.Attributes.Append(xConfig.CreateAttribute("pont"));
                xpMinta.Attributes.Append(xConfig.CreateAttribute("ido"));
                xpMinta.Attributes.Append(xConfig.CreateAttribute("hiba"));
            }

            xpMinta.Attributes["nev"].Value = minta;
            xpMinta.Attributes["pont"].Value = pont.ToString();
            xpMinta.Attributes["ido"].Value = ido.ToString();
            xpMinta.Attributes["hiba"].Value = hiba.ToString();

        }

        /// <summary>
        /// Returns null when the player has no minta saved yet. It may add an empty allapot element
        /// for the player as a side effect.
        /// </summary>
        public static XmlElement OlvasAllapot()
        {
            OpenXml();
            XmlElement xnAllapot = GetAllapot();

            return (XmlElement)xnAllapot.SelectSingleNode("./minta");
        }

        /// <summary>
        /// Keeps at most ten entries per pattern, ordered by ascending ido.
        /// </summary>
        public static void MentEredmeny(string minta, string nev, int ido, int hiba)
        {
            OpenXml();
            XmlElement xnJatekos = xConfig.CreateElement("jatekos");
            xnJatekos.Attributes.Append(xConfig.CreateAttribute("nev")).Value = nev;
            xnJatekos.Attributes.Append(xConfig.CreateAttribute("ido")).Value = ido.ToString();
            xnJatekos.Attributes.Append(xConfig.CreateAttribute("hiba")).Value = hiba.ToString();

            XmlElement xnEredmeny = GetEredmeny(minta);
            bool sikerult = false;
            foreach (XmlElement xnEredmenyJatekos in xnEredmeny.ChildNodes)
            {
                // The comparison is strict, so an equal time goes after the existing ones. For
                // example, a new 40 in the list 30,40,50 is inserted before 50.
                if (ido < int.Parse(xnEredmenyJatekos.Attributes["ido"].Value))
                {
                    sikerult = true;
                    xnEredmeny.InsertBefore(xnJatekos, xnEredmenyJatekos);
                    // Inserting into a full list makes eleven entries, and dropping the last one
                    // keeps the slowest times out.
                    if (xnEredmeny.ChildNodes.Count > 10)
                    {
                        xnEredmeny.RemoveChild(xnEredmeny.LastChild);
                    }
                    break;
                }
            }
            if (!sikerult)
            {
                // A time no faster than any stored one is added only while the list has fewer than
                // ten entries.
                if (xnEredmeny.ChildNodes.Count < 10)
                    xnEredmeny.AppendChild(xnJatekos);
            }
        }

        public static void ClearAllapot()
        {
            OpenXml();
            XmlElement xnAllapot = KeresAllapot();
            if(xnAllapot != null)
                xConfig.DocumentElement.RemoveChild(xnAllapot);
        }

        /// <summary>
        /// Creates the player's allapot element on demand, tagged with the current Nev, so callers
        /// never receive null.
        /// </summary>
        private static XmlElement GetAllapot()
        {
            OpenXml();
            XmlElement xnAllapot = KeresAllapot();
            if (xnAllapot == null)
            {
                xnAllapot = (XmlElement)xConfig.DocumentElement.AppendChild(xConfig.CreateElement("allapot"));
                xnAllapot.Attributes.Append(xConfig.CreateAttribute("nev")).Value = Nev;
            }

            return xnAllapot;
        }

        private static XmlElement KeresAllapot()
        {
            string nev = Nev ?? "";
            foreach (XmlNode xn in xConfig.SelectNodes("/varazsvonal/allapot"))
            {
                XmlElement xe = xn as XmlElement;
                if (xe != null && xe.HasAttribute("nev") && xe.GetAttribute("nev") == nev)
                    return xe;
            }
            return null;
        }

        /// <summary>
        /// Finds the eredmeny element for a pattern and creates it, together with the eredmenyek
        /// container, when it is missing, so MentEredmeny always has a list to insert into.
        /// </summary>
        public static XmlElement GetEredmeny(string minta)
        {
            OpenXml();
            XmlElement xnMinta = null;
            string keresett = minta ?? "";
            foreach (XmlNode xn in xConfig.SelectNodes("/varazsvonal/eredmenyek/eredmeny"))
            {
                XmlElement xe = xn as XmlElement;
                if (xe != null && xe.HasAttribute("minta") && xe.GetAttribute("minta") == keresett)
                {
                    xnMinta = xe;
                    break;
                }
            }
            if (xnMinta == null)
            {
                XmlElement xnEredmenyek = (XmlElement)xConfig.SelectSingleNode("/varazsvonal/eredmenyek");
                if(xnEredmenyek == null)
                {
                    xnEredmenyek = (XmlElement)xConfig.DocumentElement.AppendChild(xConfig.CreateElement("eredmenyek"));
                }
                xnMinta = (XmlElement)xnEredmenyek.AppendChild(xConfig.CreateElement("eredmeny"));
                xnMinta.Attributes.Append(xConfig.CreateAttribute("minta")).Value = minta;
            }

            return xnMinta;
        }

        /// <summary>
        /// Base64-decodes the argument and reads the bytes with the system's default code page.
        /// </summary>
        public static string d0(string kod)
        {
            return Encoding.Default.GetString(Convert.FromBase64String(kod));
        }

        // Offline ellenörzés, rövid kódos regisztráció
        public static bool d3(string s1)
        {
            // a kód egyenlőség vizsgálata helyett digitális aláírást alkalmazunk
            if (s1.Length != 8) return false;

            string s = d2(s1);
            if (s[7] != Common.ver) return false;

            // Both sides are converted with KodSzamma from their first seven characters. The
            // transformed code is raised to the power e modulo n, and the code is accepted only if
            // the result equals the number from a.
            long c = KodSzamma(a.Substring(0, 7));
            long b = KodSzamma(s.Substring(0, 7));

            BigInteger e = new BigInteger(Convert.FromBase64String("AQAB"));
            BigInteger n = new BigInteger(Convert.FromBase64String("jPxxYQ=="));
            long decc = new BigInteger(b).modPow(e, n).LongValue();
            return c == decc;
        }
        /// <summary>
        /// After a successful check, the method saves the code in the current user's registry,
        /// adding a Software\Evrerel key when the opened key is missing, and sets d to false.
        /// </summary>
        public static bool d1(string s)
        {
            // Ellenőrizzük offline
            if (d3(s))
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(d0(""));
                // Switch to writing mode
                rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(d0(""),true);
                if (rk == null)
                {
                    Microsoft.Win32.RegistryKey rk2 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
                    rk = rk2.CreateSubKey("Evrerel");
                }
                // The value name ends with ver, so a stored code is tied to this version
                // character.
                rk.SetValue(d0("") + Common.ver, s);
                rk.Close();
                d = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps each character to a value from 0 to 35 and XORs it with 10. Values below 10 become
        /// digits again and larger ones become letters. For example, at index 0 the input '0' gives
        /// 0^10=10, which becomes 'A'. At an odd index, 'A' counts as 6 and 6^10=12 gives 'G'.
        /// </summary>
        public static string d2(string s)
        {
            char[] c = new char[8];
            int karakterkod = 0;
            int kodbe = 0;
            for (int i = 0; i < 8; i++)
            {
                karakterkod = (int)s[i];
                if (karakterkod >= 48 && karakterkod <= 57) karakterkod -= 48;
                else if (karakterkod >= 65 && karakterkod <= 90)
                {
                    // Letters are valued differently at even and odd positions, and KodSzamma uses
                    // the same offsets: 'A' is 10 at an even index and 6 at an odd one.
                    if (i % 2 == 0)
                    {
                        karakterkod -= 55;
                    }
                    else
                    {
                        karakterkod -= 59;
                    }
                }
                kodbe = karakterkod ^ 10;
                if (kodbe < 10)
                {
                    kodbe += 48;
                }
                else if (i % 2 == 0)
                {
                    kodbe += 55;
                }
                else
                {
                    kodbe += 59;
                }
                c[i] = (char)kodbe;

            }
            return new string(c);
        }

        // a kiolvasott kódot számmá alakítja s ezt adja vissza
        private static long KodSzamma(string s)
        {
            long kod = 0;
            long ertek = 0;
            char c;
            // Dashes are removed before counting, so the even and odd positions refer to the
            // string without them.
            string s2 = s.Replace("-", "");
            for (int i = 0; i < s2.Length; i++)
            {
                c = s2[i];
                if (c >= '0' && c <= '9')
                {
                    ertek = (long)(c - '0');
                }
                else if (c >= 'A' && c <= 'Z')
                {
                    if (i % 2 == 0)
                    {
                        ertek = (long)(c - 'A' + 10);
                    }
                    else
                    {
                        ertek = (long)(c - 'A' + 6);
                    }
                }
                else
                {
                    // Any character other than a digit or an uppercase letter makes the whole code
                    // count as 0.
                    return 0;
                }
                kod <<= 5;
                kod += ertek;
            }
            return kod;
        }
    }
}
