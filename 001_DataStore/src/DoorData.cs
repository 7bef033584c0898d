/*
 * Stores one door's coordinate and five flags as a protobuf-net message, and both DungeonData and
 * FeatureData list it. Only coord is required; each flag is written only when it differs from its
 * declared default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"DoorData")]
    [Serializable]
    public class DoorData : IExtensible
    {
        private CoordData _coord;
        [ProtoMember(1, IsRequired = true, Name = @"coord", DataFormat = DataFormat.Default)]
        public CoordData coord
        {
            get { return _coord; }
            set { _coord = value; }
        }

        private bool _open;
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = @"open", DataFormat = DataFormat.Default)]
        public bool open
        {
            get { return _open; }
            set { _open = value; }
        }

        private bool _locked;
        [DefaultValue(false)]
        [ProtoMember(3, IsRequired = false, Name = @"locked", DataFormat = DataFormat.Default)]
        public bool locked
        {
            get { return _locked; }
            set { _locked = value; }
        }

        private bool _boss;
        [DefaultValue(false)]
        [ProtoMember(4, IsRequired = false, Name = @"boss", DataFormat = DataFormat.Default)]
        public bool boss
        {
            get { return _boss; }
            set { _boss = value; }
        }

        private bool _trap;
        [DefaultValue(false)]
        [ProtoMember(5, IsRequired = false, Name = @"trap", DataFormat = DataFormat.Default)]
        public bool trap
        {
            get { return _trap; }
            set { _trap = value; }
        }

        /// <summary>
        /// Unlike the other flags, this one defaults to true, and the field initializer must stay
        /// equal to the DefaultValue. A door with trapSupport true writes nothing, and on read the
        /// missing field leaves the initializer's true in place. If the two disagreed, a value
        /// equal to the attribute would not be written and would reload as the initializer's value
        /// instead.
        /// </summary>
        private bool _trapSupport = true;
        [DefaultValue(true)]
        [ProtoMember(6, IsRequired = false, Name = @"trapSupport", DataFormat = DataFormat.Default)]
        public bool trapSupport
        {
            get { return _trapSupport; }
            set { _trapSupport = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
