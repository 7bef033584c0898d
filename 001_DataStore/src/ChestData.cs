/*
 * Saves one chest's coordinate and its open, large, value and deleted members as a protobuf-net
 * message, and both DungeonData and FeatureData list it. Only coord is required; the other members
 * are omitted when they equal their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"ChestData")]
    [Serializable]
    public class ChestData : IExtensible
    {
        private CoordData _coord;
        [ProtoMember(1, IsRequired = true, Name = @"coord", DataFormat = DataFormat.Default)]
        public CoordData coord
        {
            get { return _coord; }
            set { _coord = value; }
        }

        /// <summary>
        /// With a default of false, a closed chest writes no bytes for this field, and a missing
        /// field reads as false because the field initializer matches the default.
        /// </summary>
        private bool _open;
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = @"open", DataFormat = DataFormat.Default)]
        public bool open
        {
            get { return _open; }
            set { _open = value; }
        }

        /// <summary>
        /// Tags 1, 2, 4, 5 and 6 identify these members on the wire; changing one makes earlier
        /// data land in the wrong member or end up as an unknown extension field.
        /// </summary>
        private bool _large;
        [ProtoMember(4, IsRequired = false, Name = @"large", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool large
        {
            get { return _large; }
            set { _large = value; }
        }

        private int _value;
        [ProtoMember(5, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        private bool _deleted;
        [DefaultValue(false)]
        [ProtoMember(6, IsRequired = false, Name = @"deleted", DataFormat = DataFormat.Default)]
        public bool deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
