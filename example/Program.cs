// The start: plays the session read from standard input (see session.txt) on the example's scenes.
using System;

public static class Program
{
    public static void Main()
    {
        Session.Run(Console.In, Console.Out);
    }
}
