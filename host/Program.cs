// The start: does the phone's part for the launcher (see README). Its behaviour comes with the device stand-in.
using System;

namespace WinX.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("WinX launcher host");
            return 0;
        }
    }
}
