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
            if (!(obj is LegLinkInfo)) return false;
            LegLinkInfo o2 = (LegLinkInfo)obj;
            return Object.Equals(this.Side, o2.Side) &&
                Object.Equals(this.StepIndex, o2.StepIndex) &&
                Object.Equals(this.LegIndex, o2.LegIndex) &&
                Object.Equals(this.IsStopLoss, o2.IsStopLoss);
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
