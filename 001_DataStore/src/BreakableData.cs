/*
 * Saves one breakable object's coordinate, broken flag and integer value as a protobuf-net
 * message. The optional members are left out of the stream when they equal their defaults, and
 * they keep their initialized values when the field is absent on read.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"BreakableData")]
    [Serializable]
    public class BreakableData : IExtensible
    {
        private CoordData _coord;
        [ProtoMember(1, IsRequired = true, Name = @"coord", DataFormat = DataFormat.Default)]
        public CoordData coord
        {
            get { return _coord; }
            set { _coord = value; }
        }

        private bool _broken;
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = @"broken", DataFormat = DataFormat.Default)]
        public bool broken
        {
            get { return _broken; }
            set { _broken = value; }
        }

        private int _value;
        [ProtoMember(4, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Backs IExtensible: protobuf-net keeps fields with tags this class does not map here on
        /// read and writes them back on the next serialize, so they survive a round trip.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
