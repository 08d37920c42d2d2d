// Stand-in of the app's cloud services: starts them on the URL given (first argument or --urls).
using System;
using Microsoft.Extensions.Hosting;

int i = Array.IndexOf(args, "--urls");
string url = i >= 0 && i + 1 < args.Length ? args[i + 1] : args.Length > 0 && !args[0].StartsWith("--") ? args[0] : "http://127.0.0.1:5080";
var app = Server.App.Start(url);
Console.WriteLine("Server listening on " + string.Join(", ", app.Urls));
app.WaitForShutdown();
