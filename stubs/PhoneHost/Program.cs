// The phone stand-in's start: sets up the platform, starts MeldeNo.App and reads commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace PhoneHost
{
    public static class Program
    {
        public static void Main()
        {
            Platform.Init();
            Platform.Start(new MeldeNo.App());
            Run();
        }

        /// <summary>The read-print loop; stdin is read on a background thread so the main loop keeps running.</summary>
        public static void Run()
        {
            var lines = new BlockingCollection<string>();
            new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
            Console.Write(Screen.Print());
            while (true)
            {
                string line;
                while (!lines.TryTake(out line, 20)) { if (lines.IsCompleted) return; Platform.RunPending(); }
                line = line.Trim();
                if (line == "quit") return;
                if (line.Length == 0) continue;
                Console.WriteLine("> " + line);
                try { Screen.Do(line); }
                catch (ArgumentException e) { Console.WriteLine("? " + e.Message); }
                catch (FormatException e) { Console.WriteLine("? " + e.Message); }
                catch (Exception e) { Console.WriteLine("ERROR " + e); }
                if (!Platform.Settle()) Console.WriteLine("(still busy)");
                Console.Write(Screen.Print());
            }
        }
    }
}
