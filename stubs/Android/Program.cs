// The device's start, compiled into the app, as Android starts an app itself: a Phone on this
// thread, its screen on standard output and its commands from standard input, one a line.
using System;

namespace Android.App
{
    static class Program
    {
        static void Main()
        {
            var phone = new Phone();
            Console.Write(phone.Start(typeof(Program).Assembly));
            string command;
            while (!phone.HasQuit)
            {
                Console.Write("> ");
                if ((command = Console.ReadLine()) == null)
                    break;
                Console.Write(phone.Run(command));
            }
        }
    }
}
