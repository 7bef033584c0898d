/*
 * Aggregates one saved dungeon run as a protobuf-net message. It holds version, seed, level and
 * progress, the nested resource and hero records, and lists of items, rooms, doors, chests, gold,
 * enemies, breakables, traps, interactive instances and purchase strings. Each list is a readonly
 * field behind a getter, so protobuf-net fills it by adding to the existing list on read, and
 * callers change its contents through that same instance rather than replacing it. Fields this
 * class does not map are kept in the extension object so they are written back unchanged.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"DungeonData")]
    [Serializable]
    public class DungeonData : IExtensible
    {
        /// <summary>
        /// The tag, not the position in the class, identifies a field on the wire, so declaring
        /// version first does not change what is stored; its tag stays 17.
        /// </summary>
        private int _version;
        [ProtoMember(17, IsRequired = true, Name = @"version", DataFormat = DataFormat.TwosComplement)]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// ZigZag keeps negative seeds small: -1 is written as varint 1 and -2 as 3, where
        /// TwosComplement would spend ten bytes on each.
        /// </summary>
        private int _seed;
        [ProtoMember(1, IsRequired = true, Name = @"seed", DataFormat = DataFormat.ZigZag)]
        public int seed
        {
            get { return _seed; }
            set { _seed = value; }
        }

        private int _level;
        [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _progress;
        [ProtoMember(3, IsRequired = true, Name = @"progress", DataFormat = DataFormat.TwosComplement)]
        public int progress
        {
            get { return _progress; }
            set { _progress = value; }
        }

        /// <summary>
        /// Explicitly starts null, so a freshly constructed instance has no resource record until
        /// one is assigned or read from a stream.
        /// </summary>
        private ResourceData _resources = null;
        [ProtoMember(4, IsRequired = true, Name = @"resources", DataFormat = DataFormat.Default)]
        public ResourceData resources
        {
            get { return _resources; }
            set { _resources = value; }
        }

        private HeroData _hero;
        [ProtoMember(5, IsRequired = true, Name = @"hero", DataFormat = DataFormat.Default)]
        public HeroData hero
        {
            get { return _hero; }
            set { _hero = value; }
        }

        /// <summary>
        /// Readonly, so the reference never changes; merging a stream into an instance that already
        /// holds entries appends to them rather than replacing them.
        /// </summary>
        private readonly List<ItemData> _inventory = new List<ItemData>();
        [ProtoMember(6, Name = @"inventory", DataFormat = DataFormat.Default)]
        public List<ItemData> inventory
        {
            get { return _inventory; }
        }

        private readonly List<ItemData> _items = new List<ItemData>();
        [ProtoMember(7, Name = @"items", DataFormat = DataFormat.Default)]
        public List<ItemData> items
        {
            get { return _items; }
        }

        private readonly List<RoomData> _rooms = new List<RoomData>();
        [ProtoMember(8, Name = @"rooms", DataFormat = DataFormat.Default)]
        public List<RoomData> rooms
        {
            get { return _rooms; }
        }

        private readonly List<DoorData> _doors = new List<DoorData>();
        [ProtoMember(9, Name = @"doors", DataFormat = DataFormat.Default)]
        public List<DoorData> doors
        {
            get { return _doors; }
        }

        private readonly List<ChestData> _chests = new List<ChestData>();
        [ProtoMember(10, Name = @"chests", DataFormat = DataFormat.Default)]
        public List<ChestData> chests
        {
            get { return _chests; }
        }

        private readonly List<GoldData> _golds = new List<GoldData>();
        [ProtoMember(11, Name = @"golds", DataFormat = DataFormat.Default)]
        public List<GoldData> golds
        {
            get { return _golds; }
        }

        private readonly List<EnemyData> _enemies = new List<EnemyData>();
        [ProtoMember(12, Name = @"enemies", DataFormat = DataFormat.Default)]
        public List<EnemyData> enemies
        {
            get { return _enemies; }
        }

        private readonly List<BreakableData> _breakables = new List<BreakableData>();
        [ProtoMember(13, Name = @"breakables", DataFormat = DataFormat.Default)]
        public List<BreakableData> breakables
        {
            get { return _breakables; }
        }

        private readonly List<TrapData> _traps = new List<TrapData>();
        [ProtoMember(14, Name = @"traps", DataFormat = DataFormat.Default)]
        public List<TrapData> traps
        {
            get { return _traps; }
        }

        private readonly List<InteractiveData> _instances = new List<InteractiveData>();
        [ProtoMember(15, Name = @"instances", DataFormat = DataFormat.Default)]
        public List<InteractiveData> instances
        {
            get { return _instances; }
        }

        /// <summary>
        /// Each entry is a plain string; duplicates stay as separate entries because this is a
        /// List, not a set.
        /// </summary>
        private readonly List<string> _purchases = new List<string>();
        [ProtoMember(16, Name = @"purchases", DataFormat = DataFormat.Default)]
        public List<string> purchases
        {
            get { return _purchases; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
