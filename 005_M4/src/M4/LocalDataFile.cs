/*
 * Describes a local data source by type, time period, optional template, series name, folder and
 * separator, with protobuf member numbers for serialization. It can locate a file in its folder by
 * name, and its equality and hashing cover every field except Separator.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using CommonObjects;
using ProtoBuf;

namespace M4
{
    [Serializable]
    [ProtoContract]
    public class LocalDataFile : ILocalData, ISource
    {
        [ProtoMember(1)]
        public LocalDataType DataType;

        [ProtoMember(2)]
        public TimePeriod TimePeriod { get; set; }

        [ProtoMember(3)]
        public DataTemplate Template;

        [ProtoMember(4)]
        public string SeriesName;

        [ProtoMember(5)]
        public string FolderPath;

        [ProtoMember(6)]
        public char Separator;

        public string GetFilePathByNameWithoutExtension(string name)
        {
            var res = "";
            // Searches only the top level of FolderPath, passing the extensions mapped to
            // DataType; a null file list leaves the result empty.
            var files = Utils.GetFilesFromDirectory(FolderPath, frmLocalData.DataTypesExtensions[DataType], SearchOption.TopDirectoryOnly);
            if (files != null)
            {
                foreach (var f in files)
                {
                    // The match ignores surrounding spaces and case, so " prices " matches a file
                    // named PRICES.csv; the first match wins, and an empty string means nothing
                    // was found.
                    if (Path.GetFileNameWithoutExtension(f).Trim().ToUpper() == name.Trim().ToUpper())
                    {
                        res = f;
                        break;
                    }
                }
            }
            return res;
        }

        public override int GetHashCode()
        {
            // The template name is added only when a template is set, which keeps the hash
            // consistent with Equals treating two null templates as equal.
            if (Template != null)
            {
                return DataType.GetHashCode() + TimePeriod.GetHashCode() +
                       SeriesName.GetHashCode() + FolderPath.GetHashCode() + Template.Name.GetHashCode();
            }
            return DataType.GetHashCode() + TimePeriod.GetHashCode() +
                   SeriesName.GetHashCode() + FolderPath.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is LocalDataFile)) return false;

            var o = (LocalDataFile)obj;

            // Templates count as equal when both are null, or when both are set and their names
            // are equal; any other template contents are ignored.
            return Equals(DataType, o.DataType) && Equals(TimePeriod, o.TimePeriod)
            && Equals(SeriesName, o.SeriesName) && Equals(FolderPath, o.FolderPath) &&
                (((Template != null) && (o.Template != null) && Equals(Template.Name, o.Template.Name)) || ((Template == null) && (o.Template == null)));
        }
    }
}
