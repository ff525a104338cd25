/*
 * xUnit tests drive the GParkS window by finding its controls by name, calling its private methods
 * and fields through reflection, and reading the GParkS.txt file beside the GParkS assembly. A
 * test opens the window through Open, which first resets that file, and Dispose closes any window
 * still open. Most fixes skip the GPS thread and go straight to the window's location handler. A
 * modal dialog is answered by a timer that must be armed before the click that opens it. Parallel
 * runs are turned off because the tests share the marks file, the GPS_FEED variable and
 * Application.OpenForms.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Samples.Location;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GParkS.Tests
{
    public class GParkSTests : IDisposable
    {
        /// <summary>
        /// A saved mark in the "latitude,longitude" form that the coordinates boxes show.
        /// </summary>
        private const string Mark = "47.6205,-122.3493";
        /// <summary>
        /// CodeBase gives the GParkS assembly's location as a URI, so LocalPath turns it into a
        /// folder path.
        /// </summary>
        private static readonly string MarksPath = Path.Combine(Path.GetDirectoryName(new Uri(typeof(GParkS).Assembly.CodeBase).LocalPath), "GParkS.txt");
        private GParkS form;

        /// <summary>
        /// xUnit creates a new instance for each test and disposes it afterwards, so a window left
        /// open by a failed assertion is closed here. A window that the test already closed is
        /// disposed and is skipped.
        /// </summary>
        public void Dispose()
        {
            if (this.form != null && !this.form.IsDisposed)
            {
                this.form.Close();
            }
        }

        // Starts the window as Program does, over the given GParkS.txt lines, or over no file.
        private void Open(params string[] marks)
        {
            // Deleting first means an empty marks list really starts with no file, not with the
            // file a previous test left behind.
            File.Delete(MarksPath);
            if (marks.Length > 0)
            {
                File.WriteAllLines(MarksPath, marks);
            }
            this.form = new GParkS();
            this.form.Show();
            // Lets the window handle its pending start-up messages before the test reads its
            // controls.
            Application.DoEvents();
        }

        private T Get<T>(string name) where T : Control
        {
            // The search reaches nested containers, and Single throws if the name is missing or
            // used twice.
            return (T)this.form.Controls.Find(name, true).Single();
        }

        private string Text(string name)
        {
            return this.Get<Control>(name).Text;
        }

        private void Click(string name)
        {
            Control control = this.Get<Control>(name);
            // Button and RadioButton each have a PerformClick but Control has none, so the method
            // is looked up on the runtime type.
            control.GetType().GetMethod("PerformClick").Invoke(control, null);
        }

        private object Call(string method, params object[] args)
        {
            // An exception thrown inside the method comes back wrapped in a
            // TargetInvocationException.
            return typeof(GParkS).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.form, args);
        }

        private void Fix(double latitude, double longitude)
        {
            // The handler runs on the test thread, so the window has taken the fix before this
            // returns; the form itself is passed as the sender.
            this.Call("gps_LocationChanged", this.form, new LocationChangedEventArgs(new GpsPosition(latitude, longitude)));
        }

        // Answers the next modal dialog that opens over the window, and hands it to the check.
        private void Answer(DialogResult result, Action<Form> check)
        {
            // This is the Windows Forms timer, whose Tick runs on the UI thread. ShowDialog keeps
            // that message loop pumping, so the tick still fires while the click that opened the
            // dialog is blocked.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                // The list is copied before the search; the first open form other than the window
                // is taken as the dialog.
                Form dialog = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(open => open != this.form);
                if (dialog != null)
                {
                    // Stopped before the check so that only one dialog is answered, even if the
                    // check throws.
                    timer.Stop();
                    check(dialog);
                    // Setting DialogResult on a modal form closes it and makes ShowDialog return
                    // this value.
                    dialog.DialogResult = result;
                }
            };
            timer.Start();
        }

        // Records the name of the last picture that the window asks for.
        private class AskedResources : ResourceManager
        {
            /// <summary>
            /// Set before the lookup, so the name is recorded even when no resource has it and the
            /// base returns null.
            /// </summary>
            public string Asked;

            /// <summary>
            /// Reads the same resources that the GParkS form's resource file holds.
            /// </summary>
            public AskedResources() : base(typeof(GParkS))
            {
            }

            public override object GetObject(string name)
            {
                this.Asked = name;
                return base.GetObject(name);
            }
        }

        [Fact]
        public void StartShowsTheSavedMarksAndWritesDefaultsWithoutAFile()
        {
            // "units:false" selects km, and "Work:" is a name with empty coordinates.
            this.Open("Car:" + Mark, "Home:1.5,2.5", "Work:", "units:false");
            Assert.Equal(new[] { "Car", Mark, "Home", "1.5,2.5", "Work", "" },
                new[] { "loc1nameBox", "loc1coordsBox", "loc2nameBox", "loc2coordsBox", "loc3nameBox", "loc3coordsBox" }.Select(this.Text));
            Assert.True(this.Get<RadioButton>("kmButton").Checked);
            this.form.Close();

            // With no file, the window shows the default names and writes three empty marks in
            // miles.
            this.Open();
            Assert.Equal("Name 2", this.Text("loc2nameBox"));
            Assert.Equal(new[] { "Name 1:", "Name 2:", "Name 3:", "units:true" }, File.ReadAllLines(MarksPath));
            this.form.Close();

            // A file that cannot be read at the start still leaves Save and Find working.
            using (new FileStream(MarksPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // Armed before the window exists because the locked file is expected to raise a
                // dialog during start-up; it is simply OK'd.
                this.Answer(DialogResult.OK, dialog => { });
                this.form = new GParkS();
                this.form.Show();
            }
            // The lock ends with the using block, so Save can write. A mark saved at (1, 2) and
            // found from the same fix gives a distance of 0.
            this.Fix(1, 2);
            this.Click("save1Button");
            this.Click("find1Button");
            Assert.Equal("0", this.Text("distLabel"));
        }

        [Fact]
        public void LocShowsEachFixOfTheGpsFeed()
        {
            string[] fixes = { "47.62,-122.35", "47.63,-122.36" };
            string feed = Path.GetTempFileName();
            // GetTempFileName creates the file; the stub reads GPS_FEED when its thread starts, so
            // the variable is set before Open.
            File.WriteAllLines(feed, fixes);
            Environment.SetEnvironmentVariable("GPS_FEED", feed);
            try
            {
                this.Open();
                foreach (string fix in fixes)
                {
                    // The stub sends about one fix a second, so each fix gets 2.5 seconds while
                    // the message loop keeps running.
                    DateTime until = DateTime.Now.AddSeconds(2.5);
                    while (DateTime.Now < until && this.Text("curcoordsBox") != fix)
                    {
                        Application.DoEvents();
                    }
                    Assert.Equal(fix, this.Text("curcoordsBox"));
                }
            }
            finally
            {
                // Cleared in finally so that windows opened by later tests get no feed.
                Environment.SetEnvironmentVariable("GPS_FEED", null);
                File.Delete(feed);
            }
        }

        [Fact]
        public void SaveKeepsTheFixInItsOwnLineOnly()
        {
            this.Open("A:", "B:", "C:", "units:false");
            string[] expected = { "A:", "B:", "C:", "units:false" };
            for (int slot = 1; slot <= 3; slot++)
            {
                // Slot 2, for example, gets the fix (2, -2), which shows as "2,-2" and makes line
                // two "B:2,-2".
                this.Fix(slot, -slot);
                this.Click("save" + slot + "Button");
                Assert.Equal(slot + ",-" + slot, this.Text("loc" + slot + "coordsBox"));
                // A char plus a string concatenates, so slot 1 gives "A:1,-1".
                expected[slot - 1] = "ABC"[slot - 1] + ":" + slot + ",-" + slot;
                Assert.Equal(expected, File.ReadAllLines(MarksPath));
            }

            // Without the file, Save writes it again from the slots.
            File.Delete(MarksPath);
            // The last fix is still (3, -3), so slot 2 takes "3,-3" while the other lines and the
            // units line are written again unchanged.
            this.Click("save2Button");
            expected[1] = "B:3,-3";
            Assert.Equal(expected, File.ReadAllLines(MarksPath));
        }

        [Fact]
        public void FindShowsFeetUnderAMileThenMilesOnTheNextFix()
        {
            this.Open("Car:" + Mark, "B:", "C:", "units:true");
            this.Fix(47.6230, -122.3478);
            this.Click("find1Button");
            // The mark lies about 0.0025° of latitude south of the fix, which comes to 984.068
            // feet in miles mode.
            Assert.Equal(new[] { "Head", "984.068", "Feet" }, new[] { "headLabel", "distLabel", "measLabel" }.Select(this.Text));
            // No Find click here: the new fix alone recomputes the distance to slot 1. At 2.039
            // miles it is over a mile, so the unit becomes Miles.
            this.Fix(47.65, -122.3493);
            Assert.Equal(new[] { "2.039", "Miles" }, new[] { "distLabel", "measLabel" }.Select(this.Text));
        }

        [Fact]
        public void FindOfASlotWithoutCoordinatesShowsNothingAndStopsTheGuidance()
        {
            // "1,2,3" has three parts and "B:" has none, so neither slot holds usable coordinates.
            this.Open("A:1,2,3", "B:", "C:" + Mark, "units:true");
            this.Fix(47.6230, -122.3478);
            this.Click("find1Button");
            Assert.Equal("", this.Text("distLabel"));
            // Find 3 shows 984.068 to C, then the empty slot 2 ends the guidance.
            this.Click("find3Button");
            this.Click("find2Button");
            this.Fix(47.65, -122.3493);
            // Still the value from the earlier fix; if the guidance to C had continued, this fix
            // would show 2.039.
            Assert.Equal("984.068", this.Text("distLabel"));
        }

        [Fact]
        public void CompassShowsTheWayAsALetter()
        {
            this.Open("Car:" + Mark, "B:", "C:", "units:true");
            this.Click("compassButton");
            this.Fix(47.6230, -122.3478);
            this.Click("find1Button");
            // The mark is south of the fix and further west, hence SW.
            Assert.Equal("SW", this.Text("dirLabel"));
        }

        [Fact]
        public void ArrowsShowAPictureOnceThreeFixesHaveCome()
        {
            this.Open("Car:" + Mark, "B:", "C:", "units:true");
            AskedResources resources = new AskedResources();
            // Swaps in the recording manager so that the name of each picture the window asks for
            // is kept.
            typeof(GParkS).GetField("resourceMgr", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.form, resources);
            Image blank = this.Get<PictureBox>("arrowBox").Image;
            this.Fix(47.60, -122.35);
            this.Click("find1Button");
            this.Fix(47.61, -122.35);
            // After only two fixes since Find, the picture is still the first one.
            Assert.Same(blank, this.Get<PictureBox>("arrowBox").Image);
            this.Fix(47.62, -122.35);
            Assert.NotSame(blank, this.Get<PictureBox>("arrowBox").Image);

            // Walking east with the mark behind, the arrow points back: 6 o'clock.
            this.Fix(47.62, -122.34);
            this.Fix(47.62, -122.33);
            this.Fix(47.62, -122.32);
            Assert.Equal("_6", resources.Asked);
        }

        [Fact]
        public void MilesKmRewritesTheUnitsLineAndTheNextFindUsesIt()
        {
            this.Open("Car:" + Mark, "B:", "C:", "units:true");
            this.Fix(47.6230, -122.3478);
            this.Click("kmButton");
            // The switch rewrites the units line at once, before any Find.
            Assert.Equal("units:false", File.ReadAllLines(MarksPath)[3]);
            this.Click("find1Button");
            // Those 984.068 feet come out as about 299.944 meters.
            Assert.Equal("Meters", this.Text("measLabel"));
            this.Click("milesButton");
            // Switching back leaves the file exactly as it was opened.
            Assert.Equal(new[] { "Car:" + Mark, "B:", "C:", "units:true" }, File.ReadAllLines(MarksPath));
        }

        [Fact]
        public void ArrowsOrCompassShowsOneOfTheTwo()
        {
            this.Open();
            this.Click("compassButton");
            Assert.Equal(new[] { false, true }, new[] { this.Get<PictureBox>("arrowBox").Visible, this.Get<Label>("dirLabel").Visible });
            this.Click("arrowButton");
            Assert.Equal(new[] { true, false }, new[] { this.Get<PictureBox>("arrowBox").Visible, this.Get<Label>("dirLabel").Visible });
        }

        [Fact]
        public void ClearAsksFirstAndOnYesPutsBackTheDefaultsInMiles()
        {
            string[] marks = { "Car:" + Mark, "B:1,2", "C:", "units:false" };
            this.Open(marks);
            this.Fix(47.6230, -122.3478);
            this.Click("find1Button");
            // Armed before the click because the confirmation is modal; No must leave the names,
            // the distance and the file as they were.
            this.Answer(DialogResult.No, dialog => { });
            this.Click("clearButton");
            // In km mode the distance is shown in meters: 984.068 feet is 299.944 meters.
            Assert.Equal(new[] { "Car", "299.944" }, new[] { "loc1nameBox", "distLabel" }.Select(this.Text));
            Assert.Equal(marks, File.ReadAllLines(MarksPath));

            this.Answer(DialogResult.Yes, dialog => { });
            this.Click("clearButton");
            // Yes empties the coordinates and the distance label and puts back the default names.
            Assert.Equal(new[] { "Name 1", "", "Name 2", "", "" }, new[] { "loc1nameBox", "loc1coordsBox", "loc2nameBox", "loc2coordsBox", "distLabel" }.Select(this.Text));
            Assert.Equal(new[] { "Name 1:", "Name 2:", "Name 3:", "units:true" }, File.ReadAllLines(MarksPath));
            Assert.True(this.Get<RadioButton>("milesButton").Checked);
            // The radio buttons stay in step with the file after the reset: km writes
            // "units:false" again.
            this.Click("kmButton");
            Assert.Equal("units:false", File.ReadAllLines(MarksPath)[3]);
        }

        [Fact]
        public void HelpOpensItsDialogOwnedByTheWindow()
        {
            this.Open();
            Form help = null;
            // The check keeps the dialog before OK closes it, so its type and owner can be checked
            // afterwards.
            this.Answer(DialogResult.OK, dialog => help = dialog);
            this.Click("helpButton");
            Assert.IsType<ServerForm>(help);
            Assert.Same(this.form, help.Owner);
        }

        [Fact]
        public void CloseStopsTheGpsAndEndsTheProgram()
        {
            File.Delete(MarksPath);
            this.form = new GParkS();
            // Clicked from Shown, once Application.Run's message loop is running; Run returns when
            // the form closes.
            this.form.Shown += (sender, e) => this.Click("closeButton");
            Application.Run(this.form);
            Assert.True(this.form.IsDisposed);
            // The stub's Opened is false once Close has run, so this shows that the window closed
            // the GPS.
            Assert.False(((Gps)typeof(GParkS).GetField("gps", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.form)).Opened);
        }

        [Fact]
        public void DistanceIsInMilesOrKm()
        {
            this.form = new GParkS();
            // By default distances are in miles: one degree of longitude at latitude 60 gives
            // 34.556, checked to 3 decimals.
            Assert.Equal(34.556, (double)this.Call("distance", 60.0, 0.0, 60.0, 1.0), 3);
            typeof(GParkS).GetField("milesKm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this.form, false);
            // With milesKm false, one degree of latitude at the equator gives 111.226 km.
            Assert.Equal(111.226, (double)this.Call("distance", 0.0, 0.0, 1.0, 0.0), 3);
        }

        [Fact]
        public void CompassDirectionsTurnAtTheirBorders()
        {
            this.form = new GParkS();
            // Angles run counterclockwise from east (0 is E, 90 is N). The diagonal sectors keep
            // both borders, so 27.5 and 72.5 are NE while 27.4 is E and 72.6 is N.
            double[] angles = { 27.4, 27.5, 72.5, 72.6, 117.5, 162.5, 162.6, -162.5, -117.5, -117.4, -72.5, -27.5, -27.4 };
            Assert.Equal(new[] { "E", "NE", "NE", "N", "NW", "NW", "W", "SW", "SW", "S", "SE", "SE", "E" },
                angles.Select(angle => (string)this.Call("angleToCompassDir", angle)));
        }

        [Fact]
        public void ClockDirectionsTurnAtTheirBorders()
        {
            this.form = new GParkS();
            // 0° is 3 o'clock and 90° is 12, one hour every 30°: 14.9 is still 3 but 15 is already
            // 2, and -165 gives 8 while -165.1 gives 9.
            double[] angles = { 14.9, 15, 45, 75, 105, 135, 165, -165.1, -165, -135, -105, -75, -45, -15, -14.9 };
            Assert.Equal(new[] { "3", "2", "1", "12", "11", "10", "9", "9", "8", "7", "6", "5", "4", "4", "3" },
                angles.Select(angle => (string)this.Call("angleToClockDir", angle)));
        }
    }
}
