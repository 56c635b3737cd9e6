/*
 * Wraps Android's AudioManager and Vibrator for the launcher: it maps the app's AudioType values
 * onto Android audio streams, reads and sets stream volumes and the ringer mode, and raises
 * RingerChanged so listeners can refresh. Errors thrown while setting the ringer mode or a volume
 * are passed to Utilities.SendEmailForBenignException instead of reaching the caller. The audio
 * types offered depend on whether the device has telephony.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Media;
using Android.OS;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class LauncherAudioService
    {
        private readonly MainActivity mainActivity;
        private readonly AudioManager audioMgr;
        private readonly Vibrator vibratorService;

        /// <summary>
        /// Raised by OnRingerSettingChanged and at the end of MakeDeviceSilentAsync; assigning
        /// RingerMode by itself does not raise it.
        /// </summary>
        public event EventHandler RingerChanged;

        /// <summary>
        /// Both system services are fetched once here and reused by every later call.
        /// </summary>
        public LauncherAudioService(MainActivity ctx)
        {
            this.mainActivity = ctx;
            audioMgr = (AudioManager) mainActivity.GetSystemService(Context.AudioService);
            vibratorService = (Vibrator) mainActivity.GetSystemService(Context.VibratorService);
        }

        public void OnRingerSettingChanged()
        {
            RingerChanged?.Invoke(this, new EventArgs());
        }

        public bool IsVibrationSupported => vibratorService.HasVibrator;

        /// <summary>
        /// Returns the AudioType values in declaration order, dropping Ringer and VoiceCall when
        /// telephony is unavailable, so a device with no phone feature never offers those two
        /// sliders.
        /// </summary>
        public List<AudioType> GetAudioTypes()
        {
            bool telephonyFeatureAvailable = this.mainActivity.PermissionsManager.IsTelephonyFeatureAvailable();
            Array enumVals = Enum.GetValues(typeof(AudioType));
            List<AudioType> audioTypes = new List<AudioType>();
            foreach (AudioType val in enumVals)
            {
                if (!telephonyFeatureAvailable && (val == AudioType.Ringer || val == AudioType.VoiceCall)) continue;
                audioTypes.Add(val);
            }

            return audioTypes;
        }

        /// <summary>
        /// The getter reads the AudioManager directly; the setter catches any exception, reports
        /// it, and leaves the mode unchanged without rethrowing.
        /// </summary>
        public Android.Media.RingerMode RingerMode
        {
            get => audioMgr.RingerMode;
            set
            {
                try
                {
                    audioMgr.RingerMode = value;
                }
                catch (Exception au)
                {
                    Utilities.SendEmailForBenignException(this.mainActivity, au, $"{nameof(RingerMode)}={value}");
                }
            }
        }

        /// <summary>
        /// Applies Silent four times with 300 ms pauses, about 1.2 seconds in total, and raises
        /// RingerChanged once at the end rather than after each attempt.
        /// </summary>
        public async Task MakeDeviceSilentAsync()
        {
            for (int i = 0; i < 4; i++)
            {
                RingerMode = Android.Media.RingerMode.Silent;
                await Task.Delay(300);
            }

            OnRingerSettingChanged();
        }

        /// <summary>
        /// Both out values come from the same mapped stream, so volume is on the scale 0 to
        /// maxVolume of that stream.
        /// </summary>
        public void GetVolumeInformation(AudioType audioType, out int volume, out int maxVolume)
        {
            Android.Media.Stream stream = GetStream(audioType);
            volume = audioMgr.GetStreamVolume(stream);
            maxVolume = audioMgr.GetStreamMaxVolume(stream);
        }

        public void SetStreamVolume(AudioType audioType, int volume)
        {
            Android.Media.Stream stream = GetStream(audioType);
            try
            {
                // PlaySound asks the system to play the feedback sound for the new level.
                this.audioMgr.SetStreamVolume(stream, volume, VolumeNotificationFlags.PlaySound);
            }
            catch (Exception au)
            {
                Utilities.SendEmailForBenignException(this.mainActivity, au, $"{nameof(SetStreamVolume)} for {nameof(AudioType)}={audioType}");
            }
        }

        /// <summary>
        /// Unlisted AudioType values fall back to the music stream, the same stream Media uses.
        /// </summary>
        private static Android.Media.Stream GetStream(AudioType audioType)
        {
            Android.Media.Stream stream;
            switch (audioType)
            {
                case AudioType.Media:
                    stream = Android.Media.Stream.Music;
                    break;

                case AudioType.Notification:
                    stream = Android.Media.Stream.Notification;
                    break;

                case AudioType.Ringer:
                    stream = Android.Media.Stream.Ring;
                    break;

                case AudioType.System:
                    stream = Android.Media.Stream.System;
                    break;

                case AudioType.VoiceCall:
                    stream = Android.Media.Stream.VoiceCall;
                    break;

                default:
                    stream = Android.Media.Stream.Music;
                    break;
            }

            return stream;
        }
    }
}
