/*
 * Keeps integer global variables and the folders they are filed under, and loads or saves the
 * whole set as XML. Each variable has a tag and a folder Guid; folders form a tree through
 * ParentGuid. Tag lookups and uniqueness checks ignore case, while Sort orders by folder Guid text
 * and then by tag. UpdateFolderPaths walks the tree from the roots, the folders whose ParentGuid
 * is Guid.Empty, and rewrites each child's path as its parent's path plus its own last segment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;


namespace EvriNor.GlobalVariables
{
    [Serializable]
    public class GlobalVariablesData : ICloneable
    {
        //============================================
        // Properties
        //============================================
        [Browsable(false)]
        public List<Folder> Folders { get; set; }
        [Browsable(false)]
        public List<GlobalVariable> GlobalVariables { get; set; }


        //============================================
        // Constructors
        //============================================
        public GlobalVariablesData()
        {
            Folders = new List<Folder>();
            GlobalVariables = new List<GlobalVariable>();
        }


        public virtual object Clone()
        {
            GlobalVariablesData data = (GlobalVariablesData)base.MemberwiseClone();
            data.Folders = new List<Folder>();
            data.GlobalVariables = new List<GlobalVariable>();

            Folders.ForEach(delegate(Folder s)
            {
                data.Folders.Add((Folder)s.Clone());
            });

            GlobalVariables.ForEach(delegate(GlobalVariable s)
            {
                data.GlobalVariables.Add((GlobalVariable)s.Clone());
            });

            return data;
        }


        public static GlobalVariablesData Load(String filename)
        {
            XmlSerializer ser = new XmlSerializer(typeof(GlobalVariablesData));

            using (StreamReader reader = new StreamReader(filename))
            {
                GlobalVariablesData data = (GlobalVariablesData)ser.Deserialize(reader);

                return data;
            }
        }


        public static void Save(GlobalVariablesData data, String filename)
        {
            XmlSerializer ser = new XmlSerializer(typeof(GlobalVariablesData));

            using (StreamWriter writer = new StreamWriter(filename))
            {
                ser.Serialize(writer, data);
            }
        }


        /// <summary>
        /// Case-insensitive search that returns the first variable with that tag, or null if none
        /// has it.
        /// </summary>
        public GlobalVariable GetGlobalVariable(String tag)
        {
            return GlobalVariables.Find(delegate(GlobalVariable s)
            {
                return String.Compare(s.Tag, tag, true) == 0;
            });
        }


        /// <summary>
        /// Returns null when no folder has that Guid, which is how IsFolderParentOf ends its walk.
        /// </summary>
        public Folder GetFolder(Guid folderGuid)
        {
            return Folders.Find(delegate(Folder s)
            {
                return folderGuid == s.Guid;
            });
        }


        /// <summary>
        /// FindAll returns a new list, so removing items from it leaves GlobalVariables unchanged.
        /// </summary>
        public List<GlobalVariable> GetGlobalVariablesAtPath(Guid folderGuid)
        {
            List<GlobalVariable> globalVariables = GlobalVariables.FindAll(delegate(GlobalVariable s)
            {
                return folderGuid == s.FolderGuid;
            });

            return globalVariables;
        }


        /// <summary>
        /// Variables in one folder sort by tag with a case-sensitive, culture-aware compare.
        /// Different folders sort by the string form of their Guids, so each folder's variables end
        /// up together, but the folders follow Guid text order, not names.
        /// </summary>
        public void Sort()
        {
            GlobalVariables.Sort(delegate(GlobalVariable global1, GlobalVariable global2)
            {
                if (global1.FolderGuid == global2.FolderGuid)
                {
                    return String.Compare(global1.Tag, global2.Tag);
                }

                return String.Compare(global1.FolderGuid.ToString(), global2.FolderGuid.ToString());
            });
        }


        /// <summary>
        /// Returns tag unchanged when it is free. Otherwise it appends a two-digit suffix from _02
        /// upward until no variable matches, ignoring case. Example: with Health and health_02
        /// present, Health gives Health_03; after _09 the suffix becomes _10 with no padding.
        /// </summary>
        public String GetUniqueTag(String tag)
        {
            // Check for case insensitive match
            if (GlobalVariables.Find(delegate(GlobalVariable s) { return (String.Compare(tag, s.Tag, true) == 0); }) == null)
            {
                return tag;
            }

            // If one already exists, then we need to generate a new one
            String newTag = String.Empty;
            Boolean isUnique = false;
            int nextIndex = 2;
            while (isUnique == false)
            {
                if (nextIndex < 10)
                {
                    newTag = String.Format("{0}_0{1}", tag, nextIndex.ToString());
                }
                else
                {
                    newTag = String.Format("{0}_{1}", tag, nextIndex.ToString());
                }

                if (GlobalVariables.Find(delegate(GlobalVariable s) { return (String.Compare(newTag, s.Tag, true) == 0); }) == null)
                {
                    isUnique = true;
                }

                nextIndex++;
            }

            return newTag;
        }


        /// <summary>
        /// True when no other object shares the tag, ignoring case. The variable itself may already
        /// be in the list, because matches are compared by reference.
        /// </summary>
        public Boolean IsTagUnique(GlobalVariable globalVariable)
        {
            List<GlobalVariable> existingGlobals = GlobalVariables.FindAll(delegate(GlobalVariable s) { return (String.Compare(globalVariable.Tag, s.Tag, true) == 0); });

            foreach (GlobalVariable global in existingGlobals)
            {
                if (global != globalVariable)
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Walks up from targetFolder through ParentGuid links and returns true if folder is any
        /// ancestor, not only the direct parent. The walk stops at the first ParentGuid that names
        /// no folder.
        /// </summary>
        public Boolean IsFolderParentOf(Folder folder, Folder targetFolder)
        {
            Folder parent = targetFolder;
            while (parent != null)
            {
                if (parent.ParentGuid == folder.Guid)
                {
                    return true;
                }

                parent = GetFolder(parent.ParentGuid);
            }

            return false;
        }


        /// <summary>
        /// Root paths are trimmed first and their children are rebuilt from them recursively, so a
        /// parent's path is final before its children read it.
        /// </summary>
        public void UpdateFolderPaths()
        {
            List<Folder> rootFolders = Folders.FindAll(delegate(Folder s) { return s.ParentGuid == Guid.Empty; });

            foreach (Folder folder in rootFolders)
            {
                // Remove any directory associated with the root
                if (folder.Path.Contains("\\"))
                {
                    folder.Path = folder.Path.Substring(folder.Path.LastIndexOf("\\") + 1);
                }

                // Update the child folders
                UpdateFolderPaths(folder);
            }
        }


        private void UpdateFolderPaths(Folder parentFolder)
        {
            // Folders whose ParentGuid names no existing folder are never visited and keep their
            // old paths.
            List<Folder> childFolders = Folders.FindAll(delegate(Folder s) { return s.ParentGuid == parentFolder.Guid; });

            foreach (Folder folder in childFolders)
            {
                if (folder.Path.Contains("\\"))
                {
                    // LastIndexOf points at the backslash; stepping one past it keeps only the
                    // final segment.
                    int index = folder.Path.LastIndexOf("\\");
                    if (folder.Path.Length > index)
                    {
                        index++;
                    }

                    // Example: parent Root and child Old\Stats give Root\Stats, and a child Stats
                    // with no backslash also gives Root\Stats.
                    folder.Path = parentFolder.Path + "\\" + folder.Path.Substring(index);
                }
                else
                {
                    folder.Path = parentFolder.Path + "\\" + folder.Path;
                }

                // Update the child folders
                UpdateFolderPaths(folder);
            }
        }


        //============================================
        // GlobalVariablesData.Folder
        //============================================
        [Serializable]
        public class Folder : ICloneable
        {
            /// <summary>
            /// Guid identifies the folder. A ParentGuid of Guid.Empty marks a root for
            /// UpdateFolderPaths, and Path holds the backslash-separated path.
            /// </summary>
            public Guid Guid { get; set; }
            public Guid ParentGuid { get; set; }
            public String Path { get; set; }


            public Folder()
            {
                Guid = Guid.Empty;
                ParentGuid = Guid.Empty;
                Path = String.Empty;
            }


            public virtual object Clone()
            {
                return MemberwiseClone();
            }

            public override String ToString()
            {
                return Path;
            }
        }


        //============================================
        // GlobalVariablesData.GlobalVariable
        //============================================
        [Serializable]
        public class GlobalVariable : ICloneable
        {
            public String Tag { get; set; }
            /// <summary>
            /// FolderGuid ties the variable to a Folder.Guid; GetGlobalVariablesAtPath and Sort
            /// group variables by it.
            /// </summary>
            public Guid FolderGuid { get; set; }
            public int InitialValue { get; set; }
            public String Comments { get; set; }


            public GlobalVariable()
            {
                Tag = String.Empty;
                FolderGuid = Guid.Empty;
                InitialValue = 0;
                Comments = String.Empty;
            }

            public virtual object Clone()
            {
                return MemberwiseClone();
            }

            public override String ToString()
            {
                return Tag;
            }
        }
    }
}
