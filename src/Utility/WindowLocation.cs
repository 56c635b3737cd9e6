/*
 * Where a window is placed: free flow, a screen edge, a corner, the center, or full screen, each
 * serialized under its own name.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum WindowLocation
    {
        /// <summary>
        /// FreeFlow is member zero, so it is the value of any unset field of this type.
        /// </summary>
        [EnumMember(Value = "FreeFlow")]
        FreeFlow,
        [EnumMember(Value = "Top")]
        Top,
        [EnumMember(Value = "Left")]
        Left,
        [EnumMember(Value = "Right")]
        Right,
        [EnumMember(Value = "Bottom")]
        Bottom,
        [EnumMember(Value = "Center")]
        Center,
        [EnumMember(Value = "TopLeft")]
        TopLeft,
        [EnumMember(Value = "TopRight")]
        TopRight,
        [EnumMember(Value = "BottomLeft")]
        BottomLeft,
        [EnumMember(Value = "BottomRight")]
        BottomRight,
        [EnumMember(Value = "FullScreen")]
        FullScreen,
    }
}
