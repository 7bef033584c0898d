/*
 * Stores one interactive object instance for DungeonData as a protobuf-net message: a required
 * deleted flag and coordinate, plus optional value, state and name. Unlike the deleted flags in
 * ChestData and GoldData, this one is required, so false is still written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"InteractiveData")]
    [Serializable]
    public class InteractiveData : IExtensible
    {
        private bool _deleted;
        [ProtoMember(1, IsRequired = true, Name = @"deleted", DataFormat = DataFormat.Default)]
        public bool deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        private CoordData _coord;
        [ProtoMember(2, IsRequired = true, Name = @"coord", DataFormat = DataFormat.Default)]
        public CoordData coord
        {
            get { return _coord; }
            set { _coord = value; }
        }

        private int _value;
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// state and value are optional TwosComplement ints, so a zero is left out and a negative
        /// value takes ten bytes.
        /// </summary>
        private int _state;
        [ProtoMember(4, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Initialized to the empty string to match DefaultValue(""), so an empty name is omitted
        /// and a missing field reads back empty instead of null.
        /// </summary>
        private string _name = "";
        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
