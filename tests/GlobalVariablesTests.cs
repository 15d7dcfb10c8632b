/*
 * Global variables and their folders: saving and loading, lookups, unique tags, sorting, the
 * folder tree and cloning.
 */
using System;
using EvriNor.GlobalVariables;
using Xunit;
using Folder = EvriNor.GlobalVariables.GlobalVariablesData.Folder;
using GlobalVariable = EvriNor.GlobalVariables.GlobalVariablesData.GlobalVariable;

namespace EvriNor.Tests
{
    public class GlobalVariablesTests
    {
        /// <summary>
        /// Root and Village carry fixed Guids, while Quests, which holds no variable, gets a new
        /// one each run.
        /// </summary>
        static readonly Folder Root = new Folder { Guid = new Guid("10000000-0000-0000-0000-000000000000"), Path = "Old\\Globals" };
        static readonly Folder Quests = new Folder { Guid = Guid.NewGuid(), ParentGuid = Root.Guid, Path = "Old\\Globals\\Quests" };
        static readonly Folder Village = new Folder { Guid = new Guid("20000000-0000-0000-0000-000000000000"), ParentGuid = Quests.Guid, Path = "Village" };

        static GlobalVariablesData BuildData()
        {
            GlobalVariablesData data = new GlobalVariablesData();
            // The shared static folders are cloned so that tests which change folders, as
            // UpdateFolderPaths does, work on their own copies; Clone returns object, hence the
            // casts.
            data.Folders.AddRange(new[] { Root.Clone() as Folder, Quests.Clone() as Folder, Village.Clone() as Folder });
            // gateOpen is added first but sits in Village, so Sort has to move it behind the three
            // Root variables.
            data.GlobalVariables.Add(new GlobalVariable { Tag = "gateOpen", FolderGuid = Village.Guid, InitialValue = 1, Comments = "Set by the guard." });
            data.GlobalVariables.Add(new GlobalVariable { Tag = "Health", FolderGuid = Root.Guid, InitialValue = 100 });
            data.GlobalVariables.Add(new GlobalVariable { Tag = "health_02", FolderGuid = Root.Guid });
            data.GlobalVariables.Add(new GlobalVariable { Tag = "Fame", FolderGuid = Root.Guid });
            return data;
        }

        [Fact]
        public void VariablesSaveLoadAndAreFoundByTagAndFolder()
        {
            using (TempFile file = new TempFile())
            {
                GlobalVariablesData.Save(BuildData(), file.Path);
                GlobalVariablesData loaded = GlobalVariablesData.Load(file.Path);

                // The lookup ignores case, GATEOPEN finding gateOpen, but needs the whole tag,
                // since gate finds nothing.
                GlobalVariable gate = loaded.GetGlobalVariable("GATEOPEN");
                Assert.Equal(1, gate.InitialValue);
                Assert.Equal("Set by the guard.", gate.Comments);
                Assert.Equal("Village", loaded.GetFolder(gate.FolderGuid).Path);
                Assert.Null(loaded.GetGlobalVariable("gate"));
                Assert.Null(loaded.GetFolder(Guid.NewGuid()));
                // Only variables stored directly in Root come back, in list order; gateOpen is in
                // Village, below Root, and is left out.
                Assert.Equal(new[] { "Health", "health_02", "Fame" }, loaded.GetGlobalVariablesAtPath(Root.Guid).ConvertAll(s => s.Tag));
            }
        }

        [Fact]
        public void TagsAreUniqueIgnoringCase()
        {
            GlobalVariablesData data = BuildData();

            Assert.Equal("Mana", data.GetUniqueTag("Mana"));
            // Health and health_02 are taken ignoring case, so the next suffix is 03, in two
            // digits, added to the base as given.
            Assert.Equal("HEALTH_03", data.GetUniqueTag("HEALTH"));
            // Health_03 to Health_09 use up the single-digit suffixes, so the next tag is
            // Health_10.
            for (int i = 3; i < 10; i++)
            {
                data.GlobalVariables.Add(new GlobalVariable { Tag = "Health_0" + i });
            }
            Assert.Equal("Health_10", data.GetUniqueTag("Health"));

            // A variable already in the list does not clash with itself, while a new object tagged
            // fame clashes with Fame ignoring case.
            Assert.True(data.IsTagUnique(data.GetGlobalVariable("Fame")));
            Assert.False(data.IsTagUnique(new GlobalVariable { Tag = "fame" }));
            Assert.True(data.IsTagUnique(new GlobalVariable { Tag = "Mana" }));
        }

        [Fact]
        public void SortGroupsByFolderThenTag()
        {
            GlobalVariablesData data = BuildData();
            data.Sort();

            Assert.Equal(new[] { "Fame", "Health", "health_02", "gateOpen" }, data.GlobalVariables.ConvertAll(s => s.Tag));
        }

        [Fact]
        public void FolderTreeKnowsAncestorsAndRebuildsPaths()
        {
            GlobalVariablesData data = BuildData();
            Folder root = data.GetFolder(Root.Guid);
            Folder quests = data.GetFolder(Quests.Guid);
            Folder village = data.GetFolder(Village.Guid);

            // Root is Village's grandparent and still counts, so the check covers the whole
            // ancestor chain; the reverse direction is false.
            Assert.True(data.IsFolderParentOf(root, village));
            Assert.True(data.IsFolderParentOf(quests, village));
            Assert.False(data.IsFolderParentOf(village, root));

            data.UpdateFolderPaths();

            // The stored paths do not match the tree; the expected paths join each parent's
            // rebuilt path with the last segment of the folder's stored path, so Old\Globals
            // becomes Globals and Village becomes Globals\Quests\Village.
            Assert.Equal("Globals", root.Path);
            Assert.Equal("Globals\\Quests", quests.Path);
            Assert.Equal("Globals\\Quests\\Village", village.Path);
        }

        [Fact]
        public void CloneLeavesTheSourceIntact()
        {
            GlobalVariablesData source = BuildData();
            GlobalVariablesData copy = source.Clone() as GlobalVariablesData;

            // Each change hits a different layer: a variable's value, the variable list, a
            // folder's field and the folder list. Any layer the copy shared with the source would
            // show in the asserts on the source.
            copy.GetGlobalVariable("Fame").InitialValue = 5;
            copy.GlobalVariables.RemoveAt(0);
            copy.Folders[0].Path = "Changed";
            copy.Folders.Clear();

            Assert.Equal(4, source.GlobalVariables.Count);
            Assert.Equal(0, source.GetGlobalVariable("Fame").InitialValue);
            Assert.Equal(3, source.Folders.Count);
            Assert.Equal("Old\\Globals", source.Folders[0].Path);
            Assert.Equal(3, copy.GlobalVariables.Count);
        }
    }
}
