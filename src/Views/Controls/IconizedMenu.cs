using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
	/// <summary>
	/// A menu similar to the default PopupMenu class; however, drawing is done manually to allow for items with icons (rather than just text)
	/// </summary>
	public class IconizedMenu
	{
		private const string MenuXmlElement_Item = "item";
		private const string MenuXmlElement_Partition = "partition";

		private const string MenuXmlAttribute_Id = "id";
		private const string MenuXmlAttribute_Title = "title";
		private const string MenuXmlAttribute_TitleStringResource = "titleStringResource";
		private const string MenuXmlAttribute_Shortcut = "menuShortcut";
		private const string MenuXmlAttribute_Icon = "icon";

		private readonly MainActivity mainActivity;
		private readonly View view;
		private PopupWindow popupWindow;
		private ScrollView popupView;
		private Dictionary<int, PopupMenuItemControl> menuItemIdToMenuItemDictionary;


		/// <summary>
		/// The currently visible menu
		/// </summary>
		public static IconizedMenu CurrentMenu { get; private set; }

		/// <summary>
		/// Event fired when a menu item is clicked
		/// </summary>
		public event EventHandler MenuItemClicked;


		/// <summary>
		/// The constructor for an IconizedMenu
		/// </summary>
		/// <param name="context">The main activity context</param>
		/// <param name="view">The view after which the menu should be placed</param>
		public IconizedMenu(MainActivity context, View view)
		{
			mainActivity = context;
			this.view = view;
		}


		/// <summary>
		/// Assumes an XML structure which uses "item" tags to denote menu items (a mix between a Windows 10 Start menu and Android's Popup menus)
		/// </summary>
		/// <param name="menuResource">An XML file which inflates into an IiconizedMenu</param>
		public void Inflate(int menuResource)
		{
			// Each inner list is one partition; a separator bar is drawn between consecutive
			// lists.
			var menuItemDataListGrouping = new List<List<PopupMenuItemData>>();

			using (var xmlReader = mainActivity.Resources.GetXml(menuResource))
			{
				List<PopupMenuItemData> menuItemDataList = null;
				// The first Read after MoveToContent moves past the root element, so the root
				// itself never becomes an item.
				xmlReader.MoveToContent();

				while (xmlReader.Read())
				{
					// A new group is started lazily on the next node, so a partition tag closes
					// the current group without leaving an empty group behind it.
					if (menuItemDataList == null)
					{
						menuItemDataList = new List<PopupMenuItemData>();
						menuItemDataListGrouping.Add(menuItemDataList);
					}

					if (xmlReader.NodeType == XmlNodeType.Element)
					{
						if (xmlReader.Name == MenuXmlElement_Partition)
						{
							menuItemDataList = null;
						}

						if (xmlReader.Name == MenuXmlElement_Item)
						{
							var menuItemData = new PopupMenuItemData();

							for (int i = 0; i < xmlReader.AttributeCount; i++)
							{
								xmlReader.MoveToAttribute(i);

								// Attribute names are matched with Contains, not equality, so
								// namespaced names like "android:id" also match. The order of the
								// checks matters: "titleStringResource" must be tested before
								// "title", because the longer name also contains "title".
								if (xmlReader.Name.Contains(MenuXmlAttribute_Id, StringComparison.OrdinalIgnoreCase))
								{
									// Resource references are expected as "@" followed by a
									// numeric id. The leading character is dropped and the rest
									// must parse as an int, or the parse throws.
									menuItemData.ResourceId = int.Parse(xmlReader.Value.Substring(1));
								}
								else if (xmlReader.Name.Contains(MenuXmlAttribute_TitleStringResource, StringComparison.OrdinalIgnoreCase))
								{
									menuItemData.Title = mainActivity.GetString(int.Parse(xmlReader.Value.Substring(1)));
								}
								else if (xmlReader.Name.Contains(MenuXmlAttribute_Shortcut, StringComparison.OrdinalIgnoreCase))
								{
									menuItemData.Shortcut = xmlReader.Value;
								}
								else if (xmlReader.Name.Contains(MenuXmlAttribute_Title, StringComparison.OrdinalIgnoreCase))
								{
									menuItemData.Title = xmlReader.Value;
								}
								else if (xmlReader.Name.Contains(MenuXmlAttribute_Icon, StringComparison.OrdinalIgnoreCase))
								{
									string iconValue = xmlReader.Value;

									// An icon given as "@" plus a numeric id is resolved to its
									// string resource; any other value is used as the literal
									// icon-font text.
									if (!string.IsNullOrEmpty(iconValue) && int.TryParse(iconValue.Substring(1), out int o))
									{
										menuItemData.IconText = mainActivity.GetString(o);
									}
									else
									{
										menuItemData.IconText = iconValue;
									}
								}
							}

							// An item with no id attribute gets ResourceId 0, and a second item
							// with the same id makes the dictionary Add in Inflate throw.
							menuItemDataList.Add(menuItemData);
						}
					}
				}
			}

			Inflate(menuItemDataListGrouping);
		}

		/// <summary>
		/// Method to show a menu completely determined in code, anywhere in the app
		/// </summary>
		/// <param name="menuItemData"></param>
		public void Inflate(List<PopupMenuItemData> menuItemData)
		{
			var menuItemDataListGrouping = new List<List<PopupMenuItemData>>() { menuItemData };
			Inflate(menuItemDataListGrouping);
		}

		private void Inflate(List<List<PopupMenuItemData>> menuItemDataListGrouping)
		{
			// A fresh view tree and item dictionary are built on every Inflate, so calling Inflate
			// again replaces the earlier items instead of appending to them.
			popupView = (ScrollView)mainActivity.LayoutInflater.Inflate(Resource.Layout.IconizedMenu, null);
			var linearLayout = popupView.FindViewById<LinearLayout>(Resource.Id.arg_menuView);

			UpdateMenuViewToMatchWindowsStyle(linearLayout);

			menuItemIdToMenuItemDictionary = new Dictionary<int, PopupMenuItemControl>();

			bool isFirst = true;

			foreach (var menuItemDataGroup in menuItemDataListGrouping)
			{
				// Add a partition tag, which is just a horizontal bar
				if (!isFirst)
				{
					var viewPartition = new LinearLayout(mainActivity);
					// Each separator is a 1-pixel-high gray bar, inset by the control margin on
					// both sides.
					var viewPartitionLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 1);
					int margin = mainActivity.DeviceConstants.ControlMargin;
					viewPartitionLayoutParams.SetMargins(margin, 0, margin, 0);
					viewPartition.SetBackgroundColor(Color.Gray);

					linearLayout.AddView(viewPartition, viewPartitionLayoutParams);
				}

				isFirst = false;

				foreach (var menuItemData in menuItemDataGroup)
				{
					var menuItemControl = new PopupMenuItemControl(mainActivity)
					{
						Label = menuItemData.Title,
						Icon = menuItemData.IconText,
						ItemId = menuItemData.ResourceId,
						Shortcut = menuItemData.Shortcut
					};

					menuItemControl.MenuItemClicked += OnMenuItemClicked;
					linearLayout.AddView(menuItemControl);
					menuItemIdToMenuItemDictionary.Add(menuItemData.ResourceId, menuItemControl);
				}
			}
		}

		private void UpdateMenuViewToMatchWindowsStyle(LinearLayout view)
		{
			Color menuColor = ThemeUtilities.WindowColorWithTransparency;
			// Legacy Windows 10 mode draws square corners; otherwise the menu gets the wide corner
			// radius.
			int topAndBottomRadius = mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.WideRadius;
			Utilities.SetRoundedViewColorAndRadius(view, menuColor, topAndBottomRadius, ThemeUtilities.OutlineColor1);
		}

		/// <summary>
		/// Shows a built menu
		/// </summary>
		public void Show()
		{
			// If there is a current menu showing, always dismiss it first to prevent the user from having
			//  multiple menus active without an obvious way to cycle between them.
			//  This was an issue with the Recent Apps view
			if (CurrentMenu != null)
			{
				CurrentMenu.DismissMenu();
			}

			// This menu becomes the current one even when it is then dismissed as empty, so
			// DismissMenu runs to clear CurrentMenu again.
			CurrentMenu = this;

			// If every item is hidden, nothing is shown. DismissMenu is then called with
			// popupWindow still null; its catch absorbs the resulting exception and it resets
			// CurrentMenu.
			if (!menuItemIdToMenuItemDictionary.Values.Any(t => t.Visibility == ViewStates.Visible))
			{
				CurrentMenu.DismissMenu();
				return;
			}

			view.PlaySoundEffect(SoundEffects.Click);

			// Measure the width and height of the menu
			//  Note: be very careful in the XML layout to use wide margins on the outside than on the inside, so that the drop shadow will still show up
			popupView.Measure(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

			// Sometimes, devices have a different font size than the system default. This is especially obvious if one creates a listview larger than
			//  a screen to see how many items could fit on there. This is expected to be a very rare situation though
			int scaledHeight = Math.Min(popupView.MeasuredHeight, (int)(mainActivity.WindowsManager.DesktopHeight * 0.75));

			// Create a new popup which can fit the list view, and place it in the right place, overlapping the Start view
			popupWindow = new PopupWindow(popupView)
			{
				OutsideTouchable = true,
				Touchable = true,
				Width = popupView.MeasuredWidth,
				Height = scaledHeight
			};

			popupWindow.AnimationStyle = Resource.Style.Animation_IconizedMenu;
			// An empty BitmapDrawable background is set so that OutsideTouchable works and a touch
			// outside the popup dismisses it.
			popupWindow.SetBackgroundDrawable(new BitmapDrawable(mainActivity.Resources, (Bitmap)null));

			try
			{
				popupWindow.ShowAsDropDown(view);
			}
			catch
			{
				// This means popup window is not valid, since we didn't animate the Start menu appearance
				//  To reproduce: disable animations, click the Start view, strike the back button, then long click the popup menu
				Utilities.ShowToast(mainActivity, Resource.String.MenuFailedToAppearError);
			}
		}

		private void OnMenuItemClicked(object sender, EventArgs e)
		{
			MenuItemClicked?.Invoke(sender, new EventArgs());
			// The click handlers run before the popup closes. CurrentMenu is not cleared on this
			// path; it is cleared only by DismissMenu.
			popupWindow.Dismiss();
		}

		/// <summary>
		/// Dismiss the current carousel menu
		/// </summary>
		public void DismissMenu()
		{
			try
			{
				popupWindow.Dismiss();
			}
			catch
			{
				// We tried to dismiss an invalid popup window (without swiping into the app first to show the menu)
			}
			finally
			{
				CurrentMenu = null;
			}
		}

		internal void HideMenuItem(int menuItemResourceId)
		{
			// Ids missing from this menu are ignored, so callers can hide or disable items that a
			// given menu XML does not contain.
			if (menuItemIdToMenuItemDictionary.ContainsKey(menuItemResourceId))
			{
				menuItemIdToMenuItemDictionary[menuItemResourceId].Visibility = ViewStates.Gone;
			}
		}

		internal void UnhideMenuItem(int menuItemResourceId)
		{
			if (menuItemIdToMenuItemDictionary.ContainsKey(menuItemResourceId))
			{
				menuItemIdToMenuItemDictionary[menuItemResourceId].Visibility = ViewStates.Visible;
			}
		}

		internal void DisableMenuItem(int menuItemResourceId)
		{
			if (menuItemIdToMenuItemDictionary.ContainsKey(menuItemResourceId))
			{
				menuItemIdToMenuItemDictionary[menuItemResourceId].Disable();
			}
		}
	}
}
