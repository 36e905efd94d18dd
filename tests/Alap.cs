using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tortevio.Tests
{
    /// <summary>
    /// Puts each test behind the install-info check, as Program.Main goes on past it, with its own
    /// config file in a temporary folder, and answers the program's modal dialogs.
    /// </summary>
    public abstract class Alap : IDisposable
    {
        protected const BindingFlags Minden = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        protected readonly string mappa;

        protected Alap()
        {
            mappa = Path.Combine(Path.GetTempPath(), "tortevio-teszt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mappa);
            typeof(Common).GetField("ConfigFile", Minden).SetValue(null, Path.Combine(mappa, "Varazsvonal.config"));
            Common.xConfig = null;
            // A made-up install string: 7 id characters, a dash, the install date and 14 zeros.
            Common.a = "AB3CD7E-20260101" + "00000000000000";
            Common.d = false;
            Common.Nev = "";
        }

        // An exception thrown while a dialog is answered; it fails the test when the test ends.
        private static Exception valaszHiba;

        public virtual void Dispose()
        {
            Exception e = valaszHiba;
            valaszHiba = null;
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            Common.xConfig = null;
            Directory.Delete(mappa, true);
            if (e != null) throw new Exception("Answering a dialog failed", e);
        }

        protected static object Hiv(object o, string metodus, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Minden).FirstOrDefault(x => x.Name == metodus && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, metodus);
        }

        protected static void Katt(object o, string kezelo)
        {
            Hiv(o, kezelo, o, EventArgs.Empty);
        }

        protected static T Mezo<T>(object o, string nev)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nev, Minden);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, nev);
        }

        /// <summary>
        /// Answers the next shown form of type T, once kesz holds for it, from a timer on this
        /// thread, as a person would once it is on screen. After ten seconds any open dialog is
        /// closed, so a test fails instead of hanging.
        /// </summary>
        protected static void Valaszol<T>(Action<T> valasz, Func<T, bool> kesz = null) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            int tick = 0;
            timer.Tick += delegate
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (kesz == null || kesz(x)));
                if (f == null && ++tick < 200) return;
                timer.Stop();
                timer.Dispose();
                try
                {
                    if (f == null) throw new TimeoutException(typeof(T).Name + " was not shown");
                    valasz(f);
                }
                catch (Exception e)
                {
                    valaszHiba = valaszHiba ?? e;
                    foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) m.Close();
                }
            };
            timer.Start();
        }

        protected static void Uzenet(DialogResult valasz)
        {
            Valaszol<Form_Message>(f => Katt(f, valasz == DialogResult.OK ? "imbOk_Click" : "imbMegse_Click"));
        }

        /// <summary>
        /// Answers the next Form_Betolt once its list of patterns has loaded.
        /// </summary>
        protected static void Valaszol(Action<Form_Betolt> valasz)
        {
            Valaszol(valasz, b => Mezo<ListView>(b, "listView1").Items.Count > 0);
        }

        protected static void Kivalaszt(Form_Betolt f, string nev)
        {
            foreach (ListViewItem item in Mezo<ListView>(f, "listView1").Items) item.Selected = item.Text == nev;
        }

        /// <summary>
        /// The main window as Program.Main makes it behind the checks, for the name given.
        /// </summary>
        protected static Form_Main Foablak(string nev)
        {
            Form_Main f = new Form_Main();
            f.Show();
            Application.DoEvents();
            Common.Nev = nev;
            f.LoadAllapot();
            return f;
        }

        /// <summary>
        /// Loads a pattern through the Load button and its dialog.
        /// </summary>
        protected static void Betolt(Form_Main f, string nev)
        {
            Valaszol((Form_Betolt b) => { Kivalaszt(b, nev); Katt(b, "imbOk_Click"); });
            Katt(f, "imbBetolt_Click");
        }

        protected static void Eger(Control c, string esemeny, int x, int y)
        {
            Hiv(c, esemeny, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        /// <summary>
        /// Moves to grid point (x, y) of the drawing panel and clicks there.
        /// </summary>
        protected static void Pont(Form_Main f, int x, int y)
        {
            RajzPanel p = Mezo<RajzPanel>(f, "rajzPanel1");
            Eger(p, "OnMouseMove", x * p.osztas, y * p.osztas);
            Eger(p, "OnMouseClick", x * p.osztas, y * p.osztas);
        }
    }
}
