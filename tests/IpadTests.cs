/*
 * Drives the iPad module end to end through a Room fixture. Each test sets module inputs with text
 * such as "LanveTo d 3 1", acts as the iPad app over a TCP connection through a Device, and checks
 * two things: the protocol text the app receives and the output lines the module reports. Each
 * Take call names the last message it expects, and the assertion compares all text received up to
 * and including that message, so every assertion fixes the exact order of messages. Printed.Await
 * does the same for reported output lines. Power-on and shutdown finish only after delays, so
 * those tests also time the sequence with a Stopwatch.
 */
using System.Diagnostics;
using Xunit;

namespace LanveTo.Tests
{
    public class IpadTests
    {
        /// <summary>
        /// The app's replies to menuItemsAdded: one sText per menu tag, with Start on tag 10 and
        /// the five page items on tags 1 to 5.
        /// </summary>
        const string Menu = "@sText|10|Start#@sText|1|Projection#@sText|2|Mics#@sText|3|Lights#@sText|4|More#@sText|5|Exit#";
        const string MenuOn = "@initUpdatedMenu|1-icon.913|2-icon.603|3-icon.513|4-icon.917|5-icon.505#";
        const string PowerPage = "@initPage|3#@sImage|0|0|0|640|640|CustomerLogo.png#@pBargraph|9|100|550|420|20|h|0|100|0||#@showPage|8#@clearUpdatedMenu#";

        /// <summary>
        /// xUnit makes a new IpadTests instance for each test, so every test gets its own Room, and
        /// levels, feedback and power state do not carry over between tests.
        /// </summary>
        readonly Room room = new Room();

        [Fact]
        public void ConnectSendsTheStartUpSetWithTheFeedbackOfEveryTagThatIsOn()
        {
            // Turns digital inputs 3 and 7 on before the app connects. Their feedback must
            // therefore arrive as part of the startup set, not as later changes.
            room.Set("LanveTo d 3 1");
            room.Set("LanveTo d 7 1");
            // Connects a plain Device, so the first Take sees the whole startup set. That set ends
            // with the bLevel, bState and systemDate queries and then tFeedback for tags 3 and 7,
            // the only two inputs set on.
            using (Device ipad = new Device(room.IpadPort))
                Assert.Equal("@sColorsBrightness|0.7#@setBackgroundLandscape|32#@setBackgroundPortrait|32#@setMenuBackgroundColor|34#"
                    + "@showsTouchWhenHighlighted|41009|0|1#@configureMenuItemProperties|30|22|0|35|3||23|1|2|3|-15#@sCornerRadiusGlobal|7#"
                    + "@sCornerRadius|33001|30#@initUpdatedMenu|10-icon.503#@bLevel?#@bState?#@systemDate?#@tFeedback|3|1#@tFeedback|7|1#",
                    ipad.Take("@tFeedback|7|1#"));
        }

        [Fact]
        public void MenuItemsAddedSendsTheMenuLabels()
        {
            using (Device ipad = room.Ipad())
            {
                ipad.Send("#menuItemsAdded!");
                Assert.Equal(Menu, ipad.Take("@sText|5|Exit#"));
            }
        }

        /// <summary>
        /// Levels and string inputs set before a page opens must appear in that page. For example,
        /// sLevel 5 at 45 shows as bargraph 5 at 45 on the Projection page.
        /// </summary>
        [Fact]
        public void PagesShowTheCurrentLevelsSwitchesAndProjectorInfo()
        {
            room.Set("LanveTo s 2 2150");
            room.Set("LanveTo s 4 Lamp error");
            using (Device ipad = room.Ipad())
            {
                ipad.Send("#sLevel|1|33!#sLevel|4|77!#sLevel|5|45!#tPush|1!");
                string page = ipad.Take("@showPage|8#");
                Assert.StartsWith("@initPage|3#@tLabel|0|0|15|640|20|Projection#", page);
                Assert.Contains("@cButton|21|210|130|100|80|Off|19|18#@cButton|22|330|130|100|80|On|19|18#", page);
                Assert.Contains("@cButton|25|330|280|100|80|Media\rplayer|19|18#@cButton|26|450|280|100|80|Apple\rtv|19|18#", page);
                Assert.Contains("@pBargraph|5|170|600|300|40|h|0|100|45||#", page);

                ipad.Send("#tPush|2!");
                page = ipad.Take("@showPage|8#");
                Assert.StartsWith("@initPage|3#@tLabel|0|0|15|640|20|Microphones#", page);
                Assert.Contains("@pBargraph|1|150|152|340|40|h|0|100|33||#", page);
                Assert.Contains("@pBargraph|4|150|602|340|40|h|0|100|77||#", page);

                // Switch 63 alone sets dimmer 8 to 100. On the Lights page each zone switch then
                // follows its level: 61 is on because level 6 is 20, 62 is off because level 7 is
                // 0, and 63 is on.
                ipad.Send("#sLevel|6|20!#switchEvent|63|1!#tPush|3!");
                page = ipad.Take("@showPage|8#");
                Assert.Contains("@tLabel|0|0|15|640|20|Lights#", page);
                Assert.Contains("@aBargraph|6|160|110|320|100|h|0|100|20|||#@cBargraphColors|6|18#@aSwitch|61|320|120|1|18#", page);
                Assert.Contains("@aSwitch|62|320|250|0|18#", page);
                Assert.Contains("@aBargraph|8|160|390|320|100|h|0|100|100|||#@cBargraphColors|8|18#@aSwitch|63|320|400|1|18#", page);

                ipad.Send("#tPush|4!");
                page = ipad.Take("@showPage|8#");
                Assert.Contains("@tLabel|0|0|15|640|20|Options#", page);
                // String input 2 ("2150") fills label 93 and string input 4 ("Lamp error") fills
                // label 95. String input 3 was never set, so label 94 shows "--".
                Assert.Contains("@tLabel|93|0|340|640|20|2150|7#", page);
                Assert.Contains("@tLabel|94|0|400|640|20|--|7#", page);
                Assert.Contains("@tLabel|95|0|460|640|20|Lamp error|7#", page);
                // Drains the rest of the Options page, which goes on past showPage up to the
                // charging icon, so that the next Take starts at the Blu-ray page.
                ipad.Take("charging_icon.png#");

                ipad.Send("#tPush|30!");
                page = ipad.Take("@showPage|1#");
                // Tag 30 opens a subpage. Unlike the main pages, it ends with "@showPage|1#"
                // rather than "@showPage|8#".
                Assert.StartsWith("@initPage|3#@tLabel|0|0|15|640|20|Blu-ray controls#@sCornerRadiusGlobal|40#@cButton|76|10|90|80|80|{|19|18#", page);
                Assert.Contains("@cButton|77|550|90|80|80|}|19|18#", page);
            }
        }

        [Fact]
        public void PushAndReleaseDriveTheButtonOutputsOfTags1To255Only()
        {
            using (Device ipad = room.Ipad())
            {
                ipad.Send("#tPush|7!#tPush|255!#tRelease|7!");
                // Tag t drives digital output t−1: push 7 sets output 6, push 255 sets output 254,
                // and release 7 clears output 6. The second argument limits the compared lines to
                // digital outputs.
                Assert.Equal(new[] { "LanveTo d 6 = 1", "LanveTo d 254 = 1", "LanveTo d 6 = 0" }, room.Printed.Await("LanveTo d 6 = 0", "LanveTo d"));

                // Tags 0 and 300 are outside 1 to 255, and "bogus" is not a command, so none of
                // them may drive an output. menuItemsAdded is sent last as a marker.
                ipad.Send("#tPush|0!#tPush|300!#tRelease|0!#bogus|3!#menuItemsAdded!");
                Assert.Equal(Menu, ipad.Take("@sText|5|Exit#"));
                // The menu text is also reported as string output 0. Awaiting its last line
                // therefore marks the point after which every earlier command has been handled,
                // and the empty list shows that none of them set a digital output.
                Assert.Empty(room.Printed.Await("LanveTo s 0 = @sText|5|Exit#", "LanveTo d"));
            }
        }

        [Fact]
        public void PowerOnStartsTheSystemAndLaterConnectionsGetTheFullMenu()
        {
            using (Device ipad = room.Ipad())
            {
                Stopwatch clock = Stopwatch.StartNew();
                ipad.Send("#tPush|10!");
                // Start first closes any alert with aView|0. It then shows the progress page, the
                // "starting" label and the start sound, in that order. Shutdown plays its sound
                // before its label.
                Assert.Equal("@aView|0#" + PowerPage + "@tLabel|7|0|530|640|20|AV System starting#@pSound|Start.wav#", ipad.Take("@pSound|Start.wav#"));
                // Power-on sets analog outputs 1 to 4 to 90 and output 5 to 40.
                Assert.Equal(new[] { "LanveTo a 1 = 90", "LanveTo a 2 = 90", "LanveTo a 3 = 90", "LanveTo a 4 = 90", "LanveTo a 5 = 40" }, room.Printed.Await("LanveTo a 5 = 40", "LanveTo a"));
                Assert.Equal("@sLevel|9|100|0.7#", ipad.Take("@sLevel|9|100|0.7#"));
                Assert.Equal(MenuOn, ipad.Take(MenuOn));
                Assert.Equal("@removePage#", ipad.Take("@removePage#"));
                // The bar, the full menu and removePage arrive only after the delayed steps, so
                // the whole sequence takes between 2.4 and 4 seconds.
                Assert.InRange(clock.ElapsedMilliseconds, 2400, 4000);

                using (Device later = new Device(room.IpadPort))
                    Assert.Contains(MenuOn, later.Take("@systemDate?#"));
            }
        }

        [Fact]
        public void ShutDownAsksFirstAndOnlyShutdownPowersOff()
        {
            using (Device ipad = room.Ipad())
            {
                ipad.Send("#tPush|5!");
                // Exit only asks first: the alert has tag 1, with Cancel at button index 0 and
                // Shutdown at index 1.
                Assert.Equal("@aView|1|Shutdown AV system?||Cancel|Shutdown#", ipad.Take("|Shutdown#"));
                // Cancel only closes the alert. Because the menu labels follow aView|0 directly,
                // no power page was sent in between.
                ipad.Send("#aViewSelected|tag=1|buttonIndex=0!#menuItemsAdded!");
                Assert.Equal("@aView|0#" + Menu, ipad.Take("@sText|5|Exit#"));

                Stopwatch clock = Stopwatch.StartNew();
                ipad.Send("#aViewSelected|tag=1|buttonIndex=1!");
                // After the confirmation, shutdown closes the alert again and then shows the
                // progress page with its sound and label.
                Assert.Equal("@aView|0#@aView|0#" + PowerPage + "@pSound|Quit.wav#@tLabel|7|0|530|640|20|AV System shutting down#", ipad.Take("shutting down#"));
                // Shutdown pulses digital output 5: it goes to 1 and then back to 0.
                Assert.Equal(new[] { "LanveTo d 5 = 1", "LanveTo d 5 = 0" }, room.Printed.Await("LanveTo d 5 = 0").FindAll(line => line.StartsWith("LanveTo d 5 ")));
                // Shutdown ends with the Start-only menu, the same one a new connection gets while
                // the system is off.
                Assert.Equal("@sLevel|9|100|0.7#@initUpdatedMenu|10-icon.503#@removePage#", ipad.Take("@removePage#"));
                Assert.InRange(clock.ElapsedMilliseconds, 2400, 4000);
            }
        }

        [Fact]
        public void LevelsSetTheMicMainAndDimmerOutputs()
        {
            using (Device ipad = room.Ipad())
            {
                ipad.Send("#sLevel|1|33!#sLevel|4|44!#sLevel|5|55!#sLevel|6|20!#sLevel|8|80!#sLevel|9|90!#menuItemsAdded!");
                // Level 9 is the progress bar, so it drives no analog output. The other levels
                // each set the analog output with the same number.
                Assert.Equal(new[] { "LanveTo a 1 = 33", "LanveTo a 4 = 44", "LanveTo a 5 = 55", "LanveTo a 6 = 20", "LanveTo a 8 = 80" },
                    room.Printed.Await("LanveTo s 0 = @sText|5|Exit#", "LanveTo a"));
            }
        }

        [Fact]
        public void ZoneSwitchesSetTheirDimmerFullOrOff()
        {
            using (Device ipad = room.Ipad())
            {
                ipad.Send("#switchEvent|61|1!");
                // Every switch change sends all three zone levels (6, 7 and 8) with the current
                // values. A switch that is on sends 100, and one that is off sends 0.
                Assert.Equal("@sLevel|6|100|0.3#@sLevel|7|0|0.3#@sLevel|8|0|0.3#", ipad.Take("@sLevel|8|0|0.3#"));
                ipad.Send("#switchEvent|63|1!");
                Assert.Equal("@sLevel|6|100|0.3#@sLevel|7|0|0.3#@sLevel|8|100|0.3#", ipad.Take("@sLevel|8|100|0.3#"));
                ipad.Send("#switchEvent|61|0!");
                Assert.Equal("@sLevel|6|0|0.3#@sLevel|7|0|0.3#@sLevel|8|100|0.3#", ipad.Take("@sLevel|8|100|0.3#"));
                // Output 7 never appears because it stays 0, and an output reports only when its
                // value changes.
                Assert.Equal(new[] { "LanveTo a 6 = 100", "LanveTo a 8 = 100", "LanveTo a 6 = 0" }, room.Printed.Await("LanveTo a 6 = 0", "LanveTo a"));
            }
        }

        [Fact]
        public void PresetsRecallOnAShortPressStoreWhenHeldAndShowFeedbackWhileAllDimmersMatch()
        {
            using (Device ipad = room.Ipad())
            {
                // A short press on 65 recalls that preset. All three dimmers go to 50, and
                // feedback for 65 turns on because they all match it.
                ipad.Send("#tPush|65!#tRelease|65!");
                Assert.Equal("@sLevel|6|50|0.3#@sLevel|7|50|0.3#@sLevel|8|50|0.3#@tFeedback|65|1#", ipad.Take("@tFeedback|65|1#"));
                Assert.Equal(new[] { "LanveTo a 6 = 50", "LanveTo a 7 = 50", "LanveTo a 8 = 50" }, room.Printed.Await("LanveTo a 8 = 50", "LanveTo a"));
                ipad.Send("#tPush|64!#tRelease|64!");
                // Recalling preset 64 sets the dimmers to 25. Feedback turns on for 64 and off for
                // 65, which is sent in the "|0|5" off form.
                Assert.Equal("@sLevel|6|25|0.3#@sLevel|7|25|0.3#@sLevel|8|25|0.3#@tFeedback|64|1#@tFeedback|65|0|5#", ipad.Take("@tFeedback|65|0|5#"));

                ipad.Send("#sLevel|6|10!#sLevel|7|20!#sLevel|8|30!#tPush|66!");
                // Levels 10, 20 and 30 no longer match preset 64, so its feedback goes off even
                // before 66 is handled.
                Assert.Equal("@tFeedback|64|0|5#", ipad.Take("@tFeedback|64|0|5#"));
                // Holding 66 stores the current levels, as the PresetStored sound shows.
                Assert.Equal("@pSound|PresetStored.wav#", ipad.Take("@pSound|PresetStored.wav#"));
                ipad.Send("#sLevel|6|0!#tRelease|66!");
                // Dimmer 6 was changed to 0 during the hold, yet the release still recalls 10, 20
                // and 30. This shows the preset kept the levels from the moment it was stored.
                Assert.Equal("@sLevel|6|10|0.3#@sLevel|7|20|0.3#@sLevel|8|30|0.3#@tFeedback|66|1#", ipad.Take("@tFeedback|66|1#"));
                ipad.Send("#sLevel|7|21!");
                // A change of one step, from 20 to 21 on dimmer 7, is enough to break the match
                // and turn off feedback for 66.
                Assert.Equal("@tFeedback|66|0|5#", ipad.Take("@tFeedback|66|0|5#"));
            }
        }

        [Fact]
        public void ButtonFeedbackFromTheSimplProgramReachesTheApp()
        {
            using (Device ipad = room.Ipad())
            {
                room.Set("LanveTo d 12 1");
                room.Set("LanveTo d 200 1");
                room.Set("LanveTo d 12 0");
                // Digital input n gives feedback on tag n, including tags above the menu range
                // such as 200. Turning an input off uses the "|0|5" off form.
                Assert.Equal("@tFeedback|12|1#@tFeedback|200|1#@tFeedback|12|0|5#", ipad.Take("@tFeedback|12|0|5#"));
            }
        }

        [Fact]
        public void ZoneLevelsFromTheSimplProgramSetTheAppsSwitches()
        {
            using (Device ipad = room.Ipad())
            {
                room.Set("LanveTo a 9 1");
                room.Set("LanveTo a 10 55");
                room.Set("LanveTo a 12 0");
                // Analog inputs 9 and 12 set switches 61 and 63: 1 turns 61 on and 0 turns 63 off.
                // Because the text must match exactly, setting input 10 to 55 sends nothing to the
                // app in between.
                Assert.Equal("@sSwitch|61|1#@sSwitch|63|0#", ipad.Take("@sSwitch|63|0#"));
            }
        }

        [Fact]
        public void PassThroughCommandsGoToTheApp()
        {
            using (Device ipad = room.Ipad())
            {
                // String input 0 passes its text straight to the app. This piece ends in the
                // middle of a label, and the next set completes it.
                room.Set("LanveTo s 0 @pSound|Ding.wav#@tLabel|1|x");
                room.Set("LanveTo s 0 yz#");
                // The test expects the two pieces joined as "@tLabel|1|xyz#", after the complete
                // sound command.
                string text = ipad.Take("@tLabel|1|xyz#");
                Assert.StartsWith("@pSound|Ding.wav#", text);
            }
        }
    }
}
