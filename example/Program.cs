// The start: sets the app's data folder and API level, starts the device with the app, launches
// its launcher activity and hands over to the device's command loop.
using System;
using System.Reflection;
using Android;

string data = "device-data";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--data") data = args[i + 1];
    else if (args[i] == "--api") Android.OS.Build.VERSION.SdkInt = (Android.OS.BuildVersionCodes)int.Parse(args[i + 1]);
    else { Console.Error.WriteLine("usage: example [--data DIR] [--api N]"); return 2; }
}
Device.SetDataFolder(data);
Device.Start(Assembly.Load("CalraNia"));
Device.Launch();
Device.Run(Console.In, Console.Out);
return 0;
