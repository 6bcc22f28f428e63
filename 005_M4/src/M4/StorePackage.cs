/*
 * Defines protobuf-serializable containers for a store package. A StorePackage maps string keys to
 * GroupsAndItemsHolder objects, and each holder keeps group-to-string-list relations and named
 * ItemWrapper entries. ItemWrapper carries its payload as bytes through SerializedData. On the
 * first read of SerializedData, any bytes found in the obsolete Data member are moved into that
 * property. ItemWrapper also computes whether the payload has a password once and keeps the answer
 * until the payload is replaced. IsDefault, DataKeys and DeserializedData exist only at runtime
 * and are excluded from protobuf and data-contract serialization.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace M4 {
    [System.Serializable]
    [ProtoContract]
    public class StorePackage {
        public const string CustomStudiesKey = "CustomStudies";
        public const string ExpertAdvisersKey = "ExpertAdvisers";
        public const string WorkspacesKey = "Workspaces";
        public const string ChartTemplatesKey = "ChartTemplates";
        public const string PortfolioTestsKey = "PortfolioTests";
        public const string PortfolioSystemsKey = "PortfolioSystems";
        public const string IxreTiaKey = "IxreTia";
        public const string ScannersKey = "Scanners";
        public const string JALVANEXBasketsKey = "JALVANEXBaskets";

        [System.Runtime.Serialization.IgnoreDataMember]
        [ProtoIgnore]
        public bool IsDefault { get; private set; }

        /// <summary>
        /// Lists all nine key constants declared above. Because it is not serialized, every
        /// instance, including a deserialized one, starts with this same list.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        [ProtoIgnore]
        public List<string> DataKeys = new List<string>() {
            CustomStudiesKey,
            ExpertAdvisersKey,
            WorkspacesKey,
            ChartTemplatesKey,
            PortfolioTestsKey,
            PortfolioSystemsKey,
            IxreTiaKey,
            ScannersKey,
            JALVANEXBasketsKey
        };

        /// <summary>
        /// Only this dictionary is written by protobuf, so it is the whole persisted content of a
        /// package.
        /// </summary>
        [ProtoMember(1)]
        public Dictionary<string, GroupsAndItemsHolder> PackageInfo = new Dictionary<string, GroupsAndItemsHolder>();

        public StorePackage() { }
        public StorePackage(bool isDefault) {
            this.IsDefault = isDefault;
        }
    }


    [System.Serializable]
    [ProtoContract]
    public class GroupsAndItemsHolder {
        [ProtoMember(1)]
        public Dictionary<string, List<string>> GroupsRelations = new Dictionary<string, List<string>>();
        [ProtoMember(2)]
        public Dictionary<string, ItemWrapper> Items = new Dictionary<string, ItemWrapper>();
    }


    [System.Serializable]
    [ProtoContract]
    public class ItemWrapper {

        /// <summary>
        /// Backing store for SerializedData, which also takes over bytes moved out of the obsolete
        /// Data field.
        /// </summary>
        byte[] _data = null;

        [ProtoIgnore]
        private bool? _hasPassword = null;

        [ProtoMember(1)]
        public string Name;

        [ProtoMember(2)]
        public StoreItemType Type;

        [System.Obsolete]
        [ProtoMember(3)]
        public byte[] Data;

        [System.NonSerialized]
        [ProtoIgnore]
        [System.Runtime.Serialization.IgnoreDataMember]
        public object DeserializedData;

        [ProtoIgnore]
        [System.Runtime.Serialization.IgnoreDataMember]
        public bool HasPassword {
            // The cache starts as null and is filled on first read from
            // StoreSecurity.CheckIfPassword. Assigning SerializedData clears it, so the check runs
            // again for the new payload.
            get {
                if (!this._hasPassword.HasValue)
                    this._hasPassword = StoreSecurity.CheckIfPassword(this.SerializedData);
                return this._hasPassword.Value;
            }
        }

        [ProtoMember(4)]
        public byte[] SerializedData {
            // A read migrates legacy content. If Data holds bytes and _data is still null, the
            // bytes move into _data and Data is nulled, so later writes emit field 4 only. If both
            // are set, _data is returned and Data is left untouched.
            get {
                if (this.Data != null && this._data == null) {
                    this._data = this.Data;
                    this.Data = null;
                }
                return this._data;
            }
            set {
                this._data = value;
                this._hasPassword = null;
            }
        }

        public ItemWrapper() { }

        /// <summary>
        /// DeserializedData lives only in memory, and SerializedData stays null until it is
        /// assigned.
        /// </summary>
        public ItemWrapper(string name, StoreItemType type, object dataObj = null) {
            this.Name = name;
            this.Type = type;
            this.DeserializedData = dataObj;
        }


        public override string ToString() {
            return this.Name;
        }
    }
}
