/*
 * Interaction states of a view, covering press, hover and active changes, each serialized under
 * the same string as its member name through EnumMember.
 */
using System.Runtime.Serialization;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public enum ViewState
    {
        [EnumMember(Value = "Press")]
        Press,
        [EnumMember(Value = "Unpress")]
        Unpress,
        [EnumMember(Value = "HoverEnter")]
        HoverEnter,
        [EnumMember(Value = "HoverExit")]
        HoverExit,
        [EnumMember(Value = "ViewMadeActive")]
        ViewMadeActive,
        [EnumMember(Value = "ViewMadeInactive")]
        ViewMadeInactive
    }
}
