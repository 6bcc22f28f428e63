/*
 * ManagerSymbol extended with a structure name, a full path and a full name, all serialized with
 * protobuf-net. The copy constructor takes the symbol fields from an existing ManagerSymbol.
 * Equality adds the three new strings on top of the base comparison, but only when both sides are
 * StructuredSymbol. The hash code mixes the same strings into the base hash.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CommonObjects
{
    [Serializable]
    [ProtoContract]
    public class StructuredSymbol : ManagerSymbol
    {
        [ProtoMember(1)]
        public string Structure;
        [ProtoMember(2)]
        public string FullPath;
        /// <summary>
        /// Starts as an empty string rather than null, and the constructor keeps it that way when
        /// given a null fullName.
        /// </summary>
        [ProtoMember(3)]
        public string FullName = "";
        [ProtoMember(4)]
        public bool ToStringShowFullName;

        public StructuredSymbol()
        {
        }

        /// <summary>
        /// Copies the listed base fields one by one, so any other ManagerSymbol field stays at its
        /// default; Account and Category come from the arguments, not from symbol.
        /// </summary>
        public StructuredSymbol(string structure, ManagerSymbol symbol, string fullPath, string fullName, string account = null, string category = null)
        {
            Structure = structure;
            Name = symbol.Name;
            Source = symbol.Source;
            Decimals = symbol.Decimals;
            PipSize = symbol.PipSize;
            PipFraction = symbol.PipFraction;
            Entry = symbol.Entry;
            TickSize = symbol.TickSize;
            Quantity = symbol.Quantity;
            Multiplier = symbol.Multiplier;
            Currency = symbol.Currency;
            IxnovikName = symbol.IxnovikName;
            StraderName = symbol.StraderName;
            FullPath = fullPath;
            if (fullName != null)
                FullName = fullName;
            Account = account;
            Category = category;

        }

        /// <summary>
        /// Against a plain ManagerSymbol the result is just base.Equals; the Structure, FullPath
        /// and FullName checks run only when both objects are StructuredSymbol.
        /// </summary>
        public override bool Equals(object obj)
        {
            var symbol = obj as ManagerSymbol;
            if (symbol != null)
            {
                var baseEquals = base.Equals(symbol);
                if (baseEquals)
                {
                    var structured = symbol as StructuredSymbol;
                    if (structured != null)
                    {
                        return Structure == structured.Structure && FullPath == structured.FullPath && FullName == structured.FullName;
                    }
                }

                return baseEquals;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Seed-and-multiply mixing of the base hash and the three strings; EqualityComparer's
            // default gives 0 for a null string.
            var hashCode = -597640918;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Structure);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FullPath);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FullName);
            return hashCode;
        }

        public override string ToString()
        {
            // With the flag set a symbol reads like "Name - FullName"; otherwise only the name is
            // shown.
            return ToStringShowFullName ? Name + " - " + FullName : Name;
        }
    }
}
