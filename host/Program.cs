// The start: the phone's part for the launcher. It loads the device (device.json), starts the launcher on it,
// prints the screen, then reads one command a line and prints what changed. The device does the work.
using System;
using System.IO;
using System.Linq;
using Android;
using Android.Views;
using Com.TalmeRex.Launcher.WinX;

namespace WinX.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : FindHostFolder();
            var state = Device.LoadState(Path.Combine(folder, "device.json"));
            state.Apps.Where(a => a.ResourceFolder != null).ToList().ForEach(a => a.ResourceFolder = Path.Combine(folder, a.ResourceFolder));
            Android.BillingClient.Api.PlayStoreCatalog.Load(Path.Combine(folder, "playstore.json"));
            using var web = Stand.In.Web.WebServer.Start(Path.Combine(folder, "web"));
            MakeWallpapers(Path.Combine(folder, "web", "www.bing.com", "images"));
            var device = Device.Create(Path.Combine(folder, "device"), state);
            device.Start<MainActivity>();
            foreach (var entry in device.Log.ToList())
            {
                Console.WriteLine("> " + entry);
            }
            int seen = device.Log.Count;
            string screen = device.Screen();
            Console.WriteLine(screen);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }
                try
                {
                    switch (parts[0])
                    {
                        case "quit": return 0;
                        case "screen": screen = null; break;
                        case "tap": device.Tap(Rest(parts)); break;
                        case "longtap": device.LongTap(Rest(parts)); break;
                        case "type": device.Type(parts[1], parts.Length > 2 ? parts[2] : string.Empty); break;
                        case "slide": device.Slide(parts[1], int.Parse(parts[2])); break;
                        case "key": device.Key(Enum.Parse<Keycode>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).First(w => w != "ctrl"), true), line.Contains(" ctrl")); break;
                        case "rightclick": device.RightClick(Rest(parts)); break;
                        case "crash": device.Crash(); break;
                        case "back": device.Back(); break;
                        case "home": device.Home(); break;
                        case "install": device.Install(parts[1], parts.Length > 2 ? parts[2] : parts[1]); break;
                        case "uninstall": device.Uninstall(parts[1]); break;
                        case "notify": Notify(device, line); break;
                        case "wait": device.Wait(int.Parse(parts[1])); break;
                        case "drag": Drag(device, line); break;
                        case "rotate": device.Rotate(); break;
                        case "where": Where(device, Rest(parts)); break;
                        case "answer": Answer(device, parts); break;
                        case "broadcast": device.SendBroadcast(new Android.Content.Intent(Rest(parts))); device.WaitForIdle(); break;
                        default: Console.WriteLine("unknown command: " + parts[0]); continue;
                    }
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
                {
                    Console.WriteLine("! " + e.Message);
                    continue;
                }
                foreach (var entry in device.Log.Skip(seen).ToList())
                {
                    Console.WriteLine("> " + entry);
                }
                seen = device.Log.Count;
                string now = device.Screen();
                if (now != screen)
                {
                    Console.WriteLine(now);
                    screen = now;
                }
            }
            return 0;
        }

        /// <summary>Two small pictures for the web stand-in's daily-wallpaper archive.</summary>
        private static void MakeWallpapers(string images)
        {
            Directory.CreateDirectory(images);
            foreach (var (name, color) in new[] { ("Dunes", Android.Graphics.Color.Rgb(214, 170, 110)), ("Lake", Android.Graphics.Color.Rgb(70, 120, 170)) })
            {
                string file = Path.Combine(images, name + "_1366x768.jpg");
                if (!File.Exists(file))
                {
                    var bitmap = Android.Graphics.Bitmap.CreateBitmap(136, 77, Android.Graphics.Bitmap.Config.Argb8888);
                    new Android.Graphics.Canvas(bitmap).DrawColor(color);
                    using var stream = File.Create(file);
                    bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, stream);
                }
            }
        }

        private static string Rest(string[] parts) => string.Join(" ", parts.Skip(1));

        /// <summary>answer &lt;requestCode&gt; ok|cancel [package/activity [name] | file]: what the user picked or named on that screen, if anything.</summary>
        private static void Answer(Device device, string[] parts)
        {
            var answer = parts[2].Split(' ', 2);
            var result = answer[0] switch { "ok" => Android.App.Result.Ok, "cancel" => Android.App.Result.Canceled, _ => throw new ArgumentException("answer <requestCode> ok|cancel [package/activity [name] | file]") };
            Android.Content.Intent data = null;
            if (answer.Length == 2 && File.Exists(answer[1]))
            {
                data = new Android.Content.Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(Path.GetFullPath(answer[1]))));
            }
            else if (answer.Length == 2)
            {
                var picked = answer[1].Split(' ', 2);
                var component = picked[0].Split('/');
                data = new Android.Content.Intent().SetClassName(component[0], component[1]);
                if (picked.Length == 2)
                {
                    data.PutExtra(Android.Content.Intent.ExtraShortcutName, picked[1]);
                }
            }
            device.AnswerActivity(int.Parse(parts[1]), result, data);
        }

        /// <summary>notify &lt;package&gt; &lt;title&gt; &lt;text&gt; [| &lt;action&gt;...]: a title of several words is written in quotes.</summary>
        private static void Notify(Device device, string line)
        {
            var words = System.Text.RegularExpressions.Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
            int bar = words.IndexOf("|") < 0 ? words.Count : words.IndexOf("|");
            device.Notify(words[1], words[2], string.Join(" ", words.Take(bar).Skip(3)), words.Skip(bar + 1).ToArray());
        }

        /// <summary>drag &lt;id-name|text&gt; &lt;dx&gt; &lt;dy&gt; [holdMillis]: a target of several words is written in quotes.</summary>
        private static void Drag(Device device, string line)
        {
            var words = System.Text.RegularExpressions.Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
            device.Drag(words[1], int.Parse(words[2]), int.Parse(words[3]), words.Count > 4 ? int.Parse(words[4]) : 0);
        }

        /// <summary>where &lt;id-name|text&gt;: the view's place on the screen and its size.</summary>
        private static void Where(Device device, string target)
        {
            var view = device.Find(target) ?? throw new ArgumentException("Nothing on the screen is called '" + target + "'.");
            var at = new int[2];
            var size = device.Ui(() => { view.GetLocationOnScreen(at); return (view.Width, view.Height); });
            Console.WriteLine($"{target}: at {at[0]},{at[1]} size {size.Width}x{size.Height}");
        }

        private static string FindHostFolder()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "device.json")))
                {
                    return dir.FullName;
                }
                if (File.Exists(Path.Combine(dir.FullName, "host", "device.json")))
                {
                    return Path.Combine(dir.FullName, "host");
                }
            }
            return Directory.GetCurrentDirectory();
        }
    }
}
