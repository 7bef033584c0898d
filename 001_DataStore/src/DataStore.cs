// Generated from: DataStore.proto
namespace DataStore
{
  /// <summary>
  /// Item record mapped to a protobuf message by protobuf-net, where each property's ProtoMember
  /// number, not its name or position, is the key written on the wire. Renumbering a member would
  /// make previously saved data land in the wrong field or be dropped. Tag 1 is not used here, and
  /// x and y take tags 12 and 13 even though they are declared between tags 4 and 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemData")]
  public class ItemData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates an empty instance with this parameterless constructor and then assigns
    /// each field it reads, so any field absent from the input keeps its initializer value.
    /// </summary>
    public ItemData() {}
    
    private string _name;
    /// <summary>
    /// Required, so it is written even when it holds a default. It has no initializer, so a freshly
    /// constructed item has a null name until one is assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _type;
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 300 takes two bytes, but any negative value
    /// such as -1 takes ten, because it is widened to 64 bits first.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private bool _deleted;
    /// <summary>
    /// Optional with a default of false, so protobuf-net writes this flag only when it is true. A
    /// reader that finds it absent leaves it false, and soft-deleted items therefore cost nothing
    /// extra until they are flagged.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(false)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"deleted", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool deleted
    {
      get { return _deleted; }
      set { _deleted = value; }
    }
    private float _x = default(float);
    /// <summary>
    /// FixedSize stores the float as exactly four bytes whatever its value. The DefaultValue of 0
    /// means a coordinate of exactly 0.0 is omitted on write and restored as 0 on read.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y
    {
      get { return _y; }
      set { _y = value; }
    }
    private int _equipmentType = default(int);
    /// <summary>
    /// The DefaultValue of 0 lets protobuf-net skip writing this member when it is 0. Reading data
    /// that lacks the field yields 0 through the initializer, so a skipped value and a zero value
    /// read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"equipmentType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equipmentType
    {
      get { return _equipmentType; }
      set { _equipmentType = value; }
    }
    private string _equippedBy = "";
    /// <summary>
    /// Starts as an empty string rather than null, and a value equal to that default is not
    /// written. Old data without tag 6 therefore reads back as the empty string, not null.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"equippedBy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string equippedBy
    {
      get { return _equippedBy; }
      set { _equippedBy = value; }
    }
    private int _durability = default(int);
    /// <summary>
    /// Same optional-int pattern as equipmentType: tag 7 is written only when durability is
    /// non-zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"durability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int durability
    {
      get { return _durability; }
      set { _durability = value; }
    }
    private int _level = default(int);
    /// <summary>
    /// Tags 8 and 9 follow the same rule: level and xp are sent only when they differ from 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _xp = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"xp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int xp
    {
      get { return _xp; }
      set { _xp = value; }
    }
    private int _quality = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private int _elementalType = default(int);
    /// <summary>
    /// The highest tag in the message, 14, appears last in declaration order but not in tag order.
    /// Only the tag number matters to the reader.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"elementalType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int elementalType
    {
      get { return _elementalType; }
      set { _elementalType = value; }
    }
    /// <summary>
    /// Holds any fields the reader did not recognise, such as tags this class does not declare, so
    /// that re-serializing the object can write them back instead of losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Layout message made of one required rectangle plus a repeated list of coordinates. It uses
  /// tags 1 and 3 only.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LayoutData")]
  public class LayoutData : global::ProtoBuf.IExtensible
  {
    public LayoutData() {}
    
    private DataStore.LayoutRecti _add;
    /// <summary>
    /// Required nested LayoutRecti, written inline as a sub-message. The field starts null, so a
    /// caller must assign a rectangle before writing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DataStore.LayoutRecti add
    {
      get { return _add; }
      set { _add = value; }
    }
    /// <summary>
    /// Readonly and created up front, so the list is never null. protobuf-net adds each decoded
    /// CoordData entry to this existing list rather than replacing it, which means deserializing
    /// into an object that already holds entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DataStore.CoordData> _free = new global::System.Collections.Generic.List<DataStore.CoordData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"free", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DataStore.CoordData> free
    {
      get { return _free; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Integer rectangle with all four bounds required. Nothing here checks that xMin ≤ xMax or yMin
  /// ≤ yMax, so whatever values are set are written and read back unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LayoutRecti")]
  public class LayoutRecti : global::ProtoBuf.IExtensible
  {
    public LayoutRecti() {}
    
    private int _xMin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"xMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int xMin
    {
      get { return _xMin; }
      set { _xMin = value; }
    }
    private int _xMax;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"xMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int xMax
    {
      get { return _xMax; }
      set { _xMax = value; }
    }
    private int _yMin;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"yMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int yMin
    {
      get { return _yMin; }
      set { _yMin = value; }
    }
    private int _yMax;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"yMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int yMax
    {
      get { return _yMax; }
      set { _yMax = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Resource and progress counters. Every scalar is optional with a default of 0, so a new
  /// player's record serializes to little more than its lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResourceData")]
  public class ResourceData : global::ProtoBuf.IExtensible
  {
    public ResourceData() {}
    
    private int _gold = default(int);
    /// <summary>
    /// Gold and gems (tags 1 and 2) are written only when non-zero.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _gems = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gems", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gems
    {
      get { return _gems; }
      set { _gems = value; }
    }
    /// <summary>
    /// Repeated int list without IsPacked, so each element is written as its own tag-3 varint:
    /// three upgrades take three tag-plus-value pairs. As with the other readonly lists, incoming
    /// values are appended to the existing contents.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _upgrades = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"upgrades", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> upgrades
    {
      get { return _upgrades; }
    }

    private int _levelUnlocked = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"levelUnlocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int levelUnlocked
    {
      get { return _levelUnlocked; }
      set { _levelUnlocked = value; }
    }
    private int _gathered_level = default(int);
    /// <summary>
    /// The gathered_* counters (tags 5–8) share the same rule: each is omitted at zero and restored
    /// as zero when absent.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gathered_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gathered_level
    {
      get { return _gathered_level; }
      set { _gathered_level = value; }
    }
    private int _gathered_gold = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gathered_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gathered_gold
    {
      get { return _gathered_gold; }
      set { _gathered_gold = value; }
    }
    private int _gathered_gems = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gathered_gems", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gathered_gems
    {
      get { return _gathered_gems; }
      set { _gathered_gems = value; }
    }
    private int _gathered_enemies = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gathered_enemies", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gathered_enemies
    {
      get { return _gathered_enemies; }
      set { _gathered_enemies = value; }
    }
    /// <summary>
    /// Repeated nested EnemyStats messages under tag 9, each encoded as a length-prefixed
    /// sub-message in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DataStore.EnemyStats> _enemies = new global::System.Collections.Generic.List<DataStore.EnemyStats>();
    [global::ProtoBuf.ProtoMember(9, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DataStore.EnemyStats> enemies
    {
      get { return _enemies; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Room record whose id and explored flag are always written. Its neighbor list stores plain room
  /// ids.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomData")]
  public class RoomData : global::ProtoBuf.IExtensible
  {
    public RoomData() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private bool _explored;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"explored", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool explored
    {
      get { return _explored; }
      set { _explored = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _neighbors = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Neighbor ids are kept as raw ints. Nothing in this class checks that they refer to existing
    /// room ids or that the links are mutual.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"neighbors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> neighbors
    {
      get { return _neighbors; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Trap record in which every field is required, so all four are written even at their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrapData")]
  public class TrapData : global::ProtoBuf.IExtensible
  {
    public TrapData() {}
    
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private DataStore.CoordData _coord;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"coord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DataStore.CoordData coord
    {
      get { return _coord; }
      set { _coord = value; }
    }
    private bool _deleted;
    /// <summary>
    /// Unlike ItemData.deleted, this flag is required and is written even when false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"deleted", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool deleted
    {
      get { return _deleted; }
      set { _deleted = value; }
    }
    private int _parameters;
    /// <summary>
    /// A single int written as a varint. A negative value costs ten bytes under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int parameters
    {
      get { return _parameters; }
      set { _parameters = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Top-level save record. It ties together the seed, the resource block, two counts and a nested
  /// dungeon message, each written as its own tagged field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserData")]
  public class UserData : global::ProtoBuf.IExtensible
  {
    public UserData() {}
    
    private int _seed;
    /// <summary>
    /// ZigZag maps signed values to unsigned ones before varint encoding (0→0, -1→1, 1→2, -2→3). A
    /// negative seed such as -1 therefore takes one byte instead of the ten that TwosComplement
    /// would use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
    private DataStore.ResourceData _resources;
    /// <summary>
    /// Required nested message. Like the other nested fields it starts null and must be set before
    /// writing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resources", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DataStore.ResourceData resources
    {
      get { return _resources; }
      set { _resources = value; }
    }
    private int _heroCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"heroCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int heroCount
    {
      get { return _heroCount; }
      set { _heroCount = value; }
    }
    private int _dungeonCount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"dungeonCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dungeonCount
    {
      get { return _dungeonCount; }
      set { _dungeonCount = value; }
    }
    private DataStore.DungeonData _dungeon_head;
    /// <summary>
    /// Required nested DungeonData, written inline under tag 5. Its contents are encoded as one
    /// sub-message, with the same null starting state as resources.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"dungeon_head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DataStore.DungeonData dungeon_head
    {
      get { return _dungeon_head; }
      set { _dungeon_head = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
