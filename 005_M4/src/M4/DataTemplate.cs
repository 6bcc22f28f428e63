using System;
using System.Collections.Generic;
using ProtoBuf;

namespace M4
{
    /// <summary>
    /// How the text files of a local data folder are laid out: the fields of a line in their
    /// order (DataStructure, each with the tag that names it and whether the file has it), the
    /// date and time formats, and whether the first line holds the tags. Saved as XML in the
    /// data templates folder and kept with each registered local data folder.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class DataTemplate
    {
        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public bool FirstLineTags { get; set; }

        [ProtoMember(3)]
        public List<DataFieldInfo> DataStructure { get; set; } = new List<DataFieldInfo>();

        [ProtoMember(4)]
        public string DateFormat { get; set; }

        [ProtoMember(5)]
        public string TimeFormat { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// One field of a data template: which field it is (its default row on the template form, the
    /// DataFieldType number), the tag that names it in the file, and whether the file has it.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class DataFieldInfo
    {
        public DataFieldInfo()
        {
        }

        public DataFieldInfo(int defaultRow, string tag, bool isChecked)
        {
            DefaultRow = defaultRow;
            Tag = tag;
            Checked = isChecked;
        }

        [ProtoMember(1)]
        public int DefaultRow { get; set; }

        [ProtoMember(2)]
        public string Tag { get; set; }

        [ProtoMember(3)]
        public bool Checked { get; set; }

        public DataFieldType FieldType => (DataFieldType)DefaultRow;
    }
}
