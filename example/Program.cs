// Starts the game: loads the saved values from the file named first, opens the mode selection
// screen (scene 2) and runs the commands typed on standard input, one a line.
if(args.Length > 0)
{
	Engine.LoadPrefs(args[0]);
}
Engine.LoadLevel(2);
string line;
while((line = System.Console.ReadLine()) != null)
{
	System.Console.Write(Engine.Run(line));
}
