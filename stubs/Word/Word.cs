//A stand-in for Microsoft Word, written for this project: it holds only the members that Project.cs calls, and it reads a document's words from its Office Open XML package. Word itself is not rebuilt.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    //The statistics a document can compute
    public enum WdStatistic
    {
        wdStatisticWords
    }

    //What to do with changes when a document closes
    public enum WdSaveOptions
    {
        wdDoNotSaveChanges
    }

    //The word processor itself
    public interface _Application
    {
        bool Visible { get; set; }

        Documents Documents { get; }

        void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument);
    }

    //The word processor, made with new as the interop's callers do
    public class Application : _Application
    {
        public bool Visible { get; set; }

        public Documents Documents { get; } = new Documents();

        //Nothing is held open, so there is nothing to release
        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
        }
    }

    //The documents the word processor opens
    public class Documents
    {
        //Open the document at fileName; the other arguments change nothing here
        public _Document Open(ref object fileName, ref object option1, ref object option2, ref object option3, ref object option4,
            ref object option5, ref object option6, ref object option7, ref object option8, ref object option9, ref object option10,
            ref object option11, ref object option12, ref object option13, ref object option14, ref object option15)
        {
            return new Document(fileName.ToString());
        }
    }

    //An open document
    public interface _Document
    {
        int ComputeStatistics(WdStatistic statistic, ref object includeFootnotesAndEndnotes);

        void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument);
    }

    //A document read from its package, whatever the file's extension
    public class Document : _Document
    {
        private static readonly XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        //The text of each paragraph, its runs joined
        private string[] paragraphs;

        public Document(string path)
        {
            using (ZipArchive package = new ZipArchive(File.OpenRead(path)))
            {
                ZipArchiveEntry body = package.GetEntry("word/document.xml");
                if (body == null)
                {
                    throw new InvalidDataException(path + " holds no word/document.xml");
                }
                using (Stream stream = body.Open())
                {
                    //A paragraph inside another (a text box) keeps its own text
                    paragraphs = XDocument.Load(stream).Descendants(w + "p")
                        .Select(p => string.Concat(p.Descendants(w + "t").Where(t => t.Ancestors(w + "p").First() == p).Select(t => t.Value)))
                        .ToArray();
                }
            }
        }

        //Words are the pieces between whitespace, and each paragraph ends a word
        public int ComputeStatistics(WdStatistic statistic, ref object includeFootnotesAndEndnotes)
        {
            return paragraphs.Sum(p => p.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        //The package was read whole when it opened, so there is nothing to release
        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
        }
    }
}
