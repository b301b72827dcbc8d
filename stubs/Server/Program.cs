// Starts the web API stand-in: dotnet run --project stubs/Server -- PORT
using System;
using System.IO;
using System.Threading;
using DallaTix.Server;

var port = args.Length > 0 ? int.Parse(args[0]) : 8080;
var server = new ApiServer(port, Path.Combine(AppContext.BaseDirectory, "data"));
server.Start();
Console.WriteLine($"API stand-in on http://127.0.0.1:{port}{ApiServer.ApiPath}");
Thread.Sleep(Timeout.Infinite);
