/*
 * Keeps a PictureBox and a flag in static fields shared by all instances; the constructor and
 * Clear change nothing.
 */
using System;
using System.Windows.Forms;

namespace tortevio
{
    class KivalasztottNyil
    {
        public static PictureBox Nyil;
        public static bool villog;
        private String text;

        public KivalasztottNyil(string kod)
        {		
        }

        public void Clear()
        {
        }
    }
}
