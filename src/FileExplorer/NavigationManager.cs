using System.Collections.Generic;

using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.FileExplorer
{
	/// <summary>
	/// File explorer navigation manager.
	/// Not thread safe. But there's no need for that too.
	/// </summary>
	internal class NavigationManager
	{
		private List<NavigationStep> navigationChain = new List<NavigationStep>();

		/// <summary>
		/// -1 marks an empty history; after the first step it always points inside the chain.
		/// </summary>
		private int currentNavigationStepIndex = -1;

		#region Public Properties

		public bool CanMoveBack { get { return currentNavigationStepIndex > 0; } }

		/// <summary>
		/// With an empty chain this is -1 &lt; -1, so it is false.
		/// </summary>
		public bool CanMoveForward { get { return currentNavigationStepIndex < navigationChain.Count - 1; } }

		#endregion

		#region Main Public Methods

		public NavigationStep MoveBack()
		{
			if (CanMoveBack)
			{
				currentNavigationStepIndex--;
				return navigationChain[currentNavigationStepIndex];
			}

			return null;
		}

		public NavigationStep MoveForward()
		{
			if (CanMoveForward)
			{
				currentNavigationStepIndex++;
				return navigationChain[currentNavigationStepIndex];
			}

			return null;
		}

		public void AddNavigationStep(NavigationStep navigationStep)
		{
			// Delete destination history.
			if (navigationChain.Count > 0)
			{
				// Adding after moving back drops every forward step. Example: chain of 5 at index
				// 2 removes indexes 3 and 4.
				var indexToBeginDelete = currentNavigationStepIndex + 1;
				var lengthToBeDeleted = navigationChain.Count - indexToBeginDelete;

				this.navigationChain.RemoveRange(indexToBeginDelete, lengthToBeDeleted);
			}

			// If we are moving to a same directory, don't add it.
			bool isNewDirectory = true;
			if (navigationChain.Count > 0)
			{
				// Only the last entry is compared, so a repeat of the current path is ignored but
				// an earlier one is added again.
				isNewDirectory = navigationChain[navigationChain.Count - 1].BreadCrumPath != navigationStep.BreadCrumPath;
			}

			if(isNewDirectory)
			{
				this.navigationChain.Add(navigationStep);
				// If the step is skipped as a duplicate, the index stays where it was, which is
				// already the last entry.
				this.currentNavigationStepIndex = this.navigationChain.Count - 1;
			}
		}

		#endregion
	}

	internal class NavigationStep
	{
		public NavigationStep(StorageMediaType mediaType, string windowViewId, string breadCrumPath, string folderName)
		{
			this.MediaType = mediaType;
			this.FolderName = folderName;
			this.WindowViewId = windowViewId;
			this.BreadCrumPath = breadCrumPath;
		}

		#region Public Properties

		public StorageMediaType MediaType { get; private set; }

		public string FolderName { get; private set; }

		public string WindowViewId { get; private set; }

		public string BreadCrumPath { get; private set; }

		/// <summary>
		/// 0 means no scroll position. All other values are offset by +1.
		/// </summary>
		private int scrollPosition;

		/// <summary>
		/// Directory contents scroll position (if any). Needed to restore.
		/// </summary>
		public int ScrollPosition
		{
			get { return scrollPosition; }
			set 
			{
				// Stored as value + 1 so 0 can mean no saved position; setting 5 stores 6, and the
				// getter returns the stored value unchanged.
				this.scrollPosition = (value == 0) ? 0 : value + 1;
			}
		}

		#endregion
	}
}
