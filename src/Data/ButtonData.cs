/*
 * Plain holder for a button's id, name and icon resource ids, a full-span flag, and a latched
 * state set only within the assembly.
 */
namespace Com.TalmeRex.Launcher.WinX.Data
{
    class ButtonData
    {
        public int Id { get; set; }

        public int NameResource { get; set; }

        public int IconResource { get; set; }

        public bool FullSpan { get; set; }

        public bool Latched { get; internal set; }
    }
}
