/*
 * Stores one gold pile as a protobuf-net message: a position, an amount, a deleted flag and a
 * required type code. Its x and y use ZigZag, so a pile at -1,-1 writes one byte per coordinate
 * where TwosComplement would spend ten.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"GoldData")]
    [Serializable]
    public class GoldData : IExtensible
    {
        private int _x;
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"x", DataFormat = DataFormat.ZigZag)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;
        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name = @"y", DataFormat = DataFormat.ZigZag)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// value is declared third but carries tag 2, and the position carries tags 6 and 7; only
        /// the tags matter on the wire.
        /// </summary>
        private int _value;
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        private bool _deleted;
        [DefaultValue(false)]
        [ProtoMember(4, IsRequired = false, Name = @"deleted", DataFormat = DataFormat.Default)]
        public bool deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        /// <summary>
        /// type is required and has no DefaultValue, so it is written even when zero.
        /// </summary>
        private int _type;
        [ProtoMember(5, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
