/*
 * Holds the player's hero for a saved run and is serialized by protobuf-net as the hero member of
 * DungeonData. It stores a name, level, experience, hit points, mana, two attribute lists, skin
 * and mesh strings, a position, an orientation and a champion flag. Required members are written
 * even at their default values, while optional ones are written only when they differ from their
 * defaults. No member uses tag 1, so the numbering starts at 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"HeroData")]
    [Serializable]
    public class HeroData : IExtensible
    {
        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level;
        [ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _xp;
        [ProtoMember(4, IsRequired = true, Name = @"xp", DataFormat = DataFormat.TwosComplement)]
        public int xp
        {
            get { return _xp; }
            set { _xp = value; }
        }

        private int _hitpoints;
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"hitpoints", DataFormat = DataFormat.TwosComplement)]
        public int hitpoints
        {
            get { return _hitpoints; }
            set { _hitpoints = value; }
        }

        private int _mana;
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"mana", DataFormat = DataFormat.TwosComplement)]
        public int mana
        {
            get { return _mana; }
            set { _mana = value; }
        }

        /// <summary>
        /// Not marked packed, so each entry is written as its own tagged varint; an empty list
        /// writes nothing and reads back empty because the list already exists.
        /// </summary>
        private readonly List<int> _attributesBase = new List<int>();
        [ProtoMember(7, Name = @"attributesBase", DataFormat = DataFormat.TwosComplement)]
        public List<int> attributesBase
        {
            get { return _attributesBase; }
        }

        private readonly List<int> _attributesGained = new List<int>();
        [ProtoMember(8, Name = @"attributesGained", DataFormat = DataFormat.TwosComplement)]
        public List<int> attributesGained
        {
            get { return _attributesGained; }
        }

        private string _skin;
        [ProtoMember(9, IsRequired = true, Name = @"skin", DataFormat = DataFormat.Default)]
        public string skin
        {
            get { return _skin; }
            set { _skin = value; }
        }

        private string _mesh;
        [ProtoMember(10, IsRequired = true, Name = @"mesh", DataFormat = DataFormat.Default)]
        public string mesh
        {
            get { return _mesh; }
            set { _mesh = value; }
        }

        /// <summary>
        /// Uses ZigZag, unlike the TwosComplement positions in EnemyData, so x = -3 is written as
        /// varint 5 instead of ten bytes.
        /// </summary>
        private int _x;
        [DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name = @"x", DataFormat = DataFormat.ZigZag)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;
        [DefaultValue(default(int))]
        [ProtoMember(12, IsRequired = false, Name = @"y", DataFormat = DataFormat.ZigZag)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// -1 is both the initializer and the DefaultValue, so a hero with orientation -1 writes
        /// nothing and a message without the field reads back -1, not 0. The two must change
        /// together, or a value equal to the attribute would not be written and would reload as the
        /// initializer.
        /// </summary>
        private int _orientation = -1;
        [DefaultValue(-1)]
        [ProtoMember(13, IsRequired = false, Name = @"orientation", DataFormat = DataFormat.ZigZag)]
        public int orientation
        {
            get { return _orientation; }
            set { _orientation = value; }
        }

        private bool _champion;
        [DefaultValue(false)]
        [ProtoMember(14, IsRequired = false, Name = @"champion", DataFormat = DataFormat.Default)]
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
