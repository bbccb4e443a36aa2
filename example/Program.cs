// Starts the game: builds the scene, then clicks each button named on the command line and prints the screen.
using System;

var scene = new GameScene();
Console.Write(scene.Screen());
foreach (var name in args)
{
    Console.WriteLine("> " + name);
    // A hidden or unknown name is reported, and the run goes on.
    if (!scene.Click(name))
    {
        Console.WriteLine(name + " is not on screen");
    }
    Console.Write(scene.Screen());
}
