// Starts the game in scene Menu and runs the commands read from standard input, one a line, until
// it ends. An error in a command is printed, and the game goes on.
using System;

var runner = new Runner();
for (string line; (line = Console.ReadLine()) != null;)
{
	try
	{
		runner.Command(line);
	}
	catch (Exception e)
	{
		Console.WriteLine("error: " + e.Message);
	}
}
