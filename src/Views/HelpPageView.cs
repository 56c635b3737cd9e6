/*
 * Shows a help window listing frequently asked questions from an XML resource, each as a
 * collapsible question with its answer inside. The constructors inflate the layout.
 * InitializeWindowAsync, called with the hosting shell, stores the shell and activity, styles the
 * top section, sets up demo app controls, and appends one section per FAQ entry. MainActivity and
 * Shell stay null until that call, so the click handler and parsing depend on it having run.
 * Clicking the window hides dynamic views and brings its shell to the front.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml;

namespace Com.TalmeRex.Launcher.WinX.Views
{
    public class HelpPageView : LinearLayout, IWindow
	{
		public MainActivity MainActivity { get; private set; }
		public WindowsViewLayout Shell { get; private set; }
		public string WindowViewId { get; private set; }
		public HelpPageView(Context context) : base(context)
		{
			DrawViews(context);
		}
		public HelpPageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			DrawViews(context);
		}
		public HelpPageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			DrawViews(context);
		}
		/// <summary>
		/// The JNI constructor does not inflate the layout.
		/// </summary>
		protected HelpPageView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		void DrawViews(Context context)
		{
			var layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			// Passing this as the root attaches the inflated layout as children of this view.
			layoutInflater.Inflate(Resource.Layout.helpPageView, this);

			this.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
			this.Orientation = Orientation.Vertical;
		}

		public async Task InitializeWindowAsync(WindowsViewLayout shell, string windowId, object input)
        {
            await Task.Delay(0);

			Shell = shell;
			// The cast throws if the hosting context is not MainActivity.
			MainActivity = (MainActivity)Context;
			WindowViewId = windowId;

			// Activity.FindViewById searches the whole activity window, so the first matching
			// control anywhere in it is styled and expanded.
			var expandableControl = MainActivity.FindViewById<ExpandableControl>(Resource.Id.expandableControl);
			expandableControl.SetRoundedViewColorAndRadius(ThemeUtilities.WindowColorGradient1, MainActivity.DeviceConstants.TinyMargin, ThemeUtilities.OutlineColor1);
			expandableControl.Expand = true;

			var desktopView = MainActivity.FindViewById<DesktopView>(Resource.Id.desktopView);

            // onClickDisabled keeps the demo controls from acting on taps.
            FindViewById<DemoAppControl>(Resource.Id.winButtonDemoAppControl).Initialize(MainActivity.AppService.IntroductionDesktopApp, onClickDisabled: true);
            FindViewById<DemoAppControl>(Resource.Id.folderSecurityDemoAppControl).Initialize(MainActivity.AppService.FolderSecurityDesktopApp, onClickDisabled: true);
            FindViewById<DemoAppControl>(Resource.Id.keyboardMouseDemoAppControl).Initialize(MainActivity.AppService.KeyboardMouseSupportDesktopApp, onClickDisabled: true);

			var linearLayout = FindViewById<LinearLayout>(Resource.Id.containerLinearLayout);
			linearLayout.Click += HelpView_Click;
			
			// Both the container and the window route clicks to the same handler, so a tap on
			// either brings the window forward.
			this.Click += HelpView_Click;

			foreach (HelpData helpData in ParseHelpDataXml())
			{
				InflateQuerySection(linearLayout, helpData);
			}
		}

		public async Task UpdateWindowInputAsync(object input)
		{
			await Task.Delay(0);
		}

		void HelpView_Click(object sender, EventArgs e)
		{
			// Passing null updates dynamic views without naming one to open.
			Utilities.UpdateDynamicViewsVisibility(MainActivity, null, out _, false);
			this.MainActivity.WindowsManager.BringWindowToFront(Shell);
		}

		public void OnViewClosed()
		{
        }

		List<HelpData> ParseHelpDataXml()
		{
			int resId = Resource.Xml.helpTextsAndQuestions;
			List<HelpData> helpDataList = new List<HelpData>();

			// Resources.GetXml returns a reader over the compiled XML; using disposes it after
			// parsing.
			using (XmlReader xmlContentReader = MainActivity.Resources.GetXml(resId))
			{
				xmlContentReader.MoveToContent();

				while (xmlContentReader.Read())
				{
					// Every "faq" element at any depth becomes one entry, kept in document order;
					// other elements are skipped.
					if (xmlContentReader.NodeType == XmlNodeType.Element && xmlContentReader.Name == "faq")
					{
						HelpData helpData = new HelpData();
						for (int i = 0; i < xmlContentReader.AttributeCount; i++)
						{
							xmlContentReader.MoveToAttribute(i);
							// Attribute names are matched by substring, ignoring case, so a name
							// like "questionText" also matches. A name containing both words
							// counts as a question, and a missing attribute leaves its property
							// null.
							if (xmlContentReader.Name.Contains("question", StringComparison.OrdinalIgnoreCase))
							{
								helpData.Question = xmlContentReader.Value;
							}
							else if (xmlContentReader.Name.Contains("answer", StringComparison.OrdinalIgnoreCase))
							{
								helpData.Answer = xmlContentReader.Value;
							}
						}

						helpDataList.Add(helpData);
					}
				}
			}

			return helpDataList;
		}

		/// <summary>
		/// Each entry becomes an ExpandableControl titled with the question. A TextView holding the
		/// answer is added as its child.
		/// </summary>
		void InflateQuerySection(LinearLayout container, HelpData helpData)
		{
			// Inflate query first
			LayoutParams controlParams = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent) { BottomMargin = MainActivity.DeviceConstants.ControlMargin };
			ExpandableControl expandableControl = new ExpandableControl(Context) { LayoutParameters = controlParams, ButtonText = helpData.Question, TextSize = MainActivity.DeviceConstants.TextSize };
			expandableControl.SetBackgroundResource(Resource.Drawable.buttonshape);
			int padding = MainActivity.DeviceConstants.ControlMargin;
			expandableControl.SetPaddingRelative(padding, padding, padding, padding);
			container.AddView(expandableControl);

			// Inflate Answer now
			TextView textView = new TextView(Context)
			{
				Text = helpData.Answer,
				TextSize = MainActivity.DeviceConstants.SmallTextSize,
				TextAlignment = TextAlignment.ViewStart
			};
			textView.SetTextColor(ThemeUtilities.MyDullTextColor);
			textView.SetPaddingRelative(padding, padding, padding, padding);
			expandableControl.SetRoundedViewColorAndRadius(ThemeUtilities.WindowColorGradient1, MainActivity.DeviceConstants.TinyMargin, ThemeUtilities.OutlineColor1);
			expandableControl.AddView(textView);

			// Each section starts collapsed, unlike the top control, which InitializeWindowAsync
			// expands.
			expandableControl.Expand = false;
		}

		/// <summary>
		/// This holds one question and answer pair; either can be null when the XML attribute is
		/// absent.
		/// </summary>
		class HelpData
		{
			public string Question { get; set; }
			public string Answer { get; set; }
		}
    }
}
