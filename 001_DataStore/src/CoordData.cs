/*
 * Holds a pair of integer grid coordinates that the other records embed as a nested protobuf-net
 * message. Both are required TwosComplement varints, so a zero coordinate still writes a field and
 * a negative one takes ten bytes.
 */
using System;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"CoordData")]
    [Serializable]
    public class CoordData : IExtensible
    {
        private int _x;
        [ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;
        [ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
