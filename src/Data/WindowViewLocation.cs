/*
 * Stores where a window sits: a location mode plus start and end corner points, serialized through
 * the private x1, y1, x2 and y2 properties. The location getter reports FreeFlow as Center
 * whenever the end point has a zero coordinate, so a free-flow location that was never sized falls
 * back to centered. Equals, Clone and CloneAndUpdate all go through that getter, so the
 * substitution carries into comparisons and copies.
 */
using Android.Graphics;
using Com.TalmeRex.Launcher.WinX.Utility;
using Newtonsoft.Json;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    public class WindowViewLocation
    {
        WindowLocation windowLocation;

        [JsonProperty("x1")]
        int X1 { get; set; }

        [JsonProperty("x2")]
        int X2 { get; set; }

        [JsonProperty("y1")]
        int Y1 { get; set; }

        [JsonProperty("y2")]
        int Y2 { get; set; }

        [JsonProperty("windowLocation")]
        public WindowLocation WindowLocation
        {
            get
            {
                // Example: FreeFlow with end point (0, 500) reads as Center, and FreeFlow with end
                // point (800, 500) reads as FreeFlow.
                if (windowLocation == WindowLocation.FreeFlow && (X2 == 0 || Y2 == 0))
                {
                    return WindowLocation.Center;
                }
                return windowLocation;
            }
            set
            {
                windowLocation = value;
            }
        }

        [JsonIgnore]
        public Point StartPosition
        {
            get
            {
                return new Point(X1, Y1);
            }
            set
            {
                // Setting a null point resets both coordinates to zero. For EndPosition, that also
                // makes a FreeFlow location read as Center.
                if (value == null)
                {
                    X1 = Y1 = 0;
                }
                else
                {
                    X1 = value.X;
                    Y1 = value.Y;
                }
            }
        }

        [JsonIgnore]
        public Point EndPosition
        {
            get
            {
                return new Point(X2, Y2);
            }
            set
            {
                if (value == null)
                {
                    X2 = Y2 = 0;
                }
                else
                {
                    X2 = value.X;
                    Y2 = value.Y;
                }
            }
        }

        public override bool Equals(object obj)
        {
            var data = obj as WindowViewLocation;
            if (data == null)
            {
                return false;
            }

            // Compares the location as reported by the getter, so an unsized FreeFlow equals a
            // Center location with the same coordinates.
            return WindowLocation == data.WindowLocation && X1 == data.X1 && Y1 == data.Y1 && X2 == data.X2 && Y2 == data.Y2;
        }

        /// <summary>
        /// Copies the getter value, so an unsized FreeFlow source produces a clone that is stored
        /// as Center.
        /// </summary>
        public WindowViewLocation Clone()
        {
            return new WindowViewLocation
            {
                WindowLocation = this.WindowLocation,
                X1 = this.X1,
                X2 = this.X2,
                Y1 = this.Y1,
                Y2 = this.Y2
            };
        }

        /// <summary>
        /// Sets only the mode and leaves all coordinates at zero, so a FreeFlow default reads as
        /// Center.
        /// </summary>
        public static WindowViewLocation Default(WindowLocation windowLocation = WindowLocation.Center)
        {
            return new WindowViewLocation
            {
                WindowLocation = windowLocation
            };
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Keeps both corner points and swaps only the mode. The FreeFlow-to-Center rule still
        /// applies to the new copy.
        /// </summary>
        public WindowViewLocation CloneAndUpdate(WindowLocation windowLocation)
        {
            return new WindowViewLocation
            {
                WindowLocation = windowLocation,
                X1 = this.X1,
                X2 = this.X2,
                Y1 = this.Y1,
                Y2 = this.Y2
            };
        }
    }
}
