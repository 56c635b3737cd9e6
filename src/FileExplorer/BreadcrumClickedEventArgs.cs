using System;

namespace Com.TalmeRex.Launcher.WinX.FileExplorer
{
	/// <summary>
	/// Event args for broadcrum clicked event.
	/// </summary>
	public class BreadcrumClickedEventArgs: EventArgs
	{
		/// <summary>
		/// Represents index of the breadcrum segment to which we want to navigate to.
		/// Null means it's home folder or  main drive.
		/// </summary>
		public int? BreadCrumSegmentIndex { get; }

		/// <summary>
		/// Takes the segment index as given; null stands for the home folder or main drive rather
		/// than a segment.
		/// </summary>
		public BreadcrumClickedEventArgs (int? breadCrumSegmentIndex)
		{
			BreadCrumSegmentIndex = breadCrumSegmentIndex;
		}
	}
}
