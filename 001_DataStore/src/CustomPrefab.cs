/*
 * Places a named prefab at a coordinate and records whether it blocks, as a protobuf-net message
 * that FeatureData lists. All three members are required, so blocking is written even when false.
 */
using System;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"CustomPrefab")]
    [Serializable]
    public class CustomPrefab : IExtensible
    {
        /// <summary>
        /// The setter stores the reference, so two prefabs given the same CoordData object both see
        /// later edits to it.
        /// </summary>
        private CoordData _coord;
        [ProtoMember(1, IsRequired = true, Name = @"coord", DataFormat = DataFormat.Default)]
        public CoordData coord
        {
            get { return _coord; }
            set { _coord = value; }
        }

        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private bool _blocking;
        [ProtoMember(3, IsRequired = true, Name = @"blocking", DataFormat = DataFormat.Default)]
        public bool blocking
        {
            get { return _blocking; }
            set { _blocking = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
