// The start: plays the game's scenes from input lines, one status line after each.
using System;
using UnityEngine;

Game game = new Game();
string line;
while (!Application.quitCalled && (line = Console.ReadLine()) != null)
{
    game.Play(line);
    Console.WriteLine(game.Status());
}
