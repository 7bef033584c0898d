/*
 * Holds per-name enemy counters as a protobuf-net message: a name, a total count, a reward count,
 * a reward limit and a reclaimed flag. Every member is required, so all five are written even when
 * zero or false. The class enforces no relation between totalCount, rewardCount and rewardLimit;
 * the setters store any int, including negatives.
 */
using System;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"EnemyStats")]
    [Serializable]
    public class EnemyStats : IExtensible
    {
        private string _name;
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Written as a TwosComplement varint: values from 0 to 127 take one byte, while a negative
        /// count takes ten.
        /// </summary>
        private int _totalCount;
        [ProtoMember(2, IsRequired = true, Name = @"totalCount", DataFormat = DataFormat.TwosComplement)]
        public int totalCount
        {
            get { return _totalCount; }
            set { _totalCount = value; }
        }

        private int _rewardCount;
        [ProtoMember(3, IsRequired = true, Name = @"rewardCount", DataFormat = DataFormat.TwosComplement)]
        public int rewardCount
        {
            get { return _rewardCount; }
            set { _rewardCount = value; }
        }

        private int _rewardLimit;
        [ProtoMember(4, IsRequired = true, Name = @"rewardLimit", DataFormat = DataFormat.TwosComplement)]
        public int rewardLimit
        {
            get { return _rewardLimit; }
            set { _rewardLimit = value; }
        }

        private bool _reclaimed;
        [ProtoMember(5, IsRequired = true, Name = @"reclaimed", DataFormat = DataFormat.Default)]
        public bool reclaimed
        {
            get { return _reclaimed; }
            set { _reclaimed = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
