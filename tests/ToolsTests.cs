/*
 * Tool lookups: game data entries, the object Guid lookup and user tooltips.
 */
using System;
using System.Collections.Generic;
using EvriNor.Tools;
using Xunit;
using UserTooltip = EvriNor.Tools.UserTooltipData.UserTooltip;

namespace EvriNor.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void EntriesSortByNameAndShowTheirFileName()
        {
            // Sword's path uses an upper-case extension, so the checks below show how Filename
            // treats case.
            List<GameDataEntry> entries = new List<GameDataEntry>
            {
                new GameDataEntry(Guid.NewGuid(), "Sword", Guid.NewGuid(), "Data/Items/Sword.XML", DateTime.UtcNow),
                new GameDataEntry(Guid.NewGuid(), "Axe", Guid.NewGuid(), "Data/Items/Axe.xml", DateTime.UtcNow),
            };
            // Sorting orders entries by name, which is also their text.
            entries.Sort();

            Assert.Equal(new[] { "Axe", "Sword" }, entries.ConvertAll(s => s.ToString()));
            // Filename is stored lower-cased, and FilenameDisplayName is that name without folder
            // or extension.
            Assert.Equal("data/items/sword.xml", entries[1].Filename);
            Assert.Equal("sword", entries[1].FilenameDisplayName);
        }

        [Fact]
        public void LookupSavesLoadsAndClears()
        {
            // A fixed UTC time with whole seconds lets the loaded LastWriteTime be compared for
            // exact equality.
            DateTime written = new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Utc);
            GameDataEntry sword = new GameDataEntry(Guid.NewGuid(), "Sword", Guid.NewGuid(), "items/sword.xml", written);
            ObjectGuidLookup lookup = new ObjectGuidLookup();
            // The list holds an entry and its clone with the same ID; both survive the round trip,
            // so duplicates are kept.
            lookup.EntryLists.Add(new ObjectGuidEntryList { sword, sword.Clone() as GameDataEntry });
            // An empty list in GlobalEntryList must come back as one empty list, not be dropped.
            lookup.GlobalEntryList.Add(new ObjectGuidEntryList());

            using (TempFile file = new TempFile())
            {
                ObjectGuidLookup.Save(lookup, file.Path);
                ObjectGuidLookup loaded = ObjectGuidLookup.Load(file.Path);

                GameDataEntry loadedSword = loaded.EntryLists[0][0];
                Assert.Equal(2, loaded.EntryLists[0].Count);
                Assert.Equal(sword.ID, loadedSword.ID);
                Assert.Equal(sword.DataType, loadedSword.DataType);
                Assert.Equal("items/sword.xml", loadedSword.Filename);
                Assert.Equal(written, loadedSword.LastWriteTime);
                Assert.Empty(Assert.Single(loaded.GlobalEntryList));

                // Clear empties both the entry lists and the global list.
                loaded.Clear();
                Assert.Empty(loaded.EntryLists);
                Assert.Empty(loaded.GlobalEntryList);
            }
        }

        static UserTooltipData BuildTooltips()
        {
            UserTooltipData data = new UserTooltipData();
            // Axe has two tooltips and Damage appears for two classes, so lookups must match the
            // class and variable as a pair.
            data.UserTooltips.Add(new UserTooltip("Game.Items.Sword", "Damage", "Hit points taken per blow."));
            data.UserTooltips.Add(new UserTooltip("Game.Items.Axe", "Weight", "Carried weight."));
            data.UserTooltips.Add(new UserTooltip("Game.Items.Axe", "Damage", "Hit points taken per swing."));
            return data;
        }

        [Fact]
        public void TooltipsSaveLoadAndAreFoundByExactKeys()
        {
            using (TempFile file = new TempFile())
            {
                UserTooltipData.Save(BuildTooltips(), file.Path);
                UserTooltipData loaded = UserTooltipData.Load(file.Path);

                // Keys match exactly: a lower-case class name finds nothing, which GetTooltipText
                // returns as an empty string, and a missing pair gives null from GetTooltip.
                Assert.Equal("Carried weight.", loaded.GetTooltipText("Game.Items.Axe", "Weight"));
                // DisplayClassName is the last segment of the dotted class name.
                Assert.Equal("Axe", loaded.GetTooltip("Game.Items.Axe", "Weight").DisplayClassName);
                Assert.Equal("", loaded.GetTooltipText("game.items.axe", "Weight"));
                Assert.Null(loaded.GetTooltip("Game.Items.Sword", "Weight"));
            }
        }

        [Fact]
        public void TooltipsSortByClassThenVariableAndCloneApart()
        {
            UserTooltipData source = BuildTooltips();
            // Sorting by class then variable puts Axe Damage, Axe Weight and Sword Damage in that
            // order; a tooltip's ToString is its text.
            source.Sort();
            Assert.Equal(new[] { "Hit points taken per swing.", "Carried weight.", "Hit points taken per blow." },
                source.UserTooltips.ConvertAll(s => s.ToString()));

            // Changing and removing tooltips in the clone leaves the source's three tooltips and
            // their text untouched.
            UserTooltipData copy = source.Clone() as UserTooltipData;
            copy.UserTooltips[0].Text = "Changed";
            copy.UserTooltips.RemoveAt(1);

            Assert.Equal(3, source.UserTooltips.Count);
            Assert.Equal("Hit points taken per swing.", source.UserTooltips[0].Text);
        }
    }
}
