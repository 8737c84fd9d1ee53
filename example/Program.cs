// Starts the game at Scene Main and plays the commands read from standard input.
using System;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        new Host(Console.Out, Environment.TickCount).RunAll(Console.In);
    }
}
