/*
 * String tables: creating entries, cloning and clearing, saving in each format and loading back,
 * and the errors saving and loading report.
 */
using System.IO;
using System.Xml;
using EvriNor.Strings;
using Xunit;

namespace EvriNor.Tests
{
    public class StringTableTests
    {
        static StringTableFile BuildTable()
        {
            // The ampersand in the name and the angle brackets in the reply must pass through XML
            // writing intact, which the load and spreadsheet tests check.
            StringTableFile table = new StringTableFile("Gate & Guard");
            table.Entries.Add(table.CreateEntry("Halt!"));
            // CreateEntry takes the next ID from the counter, 1 for Halt! and 2 for this reply,
            // but does not add the entry; the caller does.
            StringTableFile.Entry reply = table.CreateEntry();
            reply.DefaultText = "Pass, <friend>.";
            reply.FemaleText = "Pass, friend.";
            // The tag is written by the spreadsheet export but comes back empty from the table
            // format.
            reply.Tag = "GUARD_PASS";
            table.Entries.Add(reply);
            return table;
        }

        [Fact]
        public void EntriesTakeIdsFromTheCounter()
        {
            StringTableFile table = BuildTable();
            // An entry created and thrown away still uses up ID 3, so the counter moves to 4 while
            // the count stays 2.
            table.CreateEntry();

            Assert.Equal(new[] { "1 - Halt!", "2 - Pass, <friend>." }, table.Entries.ConvertAll(s => s.ToString()));
            Assert.Equal(4, table.NextEntryID);
            Assert.Equal(2, table.EntryCount);
        }

        [Fact]
        public void CloneIsIndependentAndClearKeepsTheCounter()
        {
            StringTableFile source = BuildTable();
            StringTableFile copy = source.Clone() as StringTableFile;

            copy.Entries[0].DefaultText = "Stop!";
            // Clear empties the entries and the name but keeps the counter, so the next entry
            // after IDs 1 and 2 gets 3.
            copy.Clear();

            Assert.Equal("Halt!", source.Entries[0].DefaultText);
            Assert.Equal("Gate & Guard", source.Name);
            Assert.Equal(2, source.EntryCount);
            Assert.Equal(0, copy.EntryCount);
            Assert.Equal("", copy.Name);
            Assert.Equal(3, copy.CreateEntry().ID);
        }

        [Fact]
        public void TableSavesAndLoadsBack()
        {
            using (TempFile file = new TempFile())
            {
                Assert.True(StringTableFile.Save(BuildTable(), file.Path, StringTableFile.ExportType.StringTable));
                StringTableFile loaded = StringTableFile.Load(file.Path);

                Assert.Equal("Gate & Guard", loaded.Name);
                // The counter round-trips as 3, one past the two saved IDs.
                Assert.Equal(3, loaded.NextEntryID);
                Assert.Equal(2, loaded.EntryCount);
                Assert.Equal("Pass, <friend>.", loaded.Entries[1].DefaultText);
                Assert.Equal("Pass, friend.", loaded.Entries[1].FemaleText);
                Assert.Equal("", loaded.Entries[1].Tag);
            }
        }

        [Fact]
        public void SpreadsheetExportWritesARowPerEntryAndIsNoTable()
        {
            using (TempFile file = new TempFile())
            {
                Assert.True(StringTableFile.Save(BuildTable(), file.Path, StringTableFile.ExportType.Crytek));

                XmlDocument sheet = new XmlDocument();
                sheet.Load(file.Path);
                XmlNamespaceManager ns = new XmlNamespaceManager(sheet.NameTable);
                ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
                XmlNodeList rows = sheet.SelectNodes("//ss:Table/ss:Row", ns);
                // Two entries give six rows: the table name is in the fourth, and the sixth holds
                // the reply's tag and text, joined by InnerText.
                Assert.Equal(6, rows.Count);
                Assert.Equal("Gate & Guard", rows[3].InnerText);
                Assert.Equal("GUARD_PASSPass, <friend>.", rows[5].InnerText);
                // The sheet's Title is taken from the file name, not from the table name.
                Assert.Equal(Path.GetFileNameWithoutExtension(file.Path), sheet.GetElementsByTagName("Title")[0].InnerText);

                // Loading a spreadsheet export does not throw; it yields a table named Invalid.
                Assert.Equal("Invalid", StringTableFile.Load(file.Path).Name);

                // With 62 entries, the declared ExpandedRowCount must still equal the number of
                // rows actually written.
                StringTableFile longTable = BuildTable();
                for (int i = 0; i < 60; i++)
                    longTable.Entries.Add(longTable.CreateEntry("Line " + i));
                Assert.True(StringTableFile.Save(longTable, file.Path, StringTableFile.ExportType.Crytek));
                sheet.Load(file.Path);
                XmlElement table = (XmlElement)sheet.SelectSingleNode("//ss:Table", ns);
                Assert.Equal(table.SelectNodes("ss:Row", ns).Count.ToString(), table.GetAttribute("ExpandedRowCount", ns.LookupNamespace("ss")));
            }
        }

        [Fact]
        public void SavingToABadPathSetsLastError()
        {
            string badPath = Path.Combine(Path.GetTempPath(), "no-such-folder-here", "table.xml");
            foreach (StringTableFile.ExportType exportType in new[] { StringTableFile.ExportType.Xml, StringTableFile.ExportType.Crytek })
            {
                // LastError is cleared first so the prefix check reads the error from this save
                // only.
                StringTableFile.ClearLastError();
                Assert.False(StringTableFile.Save(BuildTable(), badPath, exportType));
                // The message is Error:, the path and a space, then further text not checked here.
                Assert.StartsWith("Error: " + badPath + " ", StringTableFile.LastError);
            }
            // Load reports a bad path by throwing, whereas Save returns false and sets LastError.
            Assert.Throws<DirectoryNotFoundException>(() => StringTableFile.Load(badPath));
        }
    }
}
