/*
 * Starts the card scene and reads one command a line from standard input, each standing for a
 * click, printing the screen after each.
 */
using System;

class Program
{
    static void Main()
    {
        var scene = new Scene();
        Console.WriteLine(scene.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine();
            Console.WriteLine("> " + line);
            Console.WriteLine(scene.Run(line) ? scene.Screen() : Scene.Commands);
        }
    }
}
