/*
 * Tests the widget connection of the program started by Room. The connection status is printed as
 * output 0, and widget messages select pages, drive button outputs and answer pings. Feedback and
 * pass-through text set through Room.Set reach the widget in the order they were set.
 */
using System.Diagnostics;
using Xunit;

namespace LanveTo.Tests
{
    public class WidgetTests
    {
        readonly Room room = new Room();

        /// <summary>
        /// Returns only once the program has printed the connected status, so the connection is
        /// registered before the test goes on.
        /// </summary>
        Device Widget()
        {
            Device widget = new Device(room.WidgetPort);
            room.Printed.Await("TE d 0 = 1");
            return widget;
        }

        [Fact]
        public void ConnectAndDisconnectDriveTheStatusAndNothingIsSentWhileItIsLow()
        {
            // Set before any widget connects; because the first Take must equal @Pong# exactly,
            // nothing from this Set may be delivered later.
            room.Set("TE d 4 1");
            using (Device widget = Widget())
            {
                widget.Send("#Ping!");
                Assert.Equal("@Pong#", widget.Take("@Pong#"));
            }
            room.Printed.Await("TE d 0 = 0");
        }

        [Fact]
        public void WithoutPingsTheServerDropsTheClientAfterTenSecondsAndListensAgain()
        {
            using (Device widget = Widget())
            {
                widget.Send("#Ping!");
                widget.Take("@Pong#");
                // Timed from the last Pong: the server must close within 9.5 to 13 seconds, print
                // status 0 and accept a new widget, for which Reconnect retries.
                Stopwatch clock = Stopwatch.StartNew();
                widget.AwaitClosed(13000);
                Assert.InRange(clock.ElapsedMilliseconds, 9500, 13000);
                room.Printed.Await("TE d 0 = 0");
            }
            using (Room.Reconnect(Widget))
            {
            }
        }

        [Fact]
        public void WidgetSizeSendsThatPageInTheChosenTheme()
        {
            using (Device widget = Widget())
            {
                // The style comes before the size in the same send, and the page that follows uses
                // it; Small and Normal differ in widths and positions.
                widget.Send("#InterfaceStyle|Light!#WidgetSize|Small!");
                string page = widget.Take("@showPage#");
                Assert.StartsWith("@sColorsBrightness|0.7#@tLabel|0|0|0|160|30|Lights|35#@cButton|64|15|28|60|35|Meeting|19|18#", page);
                Assert.Contains("@tLabel|0|160|120|160|30|Volume|35#", page);

                widget.Send("#InterfaceStyle|Dark!#WidgetSize|Normal!");
                page = widget.Take("@showPage#");
                Assert.StartsWith("@sColorsBrightness|0.7#@tLabel|0|0|0|240|30|Lights|3#@cButton|64|35|28|80|35|Meeting|19|18#", page);
                Assert.Contains("@cButton|26|365|71|80|35|ATV|19|18#", page);
            }
        }

        [Fact]
        public void PushAndReleaseDriveTheButtonOutputs()
        {
            using (Device widget = Widget())
            {
                // Pushes print 1 and the release prints 0 for the same output; the prefix filters
                // the printed lines, and the order must hold.
                widget.Send("#tPush|5!#tPush|100!#tRelease|5!");
                Assert.Equal(new[] { "TE d 5 = 1", "TE d 100 = 1", "TE d 5 = 0" }, room.Printed.Await("TE d 5 = 0", "TE d"));
            }
        }

        [Fact]
        public void ButtonFeedbackReachesTheWidget()
        {
            using (Device widget = Widget())
            {
                // Setting outputs 6 and 9 gives feedback ids 7 and 10, and turning 6 off adds a
                // trailing 5; the exact match shows nothing else was sent in between.
                room.Set("TE d 6 1");
                room.Set("TE d 9 1");
                room.Set("TE d 6 0");
                Assert.Equal("@tFeedback|7|1#@tFeedback|10|1#@tFeedback|7|0|5#", widget.Take("@tFeedback|7|0|5#"));
            }
        }

        [Fact]
        public void PassThroughCommandsGoToTheWidget()
        {
            using (Device widget = Widget())
            {
                // A command split over two Sets reaches the widget as one contiguous stream.
                room.Set("TE s 0 @hello#@sec");
                room.Set("TE s 0 ond#");
                Assert.Equal("@hello#@second#", widget.Take("@second#"));
            }
        }
    }
}
