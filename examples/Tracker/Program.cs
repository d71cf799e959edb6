/*
 * Runs one writing project from the command line: it checks for four arguments, creates the
 * project record and the pony profile in the folder when they are absent, then loads each one. The
 * record is recounted and saved before the totals are printed.
 */
using System;
using System.IO;

//Counts a manuscript's words, keeps its project record and its pony, and prints them
public class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 4)
        {
            Console.WriteLine("Usage: Tracker.exe <manuscript> <folder> <pony name> <words per day>");
            return 1;
        }
        string manuscript = args[0];
        string folder = args[1];
        string ponyname = args[2];

        //Keep the project record, counting the manuscript anew
        Project project = new Project(DateTime.Today, Convert.ToInt32(args[3]), manuscript);
        string record = Path.Combine(folder, "project.txt");
        if (!File.Exists(record))
        {
            project.makenew(manuscript, record, args[3], ponyname);
        }
        project.load(record);
        // Recounts the manuscript named in the loaded record, which need not be args[0].
        project.updateWords(project.getPath());
        project.save(record);

        //Keep the pony's profile
        Pony pony = new Pony(ponyname, new int[5]);
        if (!File.Exists(Path.Combine(folder, ponyname)))
        {
            pony.makenew(ponyname, folder, new int[5]);
        }
        pony.load(ponyname, folder);

        Console.WriteLine("Words: " + project.getWords());
        Console.WriteLine("Goal per day: " + project.getWPD());
        // Load replaces the start date, so days are counted from the date kept in the record.
        Console.WriteLine("Days elapsed: " + project.elapsed(DateTime.Today));
        Console.WriteLine("Pony: " + pony.getName());
        Console.WriteLine("Fed: " + pony.getHunger());
        return 0;
    }
}
