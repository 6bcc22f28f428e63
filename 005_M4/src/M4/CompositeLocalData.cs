/*
 * Describes one composite instrument: a named expression over symbols, tied to one time period,
 * and serializable by both .NET and protobuf. Equality and hashing use only Name, Expression and
 * TimePeriod, so two instances whose Symbols lists differ still compare equal.
 */
using CommonObjects;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace M4
{
    [Serializable]
    [ProtoContract]
    public class CompositeLocalData : ILocalData, ISource
    {
        [ProtoMember(2)]
        public TimePeriod TimePeriod { get; set; }

        [ProtoMember(1)]
        public string Name;

        [ProtoMember(3)]
        public List<Tuple<string, StructuredSymbol>> Symbols; //Tuple<string: parameter name used in expression (example: [AAPL] - AAPL in this case, StructuredSymbol:symbol to be loaded

        [ProtoMember(4)]
        public string Expression;

        public override int GetHashCode()
        {
            // The hash sums the same three fields that Equals compares, so equal instances always
            // hash alike.
            return Expression.GetHashCode() + TimePeriod.GetHashCode() + Name.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CompositeLocalData))
                return false;

            var compData = (CompositeLocalData)obj;

            return object.Equals(this.TimePeriod, compData.TimePeriod) &&
                   object.Equals(this.Expression, compData.Expression) &&
                   object.Equals(this.Name, compData.Name);
        }
    }

}
