using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// The engine, the save and the console are one for the whole program, as on a phone.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the player on typed commands, as a person would.
static class Play
{
    // Starts the player on a save of PlayerPrefs lines (null: the save that the last run left) and
    // returns the lines that it printed at the start, then after each command that it read.
    public static string[][] Run(string save, params string[] commands)
    {
        if (save != null)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, save);
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
        }
        StringWriter output = new StringWriter();
        Commands input = new Commands(commands, output);
        TextWriter console = Console.Out;
        Console.SetOut(output);
        Console.SetIn(input);
        try
        {
            Player.Main();
        }
        finally
        {
            Console.SetOut(console);
        }
        input.EndScreen();
        return input.screens.ToArray();
    }

    class Commands : TextReader
    {
        Queue<string> lines;
        StringWriter output;
        int start;
        public List<string[]> screens = new List<string[]>();

        public Commands(string[] lines, StringWriter output)
        {
            this.lines = new Queue<string>(lines);
            this.output = output;
        }

        public override string ReadLine()
        {
            EndScreen();
            return lines.Count > 0 ? lines.Dequeue() : null;
        }

        public void EndScreen()
        {
            string all = output.ToString();
            screens.Add(all.Substring(start).Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
            start = all.Length;
        }
    }
}
