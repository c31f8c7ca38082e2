// Starts the game on the main menu and plays the commands typed on standard input.
new Game(System.Console.Out).Run(System.Console.In);
