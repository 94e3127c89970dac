using System;
using ChuckListForWave;

// Tags the WAV file named on the command line: TagWave.exe file.wav "Title" "Album" "Author"
static class Program
{
    static void Main(string[] args)
    {
        WaveTagEditor.Default.UpdateWaveFileWithInfo(args[0], new WaveTagInfo
        {
            Title = args.Length > 1 ? args[1] : "Lesson",
            Album = args.Length > 2 ? args[2] : "Class",
            Author = args.Length > 3 ? args[3] : "Teacher"
        });
        Console.WriteLine("Tagged " + args[0]);
    }
}
