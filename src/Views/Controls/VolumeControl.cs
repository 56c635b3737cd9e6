using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using JoanZapata.XamarinIconify.Widget;
using System;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
	/// <summary>
	/// Represents a control which shows volume information for an audio source
	/// <para/>
	/// Windows 10 does not have an instance of this class (the volume is set in one clump)
	/// </summary>
	public class VolumeControl : LinearLayout
	{
		#region Construction
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		public VolumeControl(MainActivity context) : base(context)
		{
			// Every public constructor inflates the layout and wires the handlers; the JNI
			// constructor does not, so the fields stay null on that path.
			DrawViews(context);
		}

		/// <summary/>
		public VolumeControl(MainActivity context, IAttributeSet attrs) : base(context, attrs)
		{
			DrawViews(context);
		}

		/// <summary/>
		public VolumeControl(MainActivity context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			DrawViews(context);
		}

		/// <summary/>
		protected VolumeControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
		#endregion


		#region Properties
		/// <summary>
		/// The audio service to use
		/// </summary>
		public LauncherAudioService AudioService { get; set; }

		/// <summary>
		/// The stream type to display volume information for
		/// </summary>
		public AudioType AudioType
		{
			get
			{
				return audioType;
			}
			set
			{
				audioType = value;
				// The label is set here, not in Populate, so a stream type with no matching case
				// leaves the label text null.
				volumeLabel.Text = GetLabelValue(audioType);
			}
		}
		#endregion


		#region Private methods
		private void DrawViews(MainActivity context)
		{
			mainActivity = context;

			var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			inflater.Inflate(Resource.Layout.VolumeControl, this);

			this.LayoutParameters = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			Orientation = Orientation.Horizontal;

			volumeLabel = FindViewById<TextView>(Resource.Id.arg_volumeLabel);
			volumeIcon = FindViewById<IconTextView>(Resource.Id.arg_volumeIcon);
			volumeBar = FindViewById<SeekBar>(Resource.Id.arg_volumeBar);

			Hover += VolumeControl_Hover;
			volumeBar.FocusChange += VolumeControl_FocusChange;
			volumeBar.ProgressChanged += VolumeBar_ProgressChanged;
		}

		private void VolumeControl_Hover(object sender, HoverEventArgs e)
		{
			Utilities.OnViewHover(this, e);
		}

		private void VolumeControl_FocusChange(object sender, FocusChangeEventArgs e)
		{
			Utilities.OnFocusChange(this, e);
		}

		private void VolumeBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// The icon is updated before the volume is written to the service, so the speaker icon
			// follows the drag even if the service call fails.
			SetIcon(e.Progress);
			SetVolume(e.Progress);
			SetServiceVolume(e.Progress);
		}

		internal void Populate()
		{
			// AudioService and AudioType must both be set before Populate is called, or the lookup
			// fails on a null service.
			AudioService.GetVolumeInformation(AudioType, out int volume, out int maxVolume);

			// The progress is set before Max, so a volume above the old Max is clamped by the
			// SeekBar. For example, with a default Max of 100 and a volume of 7, the progress
			// stays 7.
			SetVolume(volume);
			// The icon is picked after Max is set, because the low/high split uses Max / 2. For
			// example, with Max 15 the split is 7, so volume 6 shows the low icon and 7 shows the
			// high one.
			volumeBar.Max = maxVolume;
			SetIcon(volume);
		}

		private void SetIcon(int volume)
		{
			int iconResource = 0;

			// I don't know the logic for determining which volume level is appropriate since that's probably a private API
			//  In this example, the whole range is broken into 3 levels.
			//  If the volume is zero, the mute icon is shown; if it's below half the max value, the low icon; else the high icon
			if (volume == 0)
			{
				iconResource = Resource.String.SpeakerMutedIcon;
			}
			else if (volume < volumeBar.Max / 2)
			{
				iconResource = Resource.String.SpeakerLowIcon;
			}
			else
			{
				iconResource = Resource.String.SpeakerHighIcon;
			}

			volumeIcon.Text = mainActivity.GetString(iconResource);
		}

		private void SetVolume(int value)
		{
			// Only set the progress if it's different, since setting it to the same value still
			//  sends the method to bar.ProgressChanged
			if (volumeBar.Progress != value)
			{
				volumeBar.Progress = value;
			}
		}

		private void SetServiceVolume(int volume)
		{
			AudioService.SetStreamVolume(AudioType, volume);
		}

		private string GetLabelValue(AudioType audioType)
		{
			switch (audioType)
			{
				case Utility.AudioType.Media:
					return mainActivity.GetString(Resource.String.MediaLabel);
				case Utility.AudioType.Notification:
					return mainActivity.GetString(Resource.String.Notification);
				case Utility.AudioType.Ringer:
					return mainActivity.GetString(Resource.String.Ringer);
				case Utility.AudioType.VoiceCall:
					return mainActivity.GetString(Resource.String.VoiceCall);
				case Utility.AudioType.System:
					return mainActivity.GetString(Resource.String.System);
			}

			// A stream type without a case here gets no label.
			return null;
		}
		#endregion


		#region Private variables
		private MainActivity mainActivity;
		private AudioType audioType;

		private TextView volumeLabel;
		private IconTextView volumeIcon;
		private SeekBar volumeBar;
		#endregion
	}
}
