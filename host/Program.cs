using System;

// The start: builds scene 1, then takes typed commands, one a line, until quit, EOF or Application.Quit.
public static class Program
{
    public static void Main()
    {
        GameHost.Start();
        string line;
        while (!GameHost.Ended && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            GameHost.Command(line);
        }
    }
}
