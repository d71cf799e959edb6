/*
 * Checks Project and Pony with xUnit. Each test writes its files to a folder of its own, which the
 * constructor creates and Dispose deletes along with its contents. The tests cover word counts,
 * the project record's round trip, elapsed days and the pony profile.
 */
using System;
using System.IO;
using System.IO.Compression;
using Xunit;

//One test for each job, each in a fresh temporary folder
public class Tests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own random folder and no
    /// files are shared.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public Tests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Overwrites any earlier file with the same name and returns the full path.
    /// </summary>
    private string write(string name, string text)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, text);
        return path;
    }

    //Job 1
    [Fact]
    public void countsTextManuscriptAcrossLineBreaks()
    {
        Project project = new Project(DateTime.Today, 0, "");
        // The newline separates "dark" from "and", so there are seven words and not six.
        project.updateWords(write("draft.txt", "It was a dark\nand stormy night."));
        Assert.Equal(7, project.getWords());
    }

    //Jobs 1 and 2: other extensions keep the count, and a text that can't be read throws
    [Fact]
    public void keepsCountForOtherExtensionAndThrowsForUnreadableText()
    {
        Project project = new Project(DateTime.Today, 0, "");
        project.updateWords(write("draft.txt", "one two three"));
        // The .md file isn't counted, so the count stays at the 3 from draft.txt.
        project.updateWords(write("notes.md", "one two three four five"));
        Assert.Equal(3, project.getWords());
        Assert.Throws<FileNotFoundException>(() => project.updateWords(Path.Combine(dir, "missing.txt")));
    }

    //Job 2
    [Fact]
    public void countsWordManuscript()
    {
        string path = Path.Combine(dir, "draft.docx");
        using (ZipArchive package = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
        using (StreamWriter body = new StreamWriter(package.CreateEntry("word/document.xml").Open()))
        {
            // The two runs join as "It was a dark", and the second run's leading space keeps
            // "dark" apart. With the second paragraph this gives 4 + 3 = 7 words.
            body.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
                + "<w:p><w:r><w:t>It was a</w:t></w:r><w:r><w:t xml:space=\"preserve\"> dark</w:t></w:r></w:p>"
                + "<w:p><w:r><w:t>and stormy night.</w:t></w:r></w:p></w:body></w:document>");
        }
        Project project = new Project(DateTime.Today, 0, path);
        project.updateWords(path);
        Assert.Equal(7, project.getWords());
    }

    //Job 3
    [Fact]
    public void keepsProjectRecord()
    {
        string record = Path.Combine(dir, "project.txt");
        string manuscript = write("draft.txt", "It was a dark and stormy night.");
        Project project = new Project(DateTime.Today, 0, "");
        project.makenew(manuscript, record, "500", "Sparkle");
        project.load(record);
        Assert.Equal(500, project.getWPD());
        Assert.Equal("Sparkle", project.getPony());

        project.updateWords(project.getPath());
        project.setWPD(750);
        project.setFinished();
        project.save(record);

        // A MinValue date and an empty path show that load, not the constructor, supplies the
        // values checked below.
        Project loaded = new Project(DateTime.MinValue, 0, "");
        loaded.load(record);
        Assert.Equal(7, loaded.getWords());
        Assert.Equal(750, loaded.getWPD());
        Assert.Equal("1", loaded.getFinished());
        // The record was made today, so no days have passed.
        Assert.Equal(0, loaded.elapsed(DateTime.Today));
    }

    //Job 4
    [Fact]
    public void countsWholeDaysElapsed()
    {
        Project project = new Project(new DateTime(2026, 3, 1), 0, "");
        // The end is ten days and eighteen hours after the start, and the expected 10 shows that
        // the part day is dropped.
        Assert.Equal(10, project.elapsed(new DateTime(2026, 3, 11, 18, 0, 0)));
    }

    //Job 5
    [Fact]
    public void keepsPonyProfile()
    {
        Pony pony = new Pony("Sparkle", new int[5]);
        pony.makenew("Sparkle", dir, new int[] { 1, 2, 3, 4, 5 });
        pony.load("Sparkle", dir);
        pony.setHunger(2);
        pony.setEatenFromItems(3);
        pony.setEaten(5);
        // The write reaches the save because getInventory returns the array itself. The [6, 7]
        // check below shows that rows and columns aren't swapped.
        pony.getInventory()[7, 6] = 9;
        pony.save("Sparkle", dir);

        Pony loaded = new Pony("", new int[5]);
        loaded.load("Sparkle", dir);
        Assert.Equal("Sparkle", loaded.getName());
        Assert.Equal(3, loaded.getEatenFromItems());
        Assert.Equal(5, loaded.getEaten());
        // 6 is 3 + 5 - 2: eaten from items, plus eaten, minus hunger.
        Assert.Equal(6, loaded.getHunger());
        Assert.Equal(new int[] { 1, 2, 3, 4, 5 }, loaded.getAttributes());
        Assert.Equal(9, loaded.getInventory()[7, 6]);
        Assert.Equal(0, loaded.getInventory()[6, 7]);
    }

    //Job 6
    [Fact]
    public void savesFinishedPonyWithNoHunger()
    {
        Pony pony = new Pony("Sparkle", new int[] { 1, 2, 3, 4, 5 });
        pony.setHunger(4);
        pony.setEaten(2);
        pony.getInventory()[0, 0] = 6;
        // The name with .freepony added is both the file name and the name read back.
        pony.saveAsFinished("Sparkle", dir);

        Pony loaded = new Pony("", new int[5]);
        loaded.load("Sparkle.freepony", dir);
        Assert.Equal("Sparkle.freepony", loaded.getName());
        // 2 is the eaten count alone, so the hunger of 4 no longer counts against it.
        Assert.Equal(2, loaded.getHunger());
        Assert.Equal(6, loaded.getInventory()[0, 0]);
    }

    //Job 7
    [Fact]
    public void hungryPonyIsFedLessThanItsHunger()
    {
        Pony pony = new Pony("Sparkle", new int[5]);
        pony.setHunger(10);
        pony.setEatenFromItems(3);
        pony.setEaten(5);
        // 3 + 5 - 10 gives -2, so a hunger above what was eaten leaves a negative result.
        Assert.Equal(-2, pony.getHunger());
    }
}
