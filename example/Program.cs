// The host's part: builds the named scene ("intro" when none is named), then runs frames on the
// commands read from standard input, one a line, until the input ends or the scene quits.
using System;

var host = new Host();
host.Load(args.Length > 0 ? args[0] : "intro");
string line;
while (!host.quit && (line = Console.ReadLine()) != null)
    host.Exec(line);
