using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace AnnoyingSoftware
{
    class Program
    {
        static void Main(string[] args)
        {
            int unlocker = 0;
            int XOffset = 0;
            int YOffset = 0;

            Random rand = new Random();

            Console.WriteLine("Made by: Jdoe");
            Console.WriteLine("Version 1.1");
            Console.WriteLine("Type HELP for a list of commands");
            Console.WriteLine();

            // unlocker is never changed, so the program leaves only through Environment.Exit.
            while (unlocker == 0)
            {
                // Upper-casing makes commands case-insensitive.
                string input = Console.ReadLine().ToUpper();

                Console.Clear();
                if (input == "HELP")
                {
                    Console.WriteLine("List of commands:");
                    Console.WriteLine();

                    Console.WriteLine("Type Start to start");
                    Console.WriteLine("Type Exit to close");

                    Console.ReadKey();
                    Console.Clear();

                    Console.WriteLine("Made by: Jdoe");
                    Console.WriteLine("Version 1.1");
                    Console.WriteLine("Type HELP for a list of commands");
                    Console.WriteLine();
                }

                if (input == "START")
                {
                    // Text that is not a whole number asks again; the end of input still counts as 0.
                    int userTime;
                    do
                    {
                        Console.WriteLine("Type the amount of time you want to run the program for in seconds: ");
                    }
                    while (!int.TryParse(Console.ReadLine() ?? "0", out userTime));
                    // The timer starts before the pause below, so that pause counts toward the
                    // requested time.
                    Task.Run(() => CloseAppTimer(userTime));
                    Console.Clear();

                    Console.WriteLine("Initializing");
                    System.Threading.Thread.Sleep(500);
                    Console.Clear();

                    Console.WriteLine("Running");
                    // input never changes inside this loop, so it only ends when the timer task
                    // calls Environment.Exit.
                    while (input == "START")
                    {
                        // Values 51 to 99 pass, so the pointer moves on about half the 50 ms
                        // ticks.
                        if (rand.Next(100) > 50)
                        {
                            // Each offset is in -10..9 pixels, so the drift leans slightly up and
                            // left.
                            XOffset = rand.Next(20) - 10;
                            YOffset = rand.Next(20) - 10;
                            System.Windows.Forms.Cursor.Position = new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X + XOffset, System.Windows.Forms.Cursor.Position.Y + YOffset);
                        }
                        System.Threading.Thread.Sleep(50);
                    }
                }

                if (input == "EXIT")
                {
                    Console.WriteLine("Stopping");
                    System.Threading.Thread.Sleep(500);
                    Console.Clear();

                    Console.WriteLine("Stopping...");
                    System.Threading.Thread.Sleep(500);
                    Console.Clear();

                    Console.WriteLine("Have a nice day!");
                    System.Threading.Thread.Sleep(700);
                    Environment.Exit(0);
                }

            }
            Console.ReadKey();
        }
        private static void CloseAppTimer(int seconds)
        {
            // The "Initializing" pause runs inside this sleep, so the whole requested time is
            // slept here. Math.Max keeps zero or negative input from giving a negative delay.
            System.Threading.Thread.Sleep(Math.Max(0, seconds * 1000));
            Environment.Exit(0);
        }
    }
}
