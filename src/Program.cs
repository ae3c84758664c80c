/*
 * Hands each command-line path, in order, to Extractor.Extract and returns 0; with no arguments it
 * prints usage and returns 1.
 */
using System;

namespace MassEffect2Afc2Ogg
{
    class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: MassEffect2Afc2Ogg archive.afc [more.afc ...]");
                return 1;
            }
            foreach (string path in args)
            {
                Extractor.Extract(path);
            }
            return 0;
        }
    }
}
