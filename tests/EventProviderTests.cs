/*
 * Exercises the event provider through a stub control: handlers subscribe through control.Events,
 * the stub raises each callback, and SinkCount reports how many sinks remain advised.
 */
using System;
using System.Collections.Generic;
using PSALARMRCVLib.Stubs;
using Xunit;

namespace PSALARMRCVLib.Tests
{
    // Removing the last handler reaches Marshal.ReleaseComObject, which this runtime refuses, so
    // every test keeps at least one handler subscribed.
    public class EventProviderTests
    {
        /// <summary>
        /// xUnit builds a new test-class instance for every test, so each test starts from a fresh
        /// control with no sinks.
        /// </summary>
        private readonly psalarmrcvctrlClass control = new psalarmrcvctrlClass();

        [Fact]
        public void AlarmHandlerGetsTheSevenValuesAndNoError()
        {
            var received = new List<string>();
            control.Events.OnAlarmRcv += (text1, text2, number1, number2, text3, text4, text5) =>
                received.Add(string.Join("|", text1, text2, number1, number2, text3, text4, text5));

            control.RaiseOnAlarmRcv("zone", "door", 12, 3, "lobby", "guard", "open");
            // No error handler is subscribed here, so this raise must not reach the alarm handler
            // and received keeps one entry.
            control.RaiseOnError(5, "line lost");

            // string.Join renders the two numbers as text, so 12 and 3 appear between the strings
            // in argument order.
            Assert.Equal(new[] { "zone|door|12|3|lobby|guard|open" }, received);
        }

        [Fact]
        public void ErrorHandlerGetsCodeAndText()
        {
            var received = new List<string>();
            control.Events.OnError += (errorCode, errorText) => received.Add(errorCode + "|" + errorText);

            control.RaiseOnError(5, "line lost");

            Assert.Equal(new[] { "5|line lost" }, received);
        }

        [Fact]
        public void RemovingAHandlerUnadvisesOnlyItsSink()
        {
            int removed = 0, kept = 0, errors = 0;
            _IpsalarmrcvctrlEvents_OnAlarmRcvEventHandler removedHandler = (a, b, c, d, e, f, g) => removed++;
            _IpsalarmrcvctrlEvents_OnErrorEventHandler errorHandler = (code, text) => errors++;
            control.Events.OnAlarmRcv += removedHandler;
            control.Events.OnAlarmRcv += (a, b, c, d, e, f, g) => kept++;
            control.Events.OnError += errorHandler;

            control.Events.OnAlarmRcv -= removedHandler;
            control.Events.OnError -= errorHandler;
            // A new lambda is not equal to any subscribed delegate, so this removal matches
            // nothing and the kept sink survives.
            control.Events.OnAlarmRcv -= (a, b, c, d, e, f, g) => { };
            control.RaiseOnAlarmRcv("zone", "door", 12, 3, "lobby", "guard", "open");
            control.RaiseOnError(5, "line lost");

            // Three sinks were added (two alarm, one error) and two removed, leaving only the kept
            // alarm handler's sink.
            Assert.Equal(1, control.SinkCount);
            Assert.Equal((0, 1, 0), (removed, kept, errors));
        }

        [Fact]
        public void TheSameHandlerSubscribedTwiceNeedsTwoRemovals()
        {
            int calls = 0;
            _IpsalarmrcvctrlEvents_OnAlarmRcvEventHandler handler = (a, b, c, d, e, f, g) => calls++;
            control.Events.OnAlarmRcv += handler;
            control.Events.OnAlarmRcv += handler;

            // Each subscription owns its own sink, so one removal leaves the second copy, which
            // fires once.
            control.Events.OnAlarmRcv -= handler;
            control.RaiseOnAlarmRcv("zone", "door", 12, 3, "lobby", "guard", "open");

            Assert.Equal(1, calls);
        }

        [Fact]
        public void DisposeUnadvisesEverySinkAndDoesNotThrow()
        {
            int calls = 0;
            control.Events.OnAlarmRcv += (a, b, c, d, e, f, g) => calls++;
            control.Events.OnError += (code, text) => calls++;

            // Record.Exception returns null when the action completes without throwing.
            Assert.Null(Record.Exception(() => ((IDisposable)control.Events).Dispose()));
            control.RaiseOnAlarmRcv("zone", "door", 12, 3, "lobby", "guard", "open");
            control.RaiseOnError(5, "line lost");

            // After Dispose no sink remains, so neither raise reaches either handler.
            Assert.Equal(0, control.SinkCount);
            Assert.Equal(0, calls);
        }
    }
}
