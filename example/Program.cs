using System;
using PSALARMRCVLib;
using PSALARMRCVLib.Stubs;

// Reads one event a line, "alarm;text1;text2;number1;number2;text3;text4;text5" or
// "error;errorCode;errorText", has the control raise it, and prints what the handlers receive.
var control = new psalarmrcvctrlClass();
_IpsalarmrcvctrlEvents_Event events = control.Events;
events.OnAlarmRcv += (text1, text2, number1, number2, text3, text4, text5) =>
    Console.WriteLine($"OnAlarmRcv: {text1}, {text2}, {number1}, {number2}, {text3}, {text4}, {text5}");
events.OnError += (errorCode, errorText) => Console.WriteLine($"OnError: {errorCode}, {errorText}");

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] values = line.Split(';');
    if (values[0] == "alarm")
    {
        control.RaiseOnAlarmRcv(values[1], values[2], int.Parse(values[3]), int.Parse(values[4]), values[5], values[6], values[7]);
    }
    else if (values[0] == "error")
    {
        control.RaiseOnError(int.Parse(values[1]), values[2]);
    }
}

((IDisposable)events).Dispose();
