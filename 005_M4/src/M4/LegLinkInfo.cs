/*
 * Identifies one leg by its side, step index, leg index and stop-loss flag, with value equality
 * over all four fields so that it can serve as a key. The hash code sums the field hashes, so
 * equal instances hash alike. Copy returns an independent instance with the same four values.
 */
using ProtoBuf;
using System;

namespace M4
{
    [Serializable]
    [ProtoContract]
    public class LegLinkInfo
    {
        [ProtoMember(1)]
        public LoopSide Side;
        [ProtoMember(2)]
        public int StepIndex;
        [ProtoMember(3)]
        public int LegIndex;
        [ProtoMember(4)]
        public bool IsStopLoss;

        public override int GetHashCode()
        {
            return Side.GetHashCode() + StepIndex.GetHashCode() + LegIndex.GetHashCode() + IsStopLoss.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Null and other types compare unequal; a subclass instance with matching fields
            // compares equal.
            if (!(obj is LegLinkInfo)) return false;
            LegLinkInfo other = (LegLinkInfo)obj;
            return Object.Equals(this.Side, other.Side) &&
                Object.Equals(this.StepIndex, other.StepIndex) &&
                Object.Equals(this.LegIndex, other.LegIndex) &&
                Object.Equals(this.IsStopLoss, other.IsStopLoss);
        }

        public LegLinkInfo Copy()
        {
            return new LegLinkInfo()
            {
                Side = Side,
                StepIndex = StepIndex,
                LegIndex = LegIndex,
                IsStopLoss = IsStopLoss,
            };
        }
    }
}
