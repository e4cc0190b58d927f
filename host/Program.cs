// The start: dotnet run --project host -- [--seed N] [--data DIR] [--no-ads] [SCRIPT]; builds the scene, then reads commands from SCRIPT or standard input.
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        int seed = Environment.TickCount;
        string data = "save";
        string script = null;
        bool noAds = false;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--seed":
                    seed = int.Parse(args[++i]);
                    break;
                case "--data":
                    data = args[++i];
                    break;
                case "--no-ads":
                    noAds = true;
                    break;
                default:
                    script = args[i];
                    break;
            }
        }
        Scene.Load(Path.GetFullPath(data), seed, noAds);
        TextReader input = script == null ? Console.In : new StreamReader(script);
        string line;
        while ((line = input.ReadLine()) != null && Commands.Run(line, Console.Out))
        {
        }
        return 0;
    }
}
