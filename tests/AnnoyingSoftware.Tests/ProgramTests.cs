using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace AnnoyingSoftware.Tests
{
    // Runs the built AnnoyingSoftware.exe under mono, as a user at a terminal would.
    public class ProgramTests
    {
        private const string Banner = "Made by: Jdoe\nVersion 1.1\nType HELP for a list of commands\n\n";

        private static Process Start(string input)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(AppContext.BaseDirectory, "AnnoyingSoftware.exe"));
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            Process process = Process.Start(info);
            // All input is written up front and stdin stays open, so the program reads each line
            // only when it asks for one.
            process.StandardInput.Write(input);
            process.StandardInput.Flush();
            return process;
        }

        private static string Finish(Process process)
        {
            // Kill before asserting, so a hung run is not left behind when the assertion throws.
            bool exited = process.WaitForExit(20000);
            if (!exited)
            {
                process.Kill();
            }
            Assert.True(exited);
            Assert.Equal(0, process.ExitCode);
            return process.StandardOutput.ReadToEnd();
        }

        private static void ReadUntil(Process process, string start)
        {
            // If the output ends with no matching line, ReadLine returns null and this throws.
            while (!process.StandardOutput.ReadLine().StartsWith(start))
            {
            }
        }

        [Fact]
        public void HelpListsTheCommandsAndShowsTheBannerAfterAKey()
        {
            string output = Finish(Start("help\nx\nexit\n"));
            Assert.StartsWith(Banner + "List of commands:\n\nType Start to start\nType Exit to close\n" + Banner + "Stopping", output);
        }

        [Fact]
        public void UnknownCommandDoesNothingAndExitSaysGoodbye()
        {
            Assert.Equal(Banner + "Stopping\nStopping...\nHave a nice day!\n", Finish(Start("foo\nexit\n")));
        }

        [Fact]
        public void StartMovesThePointerAndClosesWhenTheTimeIsUp()
        {
            Process process = Start("START\n");
            ReadUntil(process, "Type the amount of time");
            process.StandardInput.WriteLine("3");
            process.StandardInput.Flush();
            // Timing starts once the seconds are sent, so the elapsed time covers only the run.
            Stopwatch clock = Stopwatch.StartNew();
            Assert.Equal("Initializing", process.StandardOutput.ReadLine());
            Assert.Equal("Running", process.StandardOutput.ReadLine());
            HashSet<string> places = new HashSet<string>();
            while (!process.HasExited)
            {
                Process xdotool = Process.Start(new ProcessStartInfo("xdotool", "getmouselocation") { RedirectStandardOutput = true });
                places.Add(xdotool.StandardOutput.ReadToEnd());
                System.Threading.Thread.Sleep(100);
            }
            // More than one distinct xdotool location shows the pointer moved.
            Assert.True(places.Count > 1);
            Finish(process);
            // At least the 3 seconds asked for, with slack for startup and exit.
            Assert.InRange(clock.Elapsed.TotalSeconds, 3, 15);
        }

        [Fact]
        public void StartAsksAgainWhenTheTimeIsNotAWholeNumberAndClosesAtOnceOnNegativeSeconds()
        {
            string prompt = "Type the amount of time you want to run the program for in seconds: \n";
            // "ten" and the empty line each bring the prompt back; -5 is taken and ends the run.
            Assert.StartsWith(Banner + prompt + prompt + prompt, Finish(Start("start\nten\n\n-5\n")));
        }
    }
}
