/*
 * Tests the watch connection of the program started by Room. The watch sends framed messages such
 * as #tTap|1! and receives pages of @-commands ending in @showPage#. Each test checks the pages
 * taken from the watch and the lines the program prints, using Log prefixes to pick out the
 * history of one output.
 */
using System.Diagnostics;
using Xunit;

namespace LanveTo.Tests
{
    public class WatchTests
    {
        /// <summary>
        /// The page sent on connect and again after Back; Watch compares it whole, so nothing may
        /// come before it.
        /// </summary>
        const string Menu = "@sColorsBrightness|0.7#@initPage#@addSeparator|0|0|4#@addMenuItem|1|Projection|3|0|19|37#@addMenuItem|2|Mics|3|0|19|37#"
            + "@addMenuItem|3|Lights|3|0|19|37#@addMenuItem|4|More|3|0|19|37#@showPage#";

        readonly Room room = new Room();

        Device Watch()
        {
            Device watch = new Device(room.WatchPort);
            Assert.Equal(Menu, watch.Take("@showPage#"));
            return watch;
        }

        [Fact]
        public void ConnectRaisesTheStatusAndSendsTheMenu()
        {
            using (Watch())
                room.Printed.Await("Watch d 0 = 1");
        }

        [Fact]
        public void TapsPulseTheirButtonAndOpenThePages()
        {
            using (Device watch = Watch())
            {
                // Started before the tap, so the range covers the whole pulse: output 1 must print
                // 1 and then 0, with 900 to 3000 ms passing before the 0 is seen.
                Stopwatch clock = Stopwatch.StartNew();
                watch.Send("#tTap|1!");
                Assert.Equal("@initPage#@addMenuItem|5|<Back|3|0|23|30#@addLabel|0|Projection|3|2#@addSeparator|0|19#"
                    + "@addDualButton|21|Off|19|18|22|On|19|18#@addDualButton|23|Hdmi|19|18|24|Blu-ray|19|18#"
                    + "@addDualButton|25|Media player|19|18|26|Apple tv|19|18#@addSlider|4|20|0|19#@addLabel|0|Volume|3|0#@showPage#", watch.Take("@showPage#"));
                Assert.Equal(new[] { "Watch d 1 = 1", "Watch d 1 = 0" }, room.Printed.Await("Watch d 1 = 0", "Watch d 1 "));
                Assert.InRange(clock.ElapsedMilliseconds, 900, 3000);

                watch.Send("#tTap|4!");
                Assert.Equal("@initPage#@addMenuItem|5|<Back|3|0|23|30#@addLabel|0|More|3|2#@addSeparator|0|19#@addButton|90|Down|19|18#@addButton|92|Up|19|18#@showPage#",
                    watch.Take("@showPage#"));
                // Item 5 is the Back entry on each subpage; it brings back the main menu and
                // prints its own output.
                watch.Send("#tTap|5!");
                Assert.Equal(Menu, watch.Take("@showPage#"));
                room.Printed.Await("Watch d 5 = 1");
            }
        }

        [Fact]
        public void ZoneSwitchesPulseOnOrOffAndShowOnTheLightsPage()
        {
            using (Device watch = Watch())
            {
                // Three switch events go in one send. The prefix keeps only these outputs, which
                // must appear in the order 64, 68, 66, one per switch, including the switch turned
                // off.
                watch.Send("#switchEvent|61|1!#switchEvent|62|0!#switchEvent|63|1!");
                Assert.Equal(new[] { "Watch d 64 = 1", "Watch d 68 = 1", "Watch d 66 = 1" }, room.Printed.Await("Watch d 66 = 1", "Watch d 6"));
                watch.Send("#tTap|3!");
                // The lights page then shows each zone's last state: 1, 0, 1.
                Assert.Contains("@addSwitch|61|Zone 1|1|18#@addSwitch|62|Zone 2|0|18#@addSwitch|63|Zone 3|1|18#", watch.Take("@showPage#"));
            }
        }

        [Fact]
        public void VolumeSliderSetsTheMainLevelThatTheProjectionPageShows()
        {
            using (Device watch = Watch())
            {
                // The slider level is printed and then shown on the projection page's slider,
                // where the first visit showed 0.
                watch.Send("#sLevel|4|33!#tTap|1!");
                room.Printed.Await("Watch a 3 = 33");
                Assert.Contains("@addSlider|4|20|33|19#", watch.Take("@showPage#"));
            }
        }

        [Fact]
        public void KeepAliveFeedbackAndPassThroughWorkAsForTheWidget()
        {
            using (Device watch = Watch())
            {
                // Raising and dropping output 2 yields two feedback messages for id 3, and the
                // pass-through text follows; all of it must arrive before @Pong#, in this order.
                room.Set("Watch d 2 1");
                room.Set("Watch d 2 0");
                room.Set("Watch s 0 @hello#");
                watch.Send("#Ping!");
                Assert.Equal("@tFeedback|3|1#@tFeedback|3|0|5#@hello#@Pong#", watch.Take("@Pong#"));
                // After the last ping nothing keeps the connection alive, so the server closes it
                // within the range and prints the status as 0; a new watch is then accepted, which
                // Reconnect retries for.
                Stopwatch clock = Stopwatch.StartNew();
                watch.AwaitClosed(13000);
                Assert.InRange(clock.ElapsedMilliseconds, 9500, 13000);
                room.Printed.Await("Watch d 0 = 0");
            }
            using (Room.Reconnect(Watch))
            {
            }
        }
    }
}
