// Stand-in for QuickFIX/n (namespace QuickFix): field maps, repeating groups and FIX messages in
// tag=value form with BodyLength (9) and CheckSum (10), as 002_SYNEVELapi builds and reads them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using QuickFix.Fields;

namespace QuickFix
{
    public class FieldNotFoundException : Exception
    {
        internal FieldNotFoundException(int tag) : base("Field not found: " + tag) { }
    }

    public class UnsupportedMessageType : Exception
    {
        internal UnsupportedMessageType(string msgType) : base("Unsupported message type: " + msgType) { }
    }

    public class FieldMap
    {
        private readonly List<int> _order = new List<int>();
        private readonly Dictionary<int, string> _fields = new Dictionary<int, string>();
        private readonly Dictionary<int, List<Group>> _groups = new Dictionary<int, List<Group>>();

        public void SetField(StringField field)
        {
            Set(field.Tag, field.Value);
        }

        public string GetField(int tag)
        {
            string value;
            if (_fields.TryGetValue(tag, out value))
                return value;
            throw new FieldNotFoundException(tag);
        }

        public string GetString(int tag)
        {
            return GetField(tag);
        }

        /// <summary>Entry num (from 1) of the repeating group counted by counterTag.</summary>
        public Group GetGroup(int num, int counterTag)
        {
            List<Group> list;
            if (!_groups.TryGetValue(counterTag, out list) || num < 1 || num > list.Count)
                throw new FieldNotFoundException(counterTag);
            return list[num - 1];
        }

        public void AddGroup(Group group)
        {
            Groups(group.CounterTag).Add(group);
            Set(group.CounterTag, StringField.Text(_groups[group.CounterTag].Count));
        }

        internal void Set(int tag, string value)
        {
            if (!_fields.ContainsKey(tag))
                _order.Add(tag);
            _fields[tag] = value;
        }

        internal bool Has(int tag)
        {
            return _fields.ContainsKey(tag);
        }

        private List<Group> Groups(int counterTag)
        {
            List<Group> list;
            if (!_groups.TryGetValue(counterTag, out list))
                _groups[counterTag] = list = new List<Group>();
            return list;
        }

        /// <summary>Writes the fields (but skip) in the order given by first, then in the order they
        /// were set; a group's entries follow its counter.</summary>
        internal void Write(StringBuilder sb, int[] first, params int[] skip)
        {
            foreach (var tag in first.Where(Has).Concat(_order.Where(t => !first.Contains(t) && !skip.Contains(t))))
            {
                sb.Append(tag).Append('=').Append(_fields[tag]).Append(Message.Soh);
                List<Group> list;
                if (_groups.TryGetValue(tag, out list))
                    foreach (var group in list)
                        group.Write(sb, new[] { group.Delim });
            }
        }

        /// <summary>Reads the field at pairs[i] (and, for a group counter named in specs, its entries).</summary>
        internal void Read(List<KeyValuePair<int, string>> pairs, ref int i, Dictionary<int, GroupSpec> specs)
        {
            int counter = pairs[i].Key;
            Set(counter, pairs[i].Value);
            i++;
            GroupSpec spec;
            if (specs == null || !specs.TryGetValue(counter, out spec))
                return;
            while (i < pairs.Count && pairs[i].Key == spec.Delim)
            {
                var group = new Group(counter, spec.Delim);
                group.Read(pairs, ref i, spec.Nested);
                // A tag outside the spec's Members ends the group, and it and the fields after it
                // are read back into the enclosing map.
                while (i < pairs.Count && pairs[i].Key != spec.Delim && spec.Members.Contains(pairs[i].Key))
                    group.Read(pairs, ref i, spec.Nested);
                Groups(counter).Add(group);
            }
        }
    }

    public class Group : FieldMap
    {
        internal int CounterTag { get; }
        internal int Delim { get; }

        public Group(int counterTag, int delim)
        {
            CounterTag = counterTag;
            Delim = delim;
        }
    }

    /// <summary>The layout of a repeating group when it is read: its first field, its fields and
    /// the groups nested in it.</summary>
    internal class GroupSpec
    {
        internal int Delim;
        internal HashSet<int> Members;
        internal Dictionary<int, GroupSpec> Nested;

        internal GroupSpec(int delim, int[] members, Dictionary<int, GroupSpec> nested = null)
        {
            Delim = delim;
            Members = new HashSet<int>(members);
            Nested = nested;
        }
    }

    /// <summary>
    /// Has no Trailer map, unlike QuickFIX/n; CheckSum exists only in the text ToString builds.
    /// </summary>
    public class Message : FieldMap
    {
        internal const char Soh = '\u0001';
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private static readonly HashSet<int> HeaderTags = new HashSet<int> { 8, 9, 35, 34, 43, 49, 50, 52, 56, 57, 97, 115, 122, 128 };

        public FieldMap Header { get; } = new FieldMap();

        internal Message(string beginString, string msgType)
        {
            Header.Set(Tags.BeginString, beginString);
            Header.Set(Tags.MsgType, msgType);
        }

        internal string MsgType => Header.GetField(Tags.MsgType);

        /// <summary>The message on the wire: 8, 9 (bytes after it up to 10), the rest, 10 (byte sum mod 256).</summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            Header.Write(sb, new[] { Tags.MsgType, Tags.SenderCompID, Tags.TargetCompID, Tags.MsgSeqNum, Tags.SendingTime }, Tags.BeginString, Tags.BodyLength);
            Write(sb, new int[0]);
            var head = "8=" + Header.GetField(Tags.BeginString) + Soh + "9=" + Latin1.GetByteCount(sb.ToString()) + Soh;
            var all = head + sb;
            return all + "10=" + CheckSum(all) + Soh;
        }

        internal static string CheckSum(string text)
        {
            return (Latin1.GetBytes(text).Sum(b => (int)b) % 256).ToString("000", CultureInfo.InvariantCulture);
        }

        /// <summary>Reads one whole message; null when its CheckSum does not match.</summary>
        internal static Message Parse(string raw)
        {
            int sum = raw.LastIndexOf(Soh + "10=", StringComparison.Ordinal) + 1;
            if (sum <= 0 || raw.Substring(sum + 3, 3) != CheckSum(raw.Substring(0, sum)))
                return null;
            var pairs = new List<KeyValuePair<int, string>>();
            foreach (var field in raw.Substring(0, sum).Split(new[] { Soh }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = field.IndexOf('=');
                pairs.Add(new KeyValuePair<int, string>(int.Parse(field.Substring(0, eq), CultureInfo.InvariantCulture), field.Substring(eq + 1)));
            }
            var msgType = pairs.FirstOrDefault(p => p.Key == Tags.MsgType).Value;
            var message = FIX44.Messages.Create(pairs[0].Value, msgType);
            var specs = FIX44.Messages.GroupsOf(msgType);
            for (int i = 0; i < pairs.Count;)
            {
                if (HeaderTags.Contains(pairs[i].Key))
                    message.Header.Set(pairs[i].Key, pairs[i++].Value);
                else
                    message.Read(pairs, ref i, specs);
            }
            return message;
        }
    }
}
