/*
 * Carries a character's name, health and state as a protobuf-net message nested inside EnemyData.
 * All three members are required, so health and state are written even when zero, and a negative
 * value takes ten bytes under TwosComplement.
 */
using System;
using ProtoBuf;

namespace DataStore
{
    [ProtoContract(Name = @"CharacterData")]
    [Serializable]
    public class CharacterData : IExtensible
    {
        private string _name;
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _health;
        [ProtoMember(2, IsRequired = true, Name = @"health", DataFormat = DataFormat.TwosComplement)]
        public int health
        {
            get { return _health; }
            set { _health = value; }
        }

        /// <summary>
        /// state is a bare int with no range check, so any value the setter receives is stored and
        /// serialized as is.
        /// </summary>
        private int _state;
        [ProtoMember(3, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
