/*
 * Declares plain data holders for custodial files: where they sit on disk, how a file type and its
 * layout are defined, the parsed rows and each file's status. Parsed rows are a list of
 * dictionaries, one per row, each mapping a key to a ValueAndTalnetorProperty that carries the
 * text, an assigned property name and a display color. Apart from one constructor, the types only
 * hold fields and properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Security.Policy;

using Telerik.WinControls;

namespace M4.M4Components.Portfolio_Panel
{
    public class CustodialDataPath
    {
        public string Path { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string CustodianName { get; set; }
        public string Account { get; set; }
    }
    [Serializable]
    public class MainAndArchivedPath
    {
        public string Main { get; set; }
        public string Archived { get; set; }
        public string ST_Show_Name { get; set; }
    }
    [Serializable]
    public class GroupFileName
    {
        public string FileName { get; set; }
        /// <summary>
        /// Each list entry is one dictionary; the list starts empty rather than null, so rows can
        /// be added at once.
        /// </summary>
        public List<Dictionary<string, ValueAndTalnetorProperty>> FileDictionary { get; set; } = new List<Dictionary<string, ValueAndTalnetorProperty>>();
    }
    [Serializable]
    public class FileTypeDefinitionWithSeparator
    {
        public string Separator;
        public int FirstData;
        /// <summary>
        /// This field has no initializer, so it stays null until assigned, unlike the lists
        /// elsewhere in this file.
        /// </summary>
        public List<TypeProperty> Property;
    }
    [Serializable]
    public class TypeProperty
    {
        public string Property;
        public int Offset;
        public int Length;
        public string Type;
    }

    [Serializable]
    public class ValueAndTalnetorProperty
    {
        public string Value { get; set; }
        public string TalnetorProperty { get; set; }

        /// <summary>
        /// Defaults to white, so a cell that was never colored still has a usable Color.
        /// </summary>
        public Color Color { get; set; } = Color.White;

        /// <summary>
        /// Value falls back to an empty string, not null, while TalnetorProperty stays null until it
        /// is assigned.
        /// </summary>
        public ValueAndTalnetorProperty(string value = "")
        {
            Value = value;
        }
    }

    public class FileData : FileInformation
    {
        /// <summary>
        /// Uses the same row layout as GroupFileName.FileDictionary, also starting empty; name,
        /// custodian and data text come from FileInformation.
        /// </summary>
        public List<Dictionary<string, ValueAndTalnetorProperty>> FileDictionary { get; set; } = new List<Dictionary<string, ValueAndTalnetorProperty>>();
    }

    [Serializable]
    public class FileInformation
    {
        public string Name { get; set; }
        public string Custodian { get; set; }
        public string Data { get; set; }
    }

    [Serializable]
    public class CustodialDataDownload
    {
        public DirectoryData Data;
        /// <summary>
        /// Both lists start empty, while Data stays null until set.
        /// </summary>
        public List<string> Custodians = new List<string>();
        public List<string> ShowNames = new List<string>();
    }

    [Serializable]
    public class FileColor
    {
        public string Name { get; set; }
        public Color Color { get; set; }
    }

    [Serializable]
    public class FileType
    {
        public int Id;
        public string Name;
        public string Extension;
        public string Separator;
        public string FileNameStructure;
        /// <summary>
        /// Nullable, so either end of the date range can be left unset.
        /// </summary>
        public DateTime? DateFrom;
        public DateTime? DateTo;
    }

    [Serializable]
    public class FileStatus
    {
        public int Id;
        public string Name;
        public string Status;
        public string Commentary;
    }
}
