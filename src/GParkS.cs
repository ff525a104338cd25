/*
 * Keeps three named locations in a text file beside the executable and guides the user back to a
 * chosen one using GPS fixes. Load opens the GPS, loads or creates the file, and resets the fix
 * history. Each GPS event is marshalled to UpdateData, which shows the current coordinates and,
 * once a Find button has set findVal, calls calcGuidance. Every Save, units change and Clear
 * rewrites the whole four-line file, with readExcluding supplying the lines it keeps. calcGuidance
 * shows the distance and either a compass letter or a clock-position arrow image, chosen by
 * arrowCompass.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.IO;
using Microsoft.WindowsMobile.Samples.Location;
using Microsoft.WindowsCE.Forms;

namespace GParkS
{
    public partial class GParkS : Form
    {
        [DllImport("coredll.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        public GParkS()
        {
            // Builds the controls and wires their handlers. GPS and file setup wait for the Load
            // event.
            InitializeComponent();
        }

        /// <summary>
        /// Holds one recorded fix for calcGuidance, with X as longitude and Y as latitude.
        /// </summary>
        public class pair
        {
            public pair() { }
            public pair(double first, double second)
            {
                this.X = first;
                this.Y = second;
            }
            public Double X;
            public Double Y;
        }

        /// <summary>
        /// Resolved against the executable's directory in Load, with the backslash swapped for the
        /// platform separator.
        /// </summary>
        public const string FILE_PATH = "\\GParkS.txt";
        public const string APP_NAME = "GParkS";
        public const double DEG_TO_RAD = 0.017453292519943295;
        public const double RAD_TO_DEG = 57.29577951308232;
        /// <summary>
        /// Earth radius in kilometres, so distance works in km before any conversion to miles.
        /// </summary>
        public const double RADIUS = 6372.797;
        public const double CIRCUMFERENCE = 40041.46447603814;
        public const double FEET_PER_MILE = 5280;
        public const double METERS_PER_KM = 1000;
        /// <summary>
        /// Stays empty until Load runs. Every save and clear handler writes to it, so they rely on
        /// Load having run first.
        /// </summary>
        private string path = "";
        /// <summary>
        /// 0 means no target is selected. 1 to 3 picks which location's coordinates calcGuidance
        /// reads.
        /// </summary>
        private int findVal = 0;
        private MainMenu mainMenu1;
        private EventHandler updateDataHandler;
        private GpsDeviceState device;
        private GpsPosition position;
        private InputPanel inputPanel1;
        private TextBox curcoordsBox;
        private Label curcoordsLabel;
        private Label loc1Label;
        private TextBox loc1nameBox;
        private TextBox loc1coordsBox;
        private Button closeButton;
        private Button clearButton;
        private IContainer components;
        private Button save1Button;
        private TextBox loc2coordsBox;
        private TextBox loc2nameBox;
        private Label loc2Label;
        private TextBox loc3coordsBox;
        private TextBox loc3nameBox;
        private Label loc3Label;
        private Button save2Button;
        private Button save3Button;
        private Button helpButton;
        private Button find1Button;
        private Button find2Button;
        private Button find3Button;
        private Label headLabel;
        private Label dirLabel;
        private Label measLabel;
        private Label distLabel;
        private RadioButton milesButton;
        private RadioButton kmButton;
        private PictureBox arrowBox;
        private RadioButton arrowButton;
        private RadioButton compassButton;
        /// <summary>
        /// True means miles. It is stored as the fourth file line, "units:true" or "units:false".
        /// </summary>
        private bool milesKm = true;
        /// <summary>
        /// True means arrow mode. It starts true to match the designer, which shows arrowBox and
        /// hides dirLabel.
        /// </summary>
        private bool arrowCompass = true;
        private ResourceManager resourceMgr = new ResourceManager(typeof(GParkS));
        /// <summary>
        /// Holds the three latest fixes, newest at index 0. Arrow mode averages the direction of
        /// travel between them.
        /// </summary>
        private pair[] points = new pair[3];
        private Panel panel1;
        private Panel panel2;
        Gps gps = new Gps();

        private void GParkS_Load(object sender, EventArgs e)
        {
            // Kept as a field so both GPS callbacks can pass it to Invoke, which runs UpdateData
            // on the form's thread.
            this.updateDataHandler = new EventHandler(this.UpdateData);

            // Hook up to gps events
            gps.DeviceStateChanged += new DeviceStateChangedEventHandler(this.gps_DeviceStateChanged);
            gps.LocationChanged += new LocationChangedEventHandler(this.gps_LocationChanged);

            // Open the GPS device if it is not already
            if (!gps.Opened)
            {
                gps.Open();
            }

            // The data file sits next to the running assembly, for example GParkS.txt in the same
            // folder as GParkS.exe.
            path = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) +FILE_PATH.Replace('\\', Path.DirectorySeparatorChar);
            if (File.Exists(path))
            {
                TextReader tr;
                try
                {
                    tr = new StreamReader(path);
                }
                catch
                {
                    MessageBox.Show("The file " + path + " is currently in use. " + APP_NAME + " cannot save new data.");
                    // TextReader.Null makes Peek return -1 at once, so the read loop is skipped
                    // and the boxes keep their designer values.
                    tr = TextReader.Null;
                }

                string str;
                string[] strs;
                char[] delimiter = { ':' };
                // The file is read in groups of four lines: three "name:coords" lines, then the
                // units line. For example, "Car:51.5,-0.12" fills the name box with "Car" and the
                // coordinates box with "51.5,-0.12".
                while (tr.Peek() != -1)
                {
                    str = tr.ReadLine();
                    strs = str.Split(delimiter);
                    loc1nameBox.Text = strs[0];
                    loc1coordsBox.Text = strs[1];
                    str = tr.ReadLine();
                    strs = str.Split(delimiter);
                    loc2nameBox.Text = strs[0];
                    loc2coordsBox.Text = strs[1];
                    str = tr.ReadLine();
                    strs = str.Split(delimiter);
                    loc3nameBox.Text = strs[0];
                    loc3coordsBox.Text = strs[1];
                    str = tr.ReadLine();
                    strs = str.Split(delimiter);
                    // Only the exact text "false" switches to kilometres. Any other value leaves
                    // miles.
                    if (strs[1].Equals("false"))
                        milesKm = false;
                }
                tr.Close();
            }
            else
            {
                // With no file yet, defaults are shown and written out in the four-line layout, so
                // later calls to readExcluding find a complete file.
                loc1nameBox.Text = "Name 1";
                loc1coordsBox.Text = "";
                loc2nameBox.Text = "Name 2";
                loc2coordsBox.Text = "";
                loc3nameBox.Text = "Name 3";
                loc3coordsBox.Text = "";
                try
                {
                    using (TextWriter tw = new StreamWriter(path))
                    {
                        tw.WriteLine(loc1nameBox.Text + ":" + loc1coordsBox.Text);
                        tw.WriteLine(loc2nameBox.Text + ":" + loc2coordsBox.Text);
                        tw.WriteLine(loc3nameBox.Text + ":" + loc3coordsBox.Text);
                        tw.WriteLine("units:true");
                        tw.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // Checking kmButton raises milesKmButton_CheckedChanged, which updates milesKm and
            // rewrites the file.
            if (milesKm == false)
                kmButton.Checked = true;
            // Because arrowCompass is already true, the handler this triggers leaves arrowBox and
            // dirLabel visibility unchanged.
            arrowButton.Checked = true;
            for (int i = 0; i < points.Length; i++)
            {
                // 9999 is above the 1000 threshold that calcGuidance checks, so arrow mode waits
                // until three real fixes have shifted in.
                points[i] = new pair(9999, 9999);
            }
        }

        protected void gps_LocationChanged(object sender, LocationChangedEventArgs args)
        {
            // The latest position is cached for UpdateData and calcGuidance. Invoke blocks until
            // UpdateData has run on the UI thread.
            position = args.Position;
            this.Invoke(this.updateDataHandler);
        }

        private void gps_DeviceStateChanged(object sender, DeviceStateChangedEventArgs args)
        {
            // The device state is stored, but its only effect here is to trigger a refresh.
            device = args.DeviceState;
            this.Invoke(this.updateDataHandler);
        }

        private void UpdateData(object sender, EventArgs args)
        {
            // position stays null until the first LocationChanged event, so nothing is shown
            // before then.
            if (gps.Opened && position != null)
            {
                if (position.LatitudeValid && position.LongitudeValid)
                {
                    string latitude, longitude;
                    latitude = position.Latitude.ToString();
                    longitude = position.Longitude.ToString();
                    // Swapping decimal commas for points keeps the saved "lat,long" text to a
                    // single comma, which calcGuidance splits on and tryConvert parses
                    // invariantly. For example, "51,5" becomes "51.5".
                    latitude = latitude.Replace(',', '.');
                    longitude = longitude.Replace(',', '.');
                    curcoordsBox.Text = latitude + "," + longitude;

                }
                // Once a Find button has been pressed, guidance is recomputed on every GPS update.
                if (findVal > 0)
                    calcGuidance();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // The GPS is closed before exit. GParkS_Closing closes it again during Close.
            gps.Close();
            Close();
            Application.Exit();
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            DialogResult dlgresult = MessageBox.Show("Are you sure you want to clear your saved marks?", "Clear " + APP_NAME + " Settings?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dlgresult == DialogResult.Yes)
            {
                loc1nameBox.Text = "Name 1";
                loc1coordsBox.Text = "";
                loc2nameBox.Text = "Name 2";
                loc2coordsBox.Text = "";
                loc3nameBox.Text = "Name 3";
                loc3coordsBox.Text = "";
                // Setting findVal to 0 stops UpdateData from recomputing guidance for the cleared
                // locations.
                findVal = 0;
                milesKm = true;
                // milesKm is set first, so the CheckedChanged rewrite this may trigger already
                // stores units:true. The explicit write below then replaces the whole file.
                milesButton.Checked = true;
                headLabel.Text = "";
                dirLabel.Text = "";
                distLabel.Text = "";
                measLabel.Text = "";
                try
                {
                    using (TextWriter tw = new StreamWriter(path))
                    {
                        tw.WriteLine(loc1nameBox.Text + ":" + loc1coordsBox.Text);
                        tw.WriteLine(loc2nameBox.Text + ":" + loc2coordsBox.Text);
                        tw.WriteLine(loc3nameBox.Text + ":" + loc3coordsBox.Text);
                        tw.WriteLine("units:true");
                        tw.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void save1Button_Click(object sender, EventArgs e)
        {
            // Copies whatever the current-position box shows. Before the first fix this is empty,
            // and Find on that slot then resets findVal.
            loc1coordsBox.Text = curcoordsBox.Text;
            string[] toRead = readExcluding(1);
            try
            {
                using (TextWriter tw = new StreamWriter(path))
                {
                    tw.WriteLine(loc1nameBox.Text + ":" + loc1coordsBox.Text);
                    // toRead[0..2] are the second location, the third location and the units line,
                    // in that order.
                    tw.WriteLine(toRead[0]);
                    tw.WriteLine(toRead[1]);
                    tw.WriteLine(toRead[2]);
                    tw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void find1Button_Click(object sender, EventArgs e)
        {
            // Guidance is computed at once, then refreshed by UpdateData on later fixes.
            findVal = 1;
            calcGuidance();
        }

        private void save2Button_Click(object sender, EventArgs e)
        {
            loc2coordsBox.Text = curcoordsBox.Text;
            string[] toRead = readExcluding(2);
            try
            {
                using (TextWriter tw = new StreamWriter(path))
                {
                    tw.WriteLine(toRead[0]);
                    tw.WriteLine(loc2nameBox.Text + ":" + loc2coordsBox.Text);
                    tw.WriteLine(toRead[1]);
                    tw.WriteLine(toRead[2]);
                    tw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void find2Button_Click(object sender, EventArgs e)
        {
            findVal = 2;
            calcGuidance();
        }

        private void save3Button_Click(object sender, EventArgs e)
        {
            loc3coordsBox.Text = curcoordsBox.Text;
            string[] toRead = readExcluding(3);
            try
            {
                using (TextWriter tw = new StreamWriter(path))
                {
                    tw.WriteLine(toRead[0]);
                    tw.WriteLine(toRead[1]);
                    tw.WriteLine(loc3nameBox.Text + ":" + loc3coordsBox.Text);
                    tw.WriteLine(toRead[2]);
                    tw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void find3Button_Click(object sender, EventArgs e)
        {
            findVal = 3;
            calcGuidance();
        }

        private void milesKmButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, and one click fires it for each of them.
            // milesKm flips only when it disagrees with milesButton, so it changes once, but the
            // file is rewritten on both calls.
            if (milesButton.Checked == !milesKm)
            {
                milesKm = !milesKm;
            }
            string[] toRead = readExcluding(4);
            try
            {
                using (TextWriter tw = new StreamWriter(path))
                {
                    tw.WriteLine(toRead[0]);
                    tw.WriteLine(toRead[1]);
                    tw.WriteLine(toRead[2]);
                    tw.WriteLine("units:" + (milesKm ? "true" : "false"));
                    tw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void arrowCompassButton_CheckedChanged(object sender, EventArgs e)
        {
            // This is shared by both buttons and flips only when arrowButton disagrees with the
            // flag. For example, clicking Compass gives false == !true, so it flips; the second
            // event sees false == !false, which is false, so it does nothing.
            if (arrowButton.Checked == !arrowCompass)
            {
                arrowCompass = !arrowCompass;
                arrowBox.Visible = !arrowBox.Visible;
                dirLabel.Visible = !dirLabel.Visible;
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // Shown as a modal dialog owned by this form.
            ServerForm sf = new ServerForm();
            sf.Owner = this;
            sf.ShowDialog();
        }

        /// <summary>
        /// Compares the current fix with the selected saved coordinates. It resets findVal when the
        /// selection or its text is unusable, and otherwise updates the distance labels, the fix
        /// history and the direction display.
        /// </summary>
        private void calcGuidance()
        {
            string latitude, longitude;
            double selfLat, selfLong, destLat, destLong, dist, rotate;
            string[] coords;
            char[] delimiter = { ',' };
            if (position == null)
                return;
            latitude = position.Latitude.ToString();
            longitude = position.Longitude.ToString();
            latitude = latitude.Replace(',', '.');
            longitude = longitude.Replace(',', '.');
            // tryConvert returns 0.0 on unparsable text, so bad input gives a coordinate of 0
            // rather than an exception.
            selfLat = tryConvert(latitude);
            selfLong = tryConvert(longitude);

            if (findVal == 1)
                coords = loc1coordsBox.Text.Split(delimiter);
            else if (findVal == 2)
                coords = loc2coordsBox.Text.Split(delimiter);
            else if (findVal == 3)
                coords = loc3coordsBox.Text.Split(delimiter);
            else
            {
                findVal = 0;
                return;
            }
            // Only "lat,long" text with exactly one comma is accepted. An empty box splits into
            // one part and cancels the search.
            if (coords.Length != 2)
            {
                findVal = 0;
                return;
            }

            destLat = tryConvert(coords[0]);
            destLong = tryConvert(coords[1]);

            // The result is in miles or kilometres, matching milesKm.
            dist = distance(selfLat, selfLong, destLat, destLong);
            // Distances under one unit are shown in the smaller unit. For example, 0.25 miles
            // shows as 1320 feet, and 0.25 km shows as 250 meters.
            if (dist < 1)
                distLabel.Text = (milesKm ? Math.Round(dist * FEET_PER_MILE, 3).ToString() : Math.Round(dist * METERS_PER_KM, 3).ToString());
            else
                distLabel.Text = Math.Round(dist, 3).ToString();
            measLabel.Text = (dist < 1 ? (milesKm ? "Feet" : "Meters") : (milesKm ? "Miles" : "Km"));
            headLabel.Text = "Head";
            // Shifts the history back one place, dropping the oldest fix, so index 0 can take the
            // current one.
            for (int i = points.Length - 1; i > 0; i--)
            {
                points[i].Y = points[i - 1].Y;
                points[i].X = points[i - 1].X;
            }
            points[0].Y = selfLat;
            points[0].X = selfLong;
            if (!arrowCompass)
            {
                // Compass mode shows the bearing from here to the target, with 0 as east and 90 as
                // north.
                dirLabel.Text = angleToCompassDir(getHeading(selfLat, selfLong, destLat, destLong));
            }
            else
            {
                rotate = 0;
                // Skips the arrow update while the oldest slot still holds the 9999 placeholder
                // set in Load.
                if (points[points.Length - 1].Y > METERS_PER_KM && points[points.Length - 1].X > METERS_PER_KM)
                    return;
                for (int i = points.Length - 1; i > 0; i--)
                {
                    // Sums the headings of the two most recent movement segments. Dividing by
                    // points.Length - 1 then gives their average direction of travel.
                    rotate += getHeading(points[i].Y, points[i].X, points[i - 1].Y, points[i - 1].X);
                }
                rotate /= (points.Length - 1);
                // Rotates the frame so the direction of travel maps to 90, which is 12 o'clock.
                // For example, travelling east gives rotate 0 and leftover 90. A target due north
                // (90) becomes 180, which is "9", on the left.
                double leftover = 90.0 - rotate;
                // IEEERemainder folds the angle into the range -180 to 180. The image is looked up
                // by name, such as "_12".
                arrowBox.Image = (Bitmap)resourceMgr.GetObject("_" + angleToClockDir(Math.IEEERemainder(getHeading(selfLat, selfLong, destLat, destLong) + leftover, 360.0)));
            }
        }

        /// <summary>
        /// Returns the angle in degrees of the straight line between two coordinate pairs: 0 is
        /// east, 90 is north, and values run counterclockwise in the range -180 to 180. Scaling
        /// both differences by the same factor leaves the angle unchanged.
        /// </summary>
        private double getHeading(double lat1, double long1, double lat2, double long2)
        {
            double dy, dx, angle;
            dx = (long2 - long1) * METERS_PER_KM;
            dy = (lat2 - lat1) * METERS_PER_KM;
            angle = Math.Atan2(dy, dx);
            return angle * RAD_TO_DEG;
        }

        /// <summary>
        /// E covers the open range -27.5 to 27.5. NE, NW and SW include their bounds. Anything not
        /// matched by an earlier test, which is -72.5 down to -27.5 inclusive, is SE.
        /// </summary>
        private string angleToCompassDir(double angle)
        {
            if (angle < 27.5 && angle > -27.5)
                return "E";
            if (angle <= 72.5 && angle >= 27.5)
                return "NE";
            if (angle < 117.5 && angle > 72.5)
                return "N";
            if (angle <= 162.5 && angle >= 117.5)
                return "NW";
            if (angle > 162.5 || angle < -162.5)
                return "W";
            if (angle >= -162.5 && angle <= -117.5)
                return "SW";
            if (angle > -117.5 && angle < -72.5)
                return "S";
            return "SE";
        }

        /// <summary>
        /// Splits the circle into 30-degree clock sectors: 0 is "3", 90 is "12" and 180 is "9".
        /// Values from -45 up to -15 inclusive fall through to "4".
        /// </summary>
        private string angleToClockDir(double angle)
        {
            if (angle < 15.0 && angle > -15.0)
                return "3";
            if (angle < 45.0 && angle >= 15.0)
                return "2";
            if (angle < 75.0 && angle >= 45.0)
                return "1";
            if (angle < 105.0 && angle >= 75.0)
                return "12";
            if (angle < 135.0 && angle >= 105.0)
                return "11";
            if (angle < 165.0 && angle >= 135.0)
                return "10";
            if (angle < -165.0 || angle >= 165.0)
                return "9";
            if (angle < -135.0 && angle >= -165.0)
                return "8";
            if (angle < -105.0 && angle >= -135.0)
                return "7";
            if (angle < -75.0 && angle >= -105.0)
                return "6";
            if (angle < -45.0 && angle >= -75.0)
                return "5";
            return "4";
        }

        /// <summary>
        /// Haversine great-circle distance. For example, one degree of latitude gives 6372.797 ×
        /// 0.017453, about 111.2 km, or about 69.1 miles after the conversion below.
        /// </summary>
        private double distance(double lat1, double lng1, double lat2, double lng2)
        {
            lat1 = lat1 * DEG_TO_RAD;
            lng1 = lng1 * DEG_TO_RAD;
            lat2 = lat2 * DEG_TO_RAD;
            lng2 = lng2 * DEG_TO_RAD;
            var dLat = (lat2 - lat1);
            var dLong = (lng2 - lng1);
            var haversine = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLong / 2) * Math.Sin(dLong / 2);
            var centralAngle = 2 * Math.Atan2(Math.Sqrt(haversine), Math.Sqrt(1 - haversine));
            var d = RADIUS * centralAngle;

            // 0.621371192 converts kilometres to miles.
            if (!milesKm)
                return d;
            else
                return d * 0.621371192;
        }

        /// <summary>
        /// Returns the data file's lines without the one at the 1-based position exclusion. With no
        /// file, it builds the four lines from the current boxes. If the file cannot be opened, it
        /// returns null.
        /// </summary>
        private string[] readExcluding(int exclusion)
        {
            ArrayList strlist = new ArrayList();
            if (File.Exists(path))
            {
                TextReader tr;
                try
                {
                    tr = new StreamReader(path);
                }
                catch
                {
                    MessageBox.Show("The file " + path + " is currently in use. " + APP_NAME + " cannot save new data until it has exclusive access.");
                    return null;
                }

                while (tr.Peek() != -1)
                {
                    strlist.Add(tr.ReadLine());
                }
                tr.Close();
            }
            else
            {
                strlist.Add(loc1nameBox.Text + ":" + loc1coordsBox.Text);
                strlist.Add(loc2nameBox.Text + ":" + loc2coordsBox.Text);
                strlist.Add(loc3nameBox.Text + ":" + loc3coordsBox.Text);
                strlist.Add("units:" + (milesKm ? "true" : "false"));
            }
            // exclusion 1 to 4 maps to list index 0 to 3.
            strlist.RemoveAt(exclusion - 1);
            return (string[])strlist.ToArray(typeof(string));
        }

        //Tries to convert 'str' to its double equivalent. If it fails it returns 0.0.
        private double tryConvert(string str)
        {
            try
            {
                // Invariant culture matches the '.' decimal separator that UpdateData and
                // calcGuidance produce.
                return Convert.ToDouble(str, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0.0;
            }
        }

        private void GParkS_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Releases the GPS when the form closes by any route, not only through the Close
            // button.
            gps.Close();
        }
    }
}
