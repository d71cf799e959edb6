/*
 * Tracks a writing project's word count against a daily goal and keeps its state in a six-line
 * text file. `updateWords` recounts words from the file, either through Word automation for
 * doc/docx or by splitting plain text on whitespace. `load`, `save` and `makenew` share one fixed
 * line order: file location, word count, words per day, start date, pony name, finished flag.
 * `makenew` only writes a file and leaves this object's fields unchanged, so `load` must be called
 * to read it in.
 */
using System;
using System.Linq;

public class Project
{
    public int wordcount;
    private int wordsperday;
    private DateTime startday;
    private string ponyname;
    private string fileloc;
    private string finishedyet;

    public Project(DateTime start, int wpd, string where)
    {
        startday = start;
        wordsperday = wpd;
        fileloc = where;
    }

    public void updateWords(object fileName)
    {
		string path = fileName.ToString();
		// The extension is whatever follows the last dot, so a path with no dot yields the whole
		// path. The match below is case-sensitive, and any other extension leaves `wordcount`
		// unchanged.
		string extension = path.Split('.').Last();
		if (extension.Equals("doc") || extension.Equals("docx"))
		{
			Microsoft.Office.Interop.Word._Application oWord = new Microsoft.Office.Interop.Word.Application();
			oWord.Visible = false;
			object oMissing = Type.Missing;
			object readOnly = true;
			// Word opens the file read-only and hidden. Its word statistic becomes the count, and
			// the document is closed without saving.
			Microsoft.Office.Interop.Word._Document oDoc = oWord.Documents.Open(ref fileName, ref oMissing, ref readOnly, ref oMissing, ref oMissing,
			ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
			Microsoft.Office.Interop.Word.WdStatistic stat = Microsoft.Office.Interop.Word.WdStatistic.wdStatisticWords;
			wordcount = oDoc.ComputeStatistics(stat, ref oMissing);
			object doNotSaveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
			oDoc.Close(ref doNotSaveChanges, ref oMissing, ref oMissing);
			object saveChanges = true;
			oWord.Quit(ref saveChanges, ref oMissing, ref oMissing);
		} 
		if (extension.Equals("txt") || extension.Equals("tex"))
		{
			using (var sr = new System.IO.StreamReader(path))
			{
				string fileContents = sr.ReadToEnd();
				// Words are the pieces between any whitespace, so an empty file counts 0.
				string[] words = fileContents.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				wordcount = words.Length;
			}
		}
    }

    public int getWords()
    {
        return wordcount;
    }

    public int getWPD()
    {
        return wordsperday;
    }

    public void setWPD(int wpd)
    {
        wordsperday = wpd;
    }

    /// <summary>
    /// `Days` keeps only whole days. For example, a start at midnight on the 1st and today at noon
    /// on the 3rd give 2. A today before the start gives a negative number.
    /// </summary>
    public int elapsed(DateTime today)
    {
        TimeSpan difference = today.Subtract(startday);
        int days = difference.Days;
        return days;
    }

    public void updatePath(string loc)
    {
        fileloc = loc;
    }

    public string getPath()
    {
        return fileloc;
    }

    public void setPony(string name)
    {
        ponyname = name;
    }

    public string getPony()
    {
        return ponyname;
    }

    public void setFinished()
    {
        // The flag is a string: `makenew` writes "0" and only this method sets "1".
        finishedyet = "1";
    }

    public string getFinished()
    {
        return finishedyet;
    }

    /// <summary>
    /// Reads lines in exactly the order `save` writes them. The date text is parsed with the
    /// current culture, so it must match the culture that wrote it.
    /// </summary>
    public void load(string path)
    {
        var sr = new System.IO.StreamReader(path);
        try
        {
            fileloc = sr.ReadLine();
            wordcount = Convert.ToInt32(sr.ReadLine());
            wordsperday = Convert.ToInt32(sr.ReadLine());
            startday = Convert.ToDateTime(sr.ReadLine());
            ponyname = sr.ReadLine();
            finishedyet = sr.ReadLine();
        }
        finally
        {
            sr.Close();
        }
    }

    /// <summary>
    /// Starts with a zero count, the given goal, today as the start date and the finished flag "0".
    /// </summary>
    public void makenew(string loc, string path, string wordsperday, string newpony)
    {
        // The `wordsperday` parameter is a string that is written as given, and the date is
        // written in the current culture's format.
        var sw = new System.IO.StreamWriter(path);
        sw.WriteLine(loc);
        sw.WriteLine("0");
        sw.WriteLine(wordsperday);
        sw.WriteLine(DateTime.Today);
        sw.WriteLine(newpony);
        sw.WriteLine("0");
        sw.Close();
    }

    /// <summary>
    /// Overwrites the file at `path`.
    /// </summary>
    public void save(string path)
    {
        var sw = new System.IO.StreamWriter(path);
        sw.WriteLine(fileloc);
        sw.WriteLine(Convert.ToString(wordcount));
        sw.WriteLine(Convert.ToString(wordsperday));
        sw.WriteLine(Convert.ToString(startday));
        sw.WriteLine(ponyname);
        sw.WriteLine(finishedyet);
        sw.Close();
    }
}
