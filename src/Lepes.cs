namespace tortevio
{
    /// <summary>
    /// One step of a drawing: its code and text, the grid point it reaches, and the index of its
    /// list item (-1 for a wrong click). ujpont marks the start of a new point group.
    /// </summary>
    class Lepes
    {
        public string kod;
        public string text;
        public int x;
        public int y;
        public int index;
        public bool ujpont;

        public Lepes(string kod, string text, int x, int y, int index)
        {
            this.kod = kod;
            this.text = text;
            this.x = x;
            this.y = y;
            this.index = index;
        }
    }
}
