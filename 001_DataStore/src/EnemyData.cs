/*
 * Records one enemy as a nested CharacterData plus a position and a champion flag, as a
 * protobuf-net message. The position is optional, so an enemy at 0,0 writes no x or y field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"EnemyData")]
    [Serializable]
    public class EnemyData : IExtensible
    {
        /// <summary>
        /// A required nested message held by reference; its CharacterData is serialized inline
        /// within this record.
        /// </summary>
        private CharacterData _character;
        [ProtoMember(1, IsRequired = true, Name = @"character", DataFormat = DataFormat.Default)]
        public CharacterData character
        {
            get { return _character; }
            set { _character = value; }
        }

        /// <summary>
        /// Tags run 1, 4, 5 and 6, and x and y are declared before champion; only the tags identify
        /// each field.
        /// </summary>
        private int _x;
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private bool _champion;
        [DefaultValue(false)]
        [ProtoMember(4, IsRequired = false, Name = @"champion", DataFormat = DataFormat.Default)]
        public bool champion
        {
            get { return _champion; }
            set { _champion = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
