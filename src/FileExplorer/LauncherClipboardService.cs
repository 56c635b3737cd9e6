/*
 * Keeps a clipboard of DesktopApp items, with the action to apply and the storage medium they came
 * from, and carries out pastes from it. Saving stores or appends items and clearing empties them,
 * and each raises OnClipboardDataChanged. A paste picks a service (app, file explorer or OneDrive)
 * from the source and destination media, handles the items one by one, and stops at the first
 * failure. It then shows a toast for Failed or NoOp and clears the clipboard unless the last
 * result was Failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.FileExplorer
{
	public class LauncherClipboardService
	{
		#region Events and Handlers

		public event EventHandler OnClipboardDataChanged;

		#endregion

		#region Private Members

		private readonly MainActivity mainActivity;
		/// <summary>
		/// Starts empty in the constructor and is never set to null afterwards.
		/// </summary>
		private List<DesktopApp> apps;

		#endregion

		#region Constructor

		public LauncherClipboardService(MainActivity mainActivity)
		{
			this.mainActivity = mainActivity;

			this.apps = new List<DesktopApp>();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Readonly collection of app object copied to clipboard.
		/// </summary>
		public IReadOnlyCollection<DesktopApp> Apps { get { return this.apps.AsReadOnly(); } }

		public ClipboardExpectedAction ExpectedAction { get; private set; }

		public StorageMediaType StorageMediaType { get; private set; }

		#endregion

		#region Main Public Methods

		public void SaveToClipboard(List<DesktopApp> apps, ClipboardExpectedAction expectedAction, StorageMediaType storageMediaType)
		{
			// ToList copies the caller's list, so later changes to it don't reach the clipboard;
			// earlier items are dropped.
			this.apps = apps.ToList();
			this.ExpectedAction = expectedAction;
			this.StorageMediaType = storageMediaType;
			OnClipboardDataChanged?.Invoke(this, new EventArgs()); // Invoke event to notify subscribers.
		}

		public void SaveToClipboard(DesktopApp app, ClipboardExpectedAction expectedAction, StorageMediaType storageMediaType)
		{
			// Appends rather than replaces, while the action and medium are overwritten for every
			// held item, so a second save with another action changes how both items are pasted.
			this.apps.Add(app);
			this.ExpectedAction = expectedAction;
			this.StorageMediaType = storageMediaType;
			OnClipboardDataChanged?.Invoke(this, new EventArgs()); // Invoke event to notify subscribers.
		}

		public void ClearClipboard()
		{
			this.apps.Clear();
			this.ExpectedAction = ClipboardExpectedAction.None;
			this.StorageMediaType = StorageMediaType.None;
			OnClipboardDataChanged?.Invoke(this, new EventArgs());  // Invoke event to notify subscribers.
		}

		/// <summary>
		/// Moves clipboarded items to recyclebin.
		/// </summary>
		public async Task PasteToRecycleBinAsync()
		{
			string recycleBinFolderPath = this.mainActivity.MemoryService.RecycleBinFolderPath;

			// Strictly derived from Files storage
			var result = await ExecuteDesktopAppPasteAsync(recycleBinFolderPath, StorageMediaType.Files, isDestinationRecycleBin: true);
			// Only Succeeded refreshes the view; NA from an empty clipboard skips it.
			if (result == FileActionState.Succeeded) 
			{
				// Refresh window
				this.mainActivity.FileExplorerService.InvokeConventionalFolderUpdated();
			}
		}

		public async Task<FileActionState> ExecuteDesktopAppPasteAsync(string newFolderPackageName, 
			StorageMediaType newFolderMediaType, bool isSourceRecycleBin = false, bool isDestinationRecycleBin = false,
			string recommendedFileName = null)
		{
			// An empty clipboard returns NA without toasts and without clearing.
			if (this.apps == null || this.apps.Count == 0) { return FileActionState.NA; } // We cannot paste nothing.
			// Holds only the latest item's result; a source/destination pair that matches no
			// branch leaves it NA, which still clears the clipboard below.
			var finalResult = FileActionState.NA;

			if (this.StorageMediaType == StorageMediaType.FolderAppControl) 
			{   // From Desktop App

				// The whole list moves in one call and counts as success without any result check.
				this.mainActivity.AppService.MoveAppsToNewFolder(this.apps, newFolderPackageName);
				finalResult = FileActionState.Succeeded;

			}
			else if (this.StorageMediaType == StorageMediaType.Files)
			{   // From Files

				if (newFolderMediaType == StorageMediaType.Files)
				{
					// ToArray gives a snapshot, so the loop is not broken if the list changes
					// during an await.
					foreach (DesktopApp app in this.apps.ToArray())
					{
						var result = await this.mainActivity.FileExplorerService.MoveConventionalFileOrFolderToNewFolderAsync(
							app.PackageName, newFolderPackageName, ExpectedAction, recommendedFileName);
						finalResult = result.FileActionState;
						// Breaking leaves the earlier items already moved.
						if (finalResult == FileActionState.Failed)
						{
							break;
						}

						if (isDestinationRecycleBin)
						{
							// Save the relation 
							this.mainActivity.RecycleBinMappingData.SaveRecyclingMap(result.FinalFileName, app.PackageName);
						}

						if (isSourceRecycleBin)
						{
							this.mainActivity.RecycleBinMappingData.RemoveRecyclingMap(app.PackageName);
						}
					}
				}
				else if (newFolderMediaType == StorageMediaType.OneDrive)
				{
					foreach (DesktopApp app in this.apps.ToArray())
					{
						finalResult = await this.mainActivity.OneDriveService.UploadFileOrFolderAsync(app.PackageName, 
							newFolderPackageName, ExpectedAction, recommendedFileName, 
							isClipboardItemsAFolder: app.AppType == AppType.SystemFolder);
						if (finalResult == FileActionState.Failed)
						{
							break;
						}
						else if (finalResult == FileActionState.EmptyFile)
						{
							// EmptyFile only shows a toast and the loop continues; a final
							// EmptyFile is not Failed, so the clipboard is cleared.
							Utilities.ShowToast(this.mainActivity, Resource.String.message_clipboard_empty_file);
						}
					}
				}
			}
			else if (this.StorageMediaType == StorageMediaType.OneDrive)
			{   // From OneDrive
				if (newFolderMediaType == StorageMediaType.OneDrive)
				{
					foreach (DesktopApp app in this.apps.ToArray())
					{
						finalResult = await this.mainActivity.OneDriveService.CopyOrMoveFileOrFolderAsync(app.PackageName, 
							newFolderPackageName, ExpectedAction, recommendedFileName);
						if (finalResult == FileActionState.Failed)
						{
							break;

						}
					}
				}
				else if (newFolderMediaType == StorageMediaType.Files)
				{
					foreach (DesktopApp app in this.apps.ToArray())
					{
						finalResult = await this.mainActivity.OneDriveService.DownloadFileOrFolderAsync(app.PackageName, 
							newFolderPackageName, ExpectedAction, recommendedFileName, 
							isClipboardItemsAFolder: app.AppType == AppType.SystemFolder);
						if (finalResult == FileActionState.Failed)
						{
							break;
						}
					}
				}
			}

			// UI Feedback
			if (finalResult == FileActionState.Failed)
			{
				Utilities.ShowToast(this.mainActivity, Resource.String.message_paste_failure);
			}
			else if (finalResult == FileActionState.NoOp)
			{
				Utilities.ShowToast(this.mainActivity, Resource.String.message_no_valid_shortcut_exists);
			}

			// On failure the items are kept for another attempt; NA, NoOp and the other results
			// clear them and raise the changed event.
			if (finalResult != FileActionState.Failed)  // Clear clipboard only in success.
			{
				ClearClipboard();
			}

			return finalResult;
		}

		public bool IsDataWorthyOfPastingInsideDesktopFolder()
		{
			// Only the first item's type is checked, so a list of File then SystemFolder passes;
			// an empty list gives false.
			return this.apps.Count > 0  && (this.apps[0].AppType == AppType.Shortcut || this.apps[0].AppType == AppType.App || this.apps[0].AppType == AppType.File);
		}

		#endregion
	}
}
