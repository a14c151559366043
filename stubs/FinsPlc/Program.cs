// Stand-in for the Omron PLC (a device): starts FinsPlcServer on the address and port given as
// arguments, 127.0.0.1 9600 by default, and serves until the process is ended.
using System;
using System.Threading;
using FinsPlc;

string ip = args.Length > 0 ? args[0] : "127.0.0.1";
int port = args.Length > 1 ? int.Parse(args[1]) : 9600;
using FinsPlcServer server = new FinsPlcServer(ip, port);
Console.WriteLine($"FINS/TCP PLC stand-in listening on {ip}:{server.Port}");
Thread.Sleep(Timeout.Infinite);
