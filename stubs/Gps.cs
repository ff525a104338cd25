// Stand-in for Windows Mobile's GPS device (Microsoft.WindowsMobile.Samples.Location), which a desktop has not.
// Open() starts a background thread that raises DeviceStateChanged once, then LocationChanged for each
// "latitude,longitude" line (invariant culture) of the text file named by the environment variable GPS_FEED,
// about one fix a second. Without GPS_FEED there are no fixes.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Microsoft.WindowsMobile.Samples.Location
{
    public delegate void LocationChangedEventHandler(object sender, LocationChangedEventArgs args);
    public delegate void DeviceStateChangedEventHandler(object sender, DeviceStateChangedEventArgs args);

    public class GpsPosition
    {
        public GpsPosition(double latitude, double longitude)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
            // Both valid flags are set to true whatever the values are; in the real sample they
            // follow the fields that the driver marks as valid in each fix.
            this.LatitudeValid = true;
            this.LongitudeValid = true;
        }

        public double Latitude;
        public double Longitude;
        public bool LatitudeValid;
        public bool LongitudeValid;
    }

    /// <summary>
    /// Carries no data in this stub, unlike the real class, which reports the device state, the
    /// service state and the device's friendly name.
    /// </summary>
    public class GpsDeviceState
    {
    }

    public class LocationChangedEventArgs : EventArgs
    {
        public LocationChangedEventArgs(GpsPosition position)
        {
            this.Position = position;
        }

        public GpsPosition Position;
    }

    public class DeviceStateChangedEventArgs : EventArgs
    {
        public DeviceStateChangedEventArgs(GpsDeviceState deviceState)
        {
            this.DeviceState = deviceState;
        }

        public GpsDeviceState DeviceState;
    }

    public class Gps
    {
        public event LocationChangedEventHandler LocationChanged;
        public event DeviceStateChangedEventHandler DeviceStateChanged;
        private ManualResetEvent stopEvent;

        public bool Opened
        {
            get { return this.stopEvent != null; }
        }

        public void Open()
        {
            this.stopEvent = new ManualResetEvent(false);
            Thread thread = new Thread(this.Run);
            thread.IsBackground = true;
            thread.Start(this.stopEvent);
        }

        public void Close()
        {
            if (this.stopEvent != null)
            {
                this.stopEvent.Set();
                this.stopEvent = null;
            }
        }

        private void Run(object state)
        {
            WaitHandle stop = (WaitHandle)state;
            DeviceStateChangedEventHandler deviceHandler = this.DeviceStateChanged;
            if (deviceHandler != null)
            {
                deviceHandler(this, new DeviceStateChangedEventArgs(new GpsDeviceState()));
            }
            string feed = Environment.GetEnvironmentVariable("GPS_FEED");
            if (string.IsNullOrEmpty(feed))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(feed))
            {
                string[] coords = line.Split(',');
                double latitude, longitude;
                if (coords.Length != 2
                    || !double.TryParse(coords[0], NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
                    || !double.TryParse(coords[1], NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
                {
                    continue;
                }
                LocationChangedEventHandler handler = this.LocationChanged;
                if (stop.WaitOne(1000) || handler == null)
                {
                    return;
                }
                handler(this, new LocationChangedEventArgs(new GpsPosition(latitude, longitude)));
            }
        }
    }
}
