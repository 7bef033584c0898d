/*
 * Describes the content of one map area as a protobuf-net message. It holds lists of doors,
 * chests, gold piles, enemies, start and exit coordinates, traps and custom prefabs, plus two
 * flags and a floor string. It uses the same record types as DungeonData, so a DoorData or
 * ChestData has one wire layout in both places. Every list is a readonly field behind a getter, so
 * reading appends into the lists this object already owns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"FeatureData")]
    [Serializable]
    public class FeatureData : IExtensible
    {
        private readonly List<DoorData> _doors = new List<DoorData>();
        [ProtoMember(1, Name = @"doors", DataFormat = DataFormat.Default)]
        public List<DoorData> doors
        {
            get { return _doors; }
        }

        private readonly List<ChestData> _chests = new List<ChestData>();
        [ProtoMember(2, Name = @"chests", DataFormat = DataFormat.Default)]
        public List<ChestData> chests
        {
            get { return _chests; }
        }

        /// <summary>
        /// The tags skip 3, 5, 8, 10 and 12; they must not be renumbered, because a stored field is
        /// matched to its member only by its tag.
        /// </summary>
        private readonly List<GoldData> _goldPiles = new List<GoldData>();
        [ProtoMember(4, Name = @"goldPiles", DataFormat = DataFormat.Default)]
        public List<GoldData> goldPiles
        {
            get { return _goldPiles; }
        }

        private readonly List<EnemyData> _enemies = new List<EnemyData>();
        [ProtoMember(6, Name = @"enemies", DataFormat = DataFormat.Default)]
        public List<EnemyData> enemies
        {
            get { return _enemies; }
        }

        /// <summary>
        /// Each point is stored as a full nested CoordData message, with both x and y present
        /// because they are required there.
        /// </summary>
        private readonly List<CoordData> _startingPoints = new List<CoordData>();
        [ProtoMember(7, Name = @"startingPoints", DataFormat = DataFormat.Default)]
        public List<CoordData> startingPoints
        {
            get { return _startingPoints; }
        }

        private readonly List<CoordData> _exitPoints = new List<CoordData>();
        [ProtoMember(9, Name = @"exitPoints", DataFormat = DataFormat.Default)]
        public List<CoordData> exitPoints
        {
            get { return _exitPoints; }
        }

        private readonly List<TrapData> _traps = new List<TrapData>();
        [ProtoMember(11, Name = @"traps", DataFormat = DataFormat.Default)]
        public List<TrapData> traps
        {
            get { return _traps; }
        }

        private readonly List<CustomPrefab> _prefabs = new List<CustomPrefab>();
        [ProtoMember(13, Name = @"prefabs", DataFormat = DataFormat.Default)]
        public List<CustomPrefab> prefabs
        {
            get { return _prefabs; }
        }

        /// <summary>
        /// Both flags are left out of the stream while false.
        /// </summary>
        private bool _dynamicContent;
        [DefaultValue(false)]
        [ProtoMember(14, IsRequired = false, Name = @"dynamicContent", DataFormat = DataFormat.Default)]
        public bool dynamicContent
        {
            get { return _dynamicContent; }
            set { _dynamicContent = value; }
        }

        private bool _populate;
        [DefaultValue(false)]
        [ProtoMember(15, IsRequired = false, Name = @"populate", DataFormat = DataFormat.Default)]
        public bool populate
        {
            get { return _populate; }
            set { _populate = value; }
        }

        /// <summary>
        /// Starts as the empty string to match DefaultValue(""), so an empty floor is not written,
        /// and reading a message without the field leaves it empty rather than null.
        /// </summary>
        private string _floor = "";
        [DefaultValue("")]
        [ProtoMember(16, IsRequired = false, Name = @"floor", DataFormat = DataFormat.Default)]
        public string floor
        {
            get { return _floor; }
            set { _floor = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
