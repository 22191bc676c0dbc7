// The start: dotnet run --project example -- IP PORT [seconds, 2 by default] [battery level, 0 to 1]
// Builds the scene, connects it to the telemetry server at IP:PORT, runs the player loop for the
// given time, and prints the screen.
using System;
using System.Globalization;
using UnityEngine;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- IP PORT [seconds] [battery level, 0 to 1]");
    return 1;
}
var scene = Scene.Build();
if (args.Length > 3) SystemInfo.SetBattery(float.Parse(args[3], CultureInfo.InvariantCulture), BatteryStatus.Discharging);
scene.Connect(args[0], args[1]);
Engine.Run(args.Length > 2 ? double.Parse(args[2], CultureInfo.InvariantCulture) : 2);
scene.Print(Console.Out);
return 0;
