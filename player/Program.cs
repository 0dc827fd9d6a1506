// Starts the game: prints the screen after one second, then takes one typed line at a time until
// the input ends or the game quits.
using System;
using UnityEngine;

var game = new Game();
game.Play(1);
Console.Write(game.Display());
string line;
while ((line = Console.ReadLine()) != null)
{
    game.Enter(line);
    if (Host.quit) break;
    Console.Write(game.Display());
}
if (Host.quit) Console.WriteLine("The game quit.");
