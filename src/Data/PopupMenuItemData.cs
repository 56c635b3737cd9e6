namespace Com.TalmeRex.Launcher.WinX.Data
{
    /// <summary>
    /// One entry of a popup menu, with its shortcut text and an icon given as text.
    /// </summary>
    public class PopupMenuItemData
    {
        public string Title { get; set; }

        public string Shortcut { get; set; }

        public string IconText { get; set; }

        public int ResourceId { get; set; }
    }
}
