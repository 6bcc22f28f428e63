/*
 * Holds a named script variable with a description and an indicator. It is serialized by protobuf
 * field numbers 1 to 4, and GenerateScript turns it into an assignment line.
 */
using ProtoBuf;
using System;

namespace M4
{
    [Serializable]
    [ProtoContract]
    public class Variable
    {
        [ProtoMember(1)]
        public string Name { get; set; }
        [ProtoMember(2)]
        public string Description { get; set; }
        [ProtoMember(3)]
        public string Script { get; set; }
        [ProtoMember(4)]
        public string Indicator { get; set; }

        /// <summary>
        /// Name "x" and Script "a + b" give "set x = a + b"; Description and Indicator are not
        /// used.
        /// </summary>
        public string GenerateScript
        {
            get
            {
                return "set " + Name + " = " + Script;
            }
        }

        public Variable(string name, string description, string script, string indicator)
        {
            this.Name = name;
            this.Description = description;
            this.Script = script;
            this.Indicator = indicator;
        }

        public Variable()
        {
        }
    }
}
