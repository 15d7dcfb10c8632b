/*
 * Holds a localization string table (a name, an ID counter and a list of text entries) and moves
 * it between memory and disk. Load and the XML branch of Save both run XmlSerializer over the
 * whole object, so the public read/write properties of the table and its entries define the file
 * layout. The other Save branch builds an XML spreadsheet for translators. It writes a fixed
 * header, one row per entry and a fixed footer, in that order, into one stream. Both save paths
 * report failure by returning false and putting a message in the shared static LastError, which
 * callers read and reset with ClearLastError.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace EvriNor.Strings
{
    /// <summary>
    /// XmlSerializer needs the public parameterless constructor below to rebuild an instance on
    /// Load.
    /// </summary>
    [Serializable]
    public class StringTableFile : ICloneable
    {
        /// <summary>
        /// Static, so it is shared by every table: a failure on any instance overwrites it. It
        /// starts as null and is never cleared by a successful save. A caller that wants to tell a
        /// new message from an old one should call ClearLastError before saving.
        /// </summary>
        public static string LastError { get; private set; }
        public static void ClearLastError()
        {
            LastError = string.Empty;
        }

        public string Name { get; set; }
        /// <summary>
        /// The next ID that CreateEntry hands out. It starts at 1 and is serialized with the table,
        /// so IDs keep counting up across save and load instead of restarting.
        /// </summary>
        public int NextEntryID { get; set; }
        /// <summary>
        /// Derived from Entries rather than stored. The empty setter exists because XmlSerializer
        /// only writes properties with both a public getter and setter. With it, the count appears
        /// in the saved XML. On Load the value read back is discarded, so the count always comes
        /// from the list.
        /// </summary>
        public int EntryCount 
        {
            get
            {
                // A caller can set Entries to null through its public setter; such a table reports
                // zero here.
                if (Entries == null)
                    return 0;

                return Entries.Count;
            }

            set
            {
                // Do nothing.
            }
        }
        /// <summary>
        /// Clone and Clear use this list without a null check, so setting it to null makes them
        /// throw.
        /// </summary>
        public List<Entry> Entries { get; set; }

        /// <summary>
        /// XmlSerializer uses this on Load and then overwrites these defaults with the values in
        /// the file.
        /// </summary>
        public StringTableFile()
        {
            Name = string.Empty;
            NextEntryID = 1;
            Entries = new List<Entry>();
        }
        /// <summary>
        /// Same defaults as the parameterless constructor but with a given name. Load also uses it
        /// to build its "Invalid" placeholder.
        /// </summary>
        public StringTableFile(string name)
        {
            Name = name;
            NextEntryID = 1;
            Entries = new List<Entry>();
        }

        /// <summary>
        /// Returns a copy with its own Entries list, so adding or removing entries in the copy
        /// leaves the original untouched.
        /// </summary>
        public object Clone()
        {
            StringTableFile newStringTableFile = new StringTableFile(Name);
            newStringTableFile.NextEntryID = NextEntryID;

            // Each entry is copied with Entry.Clone, in the same order, so positions and IDs match
            // the original. Editing an entry's text in the copy does not show in the original.
            Entries.ForEach(s => newStringTableFile.Entries.Add(s.Clone() as Entry));

            return newStringTableFile;
        }

        /// <summary>
        /// Empties the name and the list but leaves NextEntryID as it is. New entries after a Clear
        /// still get IDs past the earlier ones: a table whose counter reached 7 hands out 7 next.
        /// </summary>
        public void Clear()
        {
            Name = string.Empty;
            Entries.Clear();
        }

        /// <summary>
        /// Same as the overload below with empty default text.
        /// </summary>
        public Entry CreateEntry()
        {
            return CreateEntry(string.Empty);
        }
        /// <summary>
        /// Takes the current NextEntryID and advances the counter, but does not add the entry to
        /// Entries; the caller must do that. Example: with NextEntryID 3 the entry gets ID 3 and
        /// the counter becomes 4. This happens even if the entry is then thrown away, so that ID is
        /// not handed out again.
        /// </summary>
        public Entry CreateEntry(string defaultText)
        {
            Entry newEntry = new Entry(NextEntryID, defaultText);
            NextEntryID++;
            return newEntry;
        }

        /// <summary>
        /// Reads a whole table back through XmlSerializer. A parse failure returns a new table
        /// named "Invalid" instead of throwing, and does not set LastError. Errors from opening the
        /// file, such as a missing path, are thrown by the StreamReader constructor outside the try
        /// and reach the caller.
        /// </summary>
        public static StringTableFile Load(string filename)
        {
            XmlSerializer x = new XmlSerializer(typeof(StringTableFile));
            using (StreamReader sr = new StreamReader(filename))
            {
                try
                {
                    return x.Deserialize(sr) as StringTableFile;
                }
                catch (Exception)
                {
                    return new StringTableFile("Invalid");
                }
            }
        }

        /// <summary>
        /// StringTable and Xml produce the same XmlSerializer file; the remaining value selects the
        /// spreadsheet export.
        /// </summary>
        public enum ExportType { StringTable, Xml, Crytek };
        /// <summary>
        /// Returns the chosen writer's result: true on success, or false with LastError set. A
        /// value outside the three named ones writes nothing and returns true.
        /// </summary>
        public static bool Save(StringTableFile stringTableFile, string filename, ExportType exportType)
        {
            switch (exportType)
            {
                case ExportType.StringTable:
                case ExportType.Xml:
                    // Both enum values fall through to the same serializer output.
                    return SaveXml(stringTableFile, filename);
                case ExportType.Crytek:
                    return SaveCrytek(stringTableFile, filename);
            }

            return true;
        }

        /// <summary>
        /// One localized string. ID, DefaultText and FemaleText are written to the table XML. Tag
        /// and SourceText carry XmlIgnore, so they exist only in memory. After Load they are empty
        /// strings, because XmlSerializer builds each entry with the parameterless constructor.
        /// </summary>
        [Serializable]
        public class Entry : ICloneable
        {
            public int ID { get; set; }
            public string DefaultText { get; set; }
            public string FemaleText { get; set; }

            // For excel export.
            [XmlIgnore]
            public string Tag { get; set; }
            [XmlIgnore]
            public string SourceText { get; set; }

            /// <summary>
            /// ID starts at -1 and all strings start empty; on Load the file's values replace them.
            /// </summary>
            public Entry()
            {
                ID = -1;
                DefaultText = string.Empty;
                FemaleText = string.Empty;
                Tag = string.Empty;
                SourceText = string.Empty;
            }
            /// <summary>
            /// Tag and SourceText are not assigned here or in the three-argument constructor, so
            /// they stay null.
            /// </summary>
            public Entry(int id, string defaultText)
            {
                ID = id;
                DefaultText = defaultText;
                FemaleText = string.Empty;
            }
            public Entry(int id, string defaultText, string femaleText)
            {
                ID = id;
                DefaultText = defaultText;
                FemaleText = femaleText;
            }

            /// <summary>
            /// Field-by-field copy. With only an int and strings inside, the copy can be edited
            /// without affecting the original.
            /// </summary>
            public object Clone()
            {
                return MemberwiseClone();
            }

            /// <summary>
            /// For ID 12 and DefaultText "Hello" this gives "12 - Hello".
            /// </summary>
            public override string ToString()
            {
                return ID.ToString() + " - " + DefaultText;
            }
        }

        /// <summary>
        /// The header opens Workbook, Worksheet and Table; the strings add rows inside Table; the
        /// footer closes all three. Reordering or skipping a step leaves unbalanced XML. The outer
        /// catch covers failure to create the writer, such as a bad path or a locked file. The
        /// inner one covers failures while writing, which can leave a partial file on disk. Both
        /// set LastError and return false.
        /// </summary>
        static bool SaveCrytek(StringTableFile stringTableFile, string filename)
        {
            try
            {
                using (StreamWriter w = new StreamWriter(filename))
                {
                    try
                    {
                        WriteCrytekHeader(w, filename, stringTableFile.Entries.Count);
                        WriteCrytekStrings(w, stringTableFile);
                        WriteCrytekFooter(w);
                    }
                    catch (Exception ex)
                    {
                        // The message is "Error: ", the file name, a space and the exception
                        // message, e.g. "Error: out.xml " followed by the system's text.
                        LastError = "Error: " + filename + " " + ex.Message;
                        return false;
                    }
                    finally
                    {
                        // The using block disposes the writer again afterwards; a StreamWriter
                        // ignores a second close.
                        w.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = "Error: " + filename + " " + ex.Message;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Writes everything above the data rows as one fixed block: document properties, the cell
        /// styles that later rows refer to by ss:ID, the four column definitions and three header
        /// rows. The variable parts are the title, which is the file name without folder or
        /// extension, e.g. "menu" for a path ending in menu.xml, and the table's row count: the
        /// three header rows, the name row and one row per entry. Entry rows written later use these
        /// style IDs, so removing or renaming a style here breaks those references.
        /// </summary>
        static void WriteCrytekHeader(StreamWriter writer, string filename, int entryCount)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.AppendLine("<?xml version=\"1.0\"?>");
            builder.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
            builder.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"");
            builder.AppendLine(" xmlns:o=\"urn:schemas-microsoft-com:office:office\"");
            builder.AppendLine(" xmlns:x=\"urn:schemas-microsoft-com:office:excel\"");
            builder.AppendLine(" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"");
            builder.AppendLine(" xmlns:html=\"http://www.w3.org/TR/REC-html40\">");
            builder.AppendLine(" <DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\">");
            builder.AppendLine("  <Title>" + System.Security.SecurityElement.Escape(Path.GetFileNameWithoutExtension(filename)) + "</Title>");
            builder.AppendLine("  <Author>Studio Tools Exporter</Author>");
            builder.AppendLine("  <LastAuthor>jdoe</LastAuthor>");
            builder.AppendLine("  <LastPrinted>2003-10-30T09:38:41Z</LastPrinted>");
            builder.AppendLine("  <Created>2002-06-17T19:14:00Z</Created>");
            builder.AppendLine("  <LastSaved>2010-11-11T15:48:00Z</LastSaved>");
            builder.AppendLine("  <Company>Example Games</Company>");
            builder.AppendLine("  <Version>15.00</Version>");
            builder.AppendLine(" </DocumentProperties>");
            builder.AppendLine(" <OfficeDocumentSettings xmlns=\"urn:schemas-microsoft-com:office:office\">");
            builder.AppendLine("  <AllowPNG/>");
            builder.AppendLine(" </OfficeDocumentSettings>");
            builder.AppendLine(" <ExcelWorkbook xmlns=\"urn:schemas-microsoft-com:office:excel\">");
            builder.AppendLine("  <SupBook>");
            builder.AppendLine("   <SheetName>DropDown</SheetName>");
            builder.AppendLine("   <SheetName>Conversations</SheetName>");
            builder.AppendLine("   <Xct>");
            builder.AppendLine("	<Count>2</Count>");
            builder.AppendLine("	<SheetIndex>0</SheetIndex>");
            builder.AppendLine("   </Xct>");
            builder.AppendLine("  </SupBook>");
            builder.AppendLine("  <WindowHeight>9900</WindowHeight>");
            builder.AppendLine("  <WindowWidth>24525</WindowWidth>");
            builder.AppendLine("  <WindowTopX>0</WindowTopX>");
            builder.AppendLine("  <WindowTopY>0</WindowTopY>");
            builder.AppendLine("  <TabRatio>274</TabRatio>");
            builder.AppendLine("  <ProtectStructure>False</ProtectStructure>");
            builder.AppendLine("  <ProtectWindows>False</ProtectWindows>");
            builder.AppendLine(" </ExcelWorkbook>");
            builder.AppendLine(" <Styles>");
            builder.AppendLine("  <Style ss:ID=\"Default\" ss:Name=\"Normal\">");
            builder.AppendLine("   <Alignment ss:Vertical=\"Bottom\"/>");
            builder.AppendLine("   <Borders/>");
            builder.AppendLine("   <Font ss:FontName=\"Arial\" x:Family=\"Swiss\"/>");
            builder.AppendLine("   <Interior/>");
            builder.AppendLine("   <NumberFormat/>");
            builder.AppendLine("   <Protection/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s62\">");
            builder.AppendLine("   <Alignment ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s63\">");
            builder.AppendLine("   <Alignment ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s64\">");
            builder.AppendLine("   <Alignment ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders/>");
            builder.AppendLine("   <Font ss:FontName=\"Arial\" x:Family=\"Swiss\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s65\">");
            builder.AppendLine("   <Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s67\">");
            builder.AppendLine("   <Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s68\">");
            builder.AppendLine("   <Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("   <Font ss:FontName=\"Courier New\" x:Family=\"Modern\" ss:Color=\"#FFFFFF\" ss:Bold=\"1\"/>");
            builder.AppendLine("   <Interior ss:Color=\"#FFCC00\" ss:Pattern=\"Solid\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s69\">");
            builder.AppendLine("   <Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("   <Font ss:FontName=\"Courier New\" x:Family=\"Modern\" ss:Color=\"#FFFFFF\" ss:Bold=\"1\"/>");
            builder.AppendLine("   <Interior ss:Color=\"#FF0000\" ss:Pattern=\"Solid\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s70\">");
            builder.AppendLine("   <Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("   <Font ss:FontName=\"Courier New\" x:Family=\"Modern\" ss:Color=\"#FFFFFF\" ss:Bold=\"1\"/>");
            builder.AppendLine("   <Interior ss:Color=\"#666699\" ss:Pattern=\"Solid\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s71\">");
            builder.AppendLine("   <Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("   <Font ss:FontName=\"Courier New\" x:Family=\"Modern\" ss:Color=\"#FFFFFF\" ss:Bold=\"1\"/>");
            builder.AppendLine("   <Interior ss:Color=\"#666699\" ss:Pattern=\"Solid\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s72\">");
            builder.AppendLine("   <Alignment ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("   <Interior ss:Color=\"#FFCC00\" ss:Pattern=\"Solid\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s74\">");
            builder.AppendLine("   <Alignment ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("   <Interior/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s75\">");
            builder.AppendLine("   <Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("	<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("   <Font ss:FontName=\"Arial\" x:Family=\"Swiss\"/>");
            builder.AppendLine("   <Interior ss:Color=\"#FFCC00\" ss:Pattern=\"Solid\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s76\">");
            builder.AppendLine("   <Alignment ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders/>");
            builder.AppendLine("   <Interior ss:Color=\"#C5D9F1\" ss:Pattern=\"Solid\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s78\">");
            builder.AppendLine("   <Alignment ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders>");
            builder.AppendLine("	<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            builder.AppendLine("   </Borders>");
            builder.AppendLine("   <Interior ss:Color=\"#C5D9F1\" ss:Pattern=\"Solid\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine("  <Style ss:ID=\"s79\">");
            builder.AppendLine("   <Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Top\" ss:WrapText=\"1\"/>");
            builder.AppendLine("   <Borders/>");
            builder.AppendLine("   <Interior ss:Color=\"#C5D9F1\" ss:Pattern=\"Solid\"/>");
            builder.AppendLine("  </Style>");
            builder.AppendLine(" </Styles>");
            // The Table element opened below is left open for the data rows and closed by the
            // footer.
            builder.AppendLine(" <Worksheet ss:Name=\"Sheet1\">");
            builder.AppendLine("  <Names>");
            builder.AppendLine("   <NamedRange ss:Name=\"Print_Area\" ss:RefersTo=\"=Sheet1!R1C3:R2C4\"/>");
            builder.AppendLine("  </Names>");
            // Every cell defaults to style s62, which aligns text to the top and wraps it.
            builder.AppendLine("  <Table ss:ExpandedColumnCount=\"4\" ss:ExpandedRowCount=\"" + (entryCount + 4) + "\" x:FullColumns=\"1\"");
            builder.AppendLine("   x:FullRows=\"1\" ss:StyleID=\"s62\">");
            // Four columns, left to right: a narrow blank margin, the key, the original text and
            // the translated text. This matches the cell order of each entry row.
            builder.AppendLine("   <Column ss:StyleID=\"s63\" ss:AutoFitWidth=\"0\" ss:Width=\"13.5\"/>");
            builder.AppendLine("   <Column ss:StyleID=\"s64\" ss:AutoFitWidth=\"0\" ss:Width=\"271.5\"/>");
            builder.AppendLine("   <Column ss:StyleID=\"s62\" ss:AutoFitWidth=\"0\" ss:Width=\"343.5\"/>");
            builder.AppendLine("   <Column ss:StyleID=\"s62\" ss:AutoFitWidth=\"0\" ss:Width=\"329.25\"/>");
            // First header row: the column titles KEY, ORIGINAL TEXT and TRANSLATED TEXT over
            // columns two to four.
            builder.AppendLine("   <Row ss:AutoFitHeight=\"0\" ss:Height=\"51\" ss:StyleID=\"s65\">");
            builder.AppendLine("	<Cell ss:StyleID=\"s67\"/>");
            builder.AppendLine("	<Cell ss:StyleID=\"s68\"><Data ss:Type=\"String\">KEY</Data></Cell>");
            builder.AppendLine("	<Cell ss:StyleID=\"s69\"><Data ss:Type=\"String\">ORIGINAL TEXT</Data><NamedCell");
            builder.AppendLine("	  ss:Name=\"Print_Area\"/></Cell>");
            builder.AppendLine("	<Cell ss:StyleID=\"s69\"><Data ss:Type=\"String\">TRANSLATED TEXT</Data><NamedCell");
            builder.AppendLine("	  ss:Name=\"Print_Area\"/></Cell>");
            builder.AppendLine("   </Row>");
            // Second header row: notes saying the third column is for reference only and the
            // fourth is the text shown in-game.
            builder.AppendLine("   <Row ss:AutoFitHeight=\"0\" ss:Height=\"38.25\" ss:StyleID=\"s65\">");
            builder.AppendLine("	<Cell ss:StyleID=\"s67\"/>");
            builder.AppendLine("	<Cell ss:StyleID=\"s70\"/>");
            builder.AppendLine("	<Cell ss:StyleID=\"s71\"><Data ss:Type=\"String\">This column is used for reference to the original text. This text is not displayed in-game.</Data><NamedCell");
            builder.AppendLine("	  ss:Name=\"Print_Area\"/></Cell>");
            builder.AppendLine("	<Cell ss:StyleID=\"s71\"><Data ss:Type=\"String\">This column is used to display the text in-game. This should be translated into the specific language.</Data><NamedCell");
            builder.AppendLine("	  ss:Name=\"Print_Area\"/></Cell>");
            builder.AppendLine("   </Row>");
            // Third header row: an empty separator before the data.
            builder.AppendLine("   <Row ss:AutoFitHeight=\"0\" ss:Height=\"14.25\" ss:StyleID=\"s72\">");
            builder.AppendLine("	<Cell ss:StyleID=\"s74\"/>");
            builder.AppendLine("	<Cell ss:StyleID=\"s75\"/>");
            builder.AppendLine("   </Row>");

            writer.WriteLine(builder.ToString());
        }
        /// <summary>
        /// Closes the Table opened by the header, adds worksheet options for page setup, printing
        /// and panes, then closes Worksheet and Workbook. It must be written last and only once.
        /// </summary>
        static void WriteCrytekFooter(StreamWriter writer)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // Ends the table of rows; nothing written after this point becomes a data row.
            builder.AppendLine("  </Table>");
            builder.AppendLine("  <WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\">");
            builder.AppendLine("   <PageSetup>");
            builder.AppendLine("	<Layout x:Orientation=\"Landscape\"/>");
            builder.AppendLine("	<Header x:Margin=\"0.51181102362204722\"");
            builder.AppendLine("	 x:Data=\"&amp;LTime restriction sample script\"/>");
            builder.AppendLine("	<Footer x:Margin=\"0.51181102362204722\" x:Data=\"Page &amp;P\"/>");
            builder.AppendLine("	<PageMargins x:Bottom=\"0.98425196850393704\" x:Left=\"0\" x:Right=\"0\"");
            builder.AppendLine("	 x:Top=\"0.98425196850393704\"/>");
            builder.AppendLine("   </PageSetup>");
            builder.AppendLine("   <Print>");
            builder.AppendLine("	<ValidPrinterInfo/>");
            builder.AppendLine("	<PaperSizeIndex>9</PaperSizeIndex>");
            builder.AppendLine("	<Scale>70</Scale>");
            builder.AppendLine("	<HorizontalResolution>600</HorizontalResolution>");
            builder.AppendLine("	<VerticalResolution>600</VerticalResolution>");
            builder.AppendLine("   </Print>");
            builder.AppendLine("   <Selected/>");
            builder.AppendLine("   <Panes>");
            builder.AppendLine("	<Pane>");
            builder.AppendLine("	 <Number>3</Number>");
            builder.AppendLine("	 <ActiveRow>14</ActiveRow>");
            builder.AppendLine("	 <ActiveCol>1</ActiveCol>");
            builder.AppendLine("	</Pane>");
            builder.AppendLine("   </Panes>");
            builder.AppendLine("   <ProtectObjects>False</ProtectObjects>");
            builder.AppendLine("   <ProtectScenarios>False</ProtectScenarios>");
            builder.AppendLine("  </WorksheetOptions>");
            builder.AppendLine(" </Worksheet>");
            builder.AppendLine("</Workbook>");

            writer.WriteLine(builder.ToString());
        }
        /// <summary>
        /// Appends the data rows. First comes one row with the table name in the second column.
        /// Then comes one row per entry, in list order, with Tag, SourceText and DefaultText in
        /// columns two to four, so DefaultText falls under the TRANSLATED TEXT heading. With an
        /// empty Entries list only the name row is written.
        /// </summary>
        static void WriteCrytekStrings(StreamWriter writer, StringTableFile stringTableFile)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // String table name
            builder.AppendLine("   <Row ss:AutoFitHeight=\"0\" ss:Height=\"14.25\" ss:StyleID=\"s76\">");
            builder.AppendLine("	<Cell ss:StyleID=\"s78\"/>");
            // SecurityElement.Escape turns <, >, &, " and ' into entities, e.g. "Q&A" becomes
            // "Q&amp;A", so user text cannot break the surrounding XML.
            builder.AppendLine("	<Cell ss:StyleID=\"s79\"><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(stringTableFile.Name) + "</Data></Cell>");
            builder.AppendLine("   </Row>");

            // Each translation.
            foreach (StringTableFile.Entry entry in stringTableFile.Entries)
            {
                builder.AppendLine("   <Row>");
                builder.AppendLine("    <Cell ss:StyleID=\"s62\"/>");
                // Tag goes under KEY. Since Tag is never stored in the table file, it is empty for
                // a table that was just loaded.
                builder.AppendLine("    <Cell ss:StyleID=\"s62\"><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(entry.Tag) + "</Data></Cell>");
                builder.AppendLine("    <Cell><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(entry.SourceText) + "</Data></Cell>");
                builder.AppendLine("    <Cell><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(entry.DefaultText) + "</Data></Cell>");
                builder.AppendLine("   </Row>");
            }

            writer.WriteLine(builder.ToString());
        }

        #region Private Xml Save/Load Functions
        /// <summary>
        /// Serializes the whole table, entries included, in the layout Load reads. As in the
        /// spreadsheet export, the outer catch covers building the serializer or opening the file
        /// and the inner one covers writing. Either sets LastError and returns false.
        /// </summary>
        static bool SaveXml(StringTableFile stringTableFile, string filename)
        {
            try
            {
                XmlSerializer x = new XmlSerializer(typeof(StringTableFile));
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    try
                    {
                        x.Serialize(sw, stringTableFile);
                    }
                    catch (Exception ex)
                    {
                        LastError = "Error: " + filename + " " + ex.Message;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = "Error: " + filename + " " + ex.Message;
                return false;
            }

            return true;
        }
        #endregion
    }
}
