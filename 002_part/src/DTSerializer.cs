/*
 * Turns the DataStore types, nested from UserData down through DungeonData, HeroData, ResourceData
 * and their lists, into protobuf bytes and back, using protobuf-net with one explicit Write and
 * Read pair per type. The library first asks GetKeyImpl for a type's key, which is its index in
 * knownTypes. It then passes that key to Serialize or Deserialize, whose switches cast the value
 * and call the matching static overload. Write emits each field as a tag and a value and nests
 * child messages as length-prefixed sub-items by calling the child's own Write; Read loops over
 * tags, creates its object on first need and recurses the same way. The knownTypes order and the
 * two switches' case labels must stay in step, and every field's number and wire type must match
 * between a type's Write and its Read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using DataStore;

/// <summary>
/// The only state is the static knownTypes table, so an instance carries nothing of its own. The
/// public entry points inherited from TypeModel resolve a type through GetKeyImpl and then call the
/// protected Serialize or Deserialize below with that key. The per-type Write and Read methods are
/// private and static and call each other directly by overload, so a CoordData nested inside a
/// ChestData is handled without going back through the key lookup.
/// </summary>
public sealed class DTSerializer : TypeModel
{
  /// <summary>
  /// Position in this array is the key: GetKeyImpl returns the index, and the case labels in
  /// Serialize and Deserialize are the same indexes, so BreakableData is 0, CoordData is 3 and
  /// UserData is 19. Inserting a type anywhere but the end shifts every later key by one, and both
  /// switches would then cast values to the wrong type unless their labels are renumbered to match.
  /// In this code the key only picks a switch branch; what reaches the wire are the field numbers
  /// inside each Write.
  /// </summary>
  private static readonly System.Type[] knownTypes = new System.Type[] {
    typeof(BreakableData),
    typeof(CharacterData),
    typeof(ChestData),
    typeof(CoordData),
    typeof(CustomPrefab),
    typeof(DoorData),
    typeof(DungeonData),
    typeof(EnemyData),
    typeof(EnemyStats),
    typeof(FeatureData),
    typeof(GoldData),
    typeof(HeroData),
    typeof(InteractiveData),
    typeof(ItemData),
    typeof(LayoutData),
    typeof(LayoutRecti),
    typeof(ResourceData),
    typeof(RoomData),
    typeof(TrapData),
    typeof(UserData),
  };

  /// <summary>
  /// Writes the body of one BreakableData message in ascending field-number order; the caller has
  /// already written any enclosing tag and length prefix. A field holding its zero value is left
  /// off the wire, which keeps the message short and means a reader falls back on whatever a newly
  /// constructed BreakableData holds. Field number 3 is not used, so anything arriving under it on
  /// read is kept as extension data. obj must not be null, because the first step calls GetType on
  /// it.
  /// </summary>
  private static void Write(BreakableData obj, ProtoWriter writer)
  {
    // The comparison is on the exact runtime type, so an instance of a class derived from
    // BreakableData is rejected with the library's unexpected-subtype exception, because this
    // method only knows the members declared on BreakableData itself.
    if (obj.GetType() != typeof (BreakableData))
      TypeModel.ThrowUnexpectedSubtype(typeof (BreakableData), obj.GetType());
    CoordData coord = obj.coord;
    // A null coord produces no bytes, so on read the field is absent and coord keeps its
    // constructed value. Otherwise the tag is field 1 with the length-delimited wire type, the
    // single byte 0x0A, since (1 << 3) | 2 = 10.
    if (coord != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      // StartSubItem reserves room for the length prefix and returns a token. The nested Write
      // then emits CoordData's fields, and EndSubItem with that same token fills in the byte
      // count. The three calls must stay in this order and each token must be ended exactly once,
      // or the prefix and the body disagree and everything after them misparses.
      SubItemToken token = ProtoWriter.StartSubItem(coord, writer);
      DTSerializer.Write(coord, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    bool broken = obj.broken;
    // Only true goes on the wire, as tag 0x10 followed by 0x01. False is omitted, so a reader
    // starting from a new BreakableData sees broken at its constructed value.
    if (broken)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(broken, writer);
    }
    int value = obj.value;
    // Zero is skipped. Field 4 has tag (4 << 3) | 0 = 0x20, and the value is a plain varint, so
    // 300 becomes the two bytes 0xAC 0x02. Under this wire type a negative value is sign-extended
    // and always takes ten bytes.
    if (value != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    // Replays the fields that an earlier Read stored through its default branch, for example
    // anything under field 3. Data under field numbers this method does not know therefore
    // survives a read followed by a write. It runs after all known fields.
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads tags until the current message ends and returns the BreakableData they describe. When
  /// obj is passed in, fields are merged into that instance and fields absent from the input keep
  /// their current values. When obj is null, an instance is created at the first field, or after
  /// the loop for an empty message, so the result is never null. Fields may arrive in any order and
  /// may repeat; for a scalar the last value read wins.
  /// </summary>
  private static BreakableData Read(BreakableData obj, ProtoReader reader)
  {
    int field;
    // ReadFieldHeader consumes the next tag and returns its field number, or 0 once the enclosing
    // sub-item or the stream has no bytes left. That 0 is the loop's only exit. Every case ends in
    // continue, which returns here for the next tag.
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          // Each case repeats this lazy creation because any field may be the first one seen.
          // NoteObject records the new instance with the reader's object tracking before data is
          // read into it. An obj passed in by the caller is not recorded again here.
          if (obj == null)
          {
            BreakableData instance = new BreakableData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // The current coord, possibly null, is handed to the CoordData Read, so a second field-1
          // chunk merges into the same object instead of replacing it. A chunk carrying only x = 2
          // followed by one carrying only y = 5 leaves a single coord at (2, 5).
          CoordData coord1 = obj.coord;
          // StartSubItem reads the length prefix and limits the reader to that many bytes. This is
          // what makes the nested Read's tag loop return 0 at the end of the coordinate instead of
          // running on into BreakableData's next field. EndSubItem then checks that the nested
          // message stopped at that boundary and lifts the limit again.
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          CoordData coordData1 = DTSerializer.Read(coord1, reader);
          ProtoReader.EndSubItem(token1, reader);
          // The nested Read returns either the instance it was given or one it created, so the
          // first time field 1 appears a fresh CoordData is stored here.
          if (coordData1 != null)
          {
            obj.coord = coordData1;
            continue;
          }
          continue;
        case 2:
          if (obj == null)
          {
            BreakableData instance = new BreakableData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // A 0 sent under field 2 by another writer is also accepted and clears broken on an
          // existing obj, although this class's Write never sends false.
          bool broken = reader.ReadBoolean();
          obj.broken = broken;
          continue;
        case 4:
          if (obj == null)
          {
            BreakableData instance = new BreakableData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // With no Hint before it, ReadInt32 takes the plain varint as it stands, which matches
          // the Variant wire type used by Write.
          int value = reader.ReadInt32();
          obj.value = value;
          continue;
        default:
          if (obj == null)
          {
            BreakableData instance = new BreakableData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // Any field number without a case, including the unused 3, is stored on obj as extension
          // data rather than skipped. The Write method's AppendExtensionData later replays it. The
          // instance has to exist before the data can be attached, hence the creation step above.
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    // Reached when obj was null and the message had no fields at all. That is exactly what Write
    // produces for a BreakableData with no coord, broken false, value 0 and no extension data, so
    // the caller still receives a new instance.
    if (obj == null)
    {
      BreakableData instance = new BreakableData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// Unlike BreakableData, health and state are written even when zero, so every CharacterData
  /// message carries at least four bytes: 0x10 0x00 0x18 0x00 when both are zero. name is written
  /// whenever it is not null, an empty string included, as tag 0x0A followed by length 0.
  /// </summary>
  private static void Write(CharacterData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (CharacterData))
      TypeModel.ThrowUnexpectedSubtype(typeof (CharacterData), obj.GetType());
    string name = obj.name;
    if (name != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }
    int health = obj.health;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteInt32(health, writer);
    int state = obj.state;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(state, writer);
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Same merge-or-create loop as the BreakableData Read, covering fields 1 to 3. Because Write
  /// always sends health and state, a message from it overwrites both even when an existing obj is
  /// passed in, while a name missing from the input keeps its current value.
  /// </summary>
  private static CharacterData Read(CharacterData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            CharacterData instance = new CharacterData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // ReadString gives an empty string for a zero-length value, so an empty name sent by
          // Write comes back as an empty string, not as null.
          string name = reader.ReadString();
          if (name != null)
          {
            obj.name = name;
            continue;
          }
          continue;
        case 2:
          if (obj == null)
          {
            CharacterData instance = new CharacterData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int health = reader.ReadInt32();
          obj.health = health;
          continue;
        case 3:
          if (obj == null)
          {
            CharacterData instance = new CharacterData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int state = reader.ReadInt32();
          obj.state = state;
          continue;
        default:
          if (obj == null)
          {
            CharacterData instance = new CharacterData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      CharacterData instance = new CharacterData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// ChestData uses fields 1, 2, 4, 5 and 6; number 3 is not used. Every field is dropped when it
  /// holds its zero value, so a chest with no coordinate, all flags false and value 0 encodes as an
  /// empty message, and reading that returns a freshly constructed ChestData.
  /// </summary>
  private static void Write(ChestData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (ChestData))
      TypeModel.ThrowUnexpectedSubtype(typeof (ChestData), obj.GetType());
    // Nested exactly as in the BreakableData Write: one length-delimited field-1 sub-message per
    // chest, absent when coord is null.
    CoordData coord = obj.coord;
    if (coord != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(coord, writer);
      DTSerializer.Write(coord, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    bool open = obj.open;
    if (open)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(open, writer);
    }
    // large sits at field 4 with tag 0x20. Field 3 is skipped, and a value arriving under it on
    // read goes to extension data.
    bool large = obj.large;
    if (large)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(large, writer);
    }
    int value = obj.value;
    if (value != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    // Like the other flags, deleted is written only when true, so a ChestData with deleted false
    // looks on the wire exactly like one where the field was never set.
    bool deleted = obj.deleted;
    if (deleted)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(deleted, writer);
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1, 2, 4, 5 and 6 into obj, creating it on first use. The coord case merges into
  /// an existing coord the same way the BreakableData Read does, and field 3 or any other unknown
  /// number is kept as extension data.
  /// </summary>
  private static ChestData Read(ChestData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            ChestData instance = new ChestData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          CoordData coord1 = obj.coord;
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          CoordData coordData1 = DTSerializer.Read(coord1, reader);
          ProtoReader.EndSubItem(token1, reader);
          if (coordData1 != null)
          {
            obj.coord = coordData1;
            continue;
          }
          continue;
        case 2:
          if (obj == null)
          {
            ChestData instance = new ChestData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool open = reader.ReadBoolean();
          obj.open = open;
          continue;
        case 4:
          if (obj == null)
          {
            ChestData instance = new ChestData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool large = reader.ReadBoolean();
          obj.large = large;
          continue;
        case 5:
          if (obj == null)
          {
            ChestData instance = new ChestData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int value = reader.ReadInt32();
          obj.value = value;
          continue;
        case 6:
          if (obj == null)
          {
            ChestData instance = new ChestData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool deleted = reader.ReadBoolean();
          obj.deleted = deleted;
          continue;
        default:
          if (obj == null)
          {
            ChestData instance = new ChestData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      ChestData instance = new ChestData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// x and y are always written, zeros included, as plain varints. A negative coordinate therefore
  /// costs ten bytes: -1 is sign-extended to 64 bits, whereas the SignedVariant used for the
  /// GoldData and HeroData positions turns -1 into the single byte 0x01. Changing the wire type
  /// here needs the same change, plus a Hint, in the CoordData Read.
  /// </summary>
  private static void Write(CoordData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (CoordData))
      TypeModel.ThrowUnexpectedSubtype(typeof (CoordData), obj.GetType());
    int x = obj.x;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(x, writer);
    int y = obj.y;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteInt32(y, writer);
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// No Hint comes before either ReadInt32, which matches the plain Variant used by Write. A
  /// zigzag-encoded value sent to this type would come back unconverted: -3 sent as 5 would read as
  /// 5.
  /// </summary>
  private static CoordData Read(CoordData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            CoordData instance = new CoordData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int x = reader.ReadInt32();
          obj.x = x;
          continue;
        case 2:
          if (obj == null)
          {
            CoordData instance = new CoordData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int y = reader.ReadInt32();
          obj.y = y;
          continue;
        default:
          if (obj == null)
          {
            CoordData instance = new CoordData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      CoordData instance = new CoordData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// coord is a nested message at field 1 when present, and name is written at field 2 when not
  /// null. blocking at field 3 is written even when false, so every CustomPrefab message carries at
  /// least the two bytes 0x18 0x00.
  /// </summary>
  private static void Write(CustomPrefab obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (CustomPrefab))
      TypeModel.ThrowUnexpectedSubtype(typeof (CustomPrefab), obj.GetType());
    CoordData coord = obj.coord;
    if (coord != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(coord, writer);
      DTSerializer.Write(coord, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    string name = obj.name;
    if (name != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }
    bool blocking = obj.blocking;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteBoolean(blocking, writer);
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1 to 3. Because Write always sends blocking, a message from it always sets that
  /// flag, whereas an absent name or coord keeps its prior value.
  /// </summary>
  private static CustomPrefab Read(CustomPrefab obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            CustomPrefab instance = new CustomPrefab();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          CoordData coord1 = obj.coord;
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          CoordData coordData1 = DTSerializer.Read(coord1, reader);
          ProtoReader.EndSubItem(token1, reader);
          if (coordData1 != null)
          {
            obj.coord = coordData1;
            continue;
          }
          continue;
        case 2:
          if (obj == null)
          {
            CustomPrefab instance = new CustomPrefab();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          string name = reader.ReadString();
          if (name != null)
          {
            obj.name = name;
            continue;
          }
          continue;
        case 3:
          if (obj == null)
          {
            CustomPrefab instance = new CustomPrefab();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool blocking = reader.ReadBoolean();
          obj.blocking = blocking;
          continue;
        default:
          if (obj == null)
          {
            CustomPrefab instance = new CustomPrefab();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      CustomPrefab instance = new CustomPrefab();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// The flags open, locked, boss and trap are written at fields 2 to 5 and only when true. coord
  /// is the usual nested field 1.
  /// </summary>
  private static void Write(DoorData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (DoorData))
      TypeModel.ThrowUnexpectedSubtype(typeof (DoorData), obj.GetType());
    CoordData coord = obj.coord;
    if (coord != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(coord, writer);
      DTSerializer.Write(coord, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    bool open = obj.open;
    if (open)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(open, writer);
    }
    bool locked = obj.locked;
    if (locked)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(locked, writer);
    }
    bool boss = obj.boss;
    if (boss)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(boss, writer);
    }
    bool trap = obj.trap;
    if (trap)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(trap, writer);
    }
    // trapSupport is reversed: only false is written, and true is left off. A missing field 6
    // therefore leaves trapSupport at whatever a new DoorData starts with, so a door read back
    // from Write's output has trapSupport true only if DoorData's own initialization makes it
    // true. Changing that initial value changes what an absent field means for every stored door.
    bool trapSupport = obj.trapSupport;
    if (!trapSupport)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(trapSupport, writer);
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads DoorData fields 1 to 6. Field 6 is the one case where the value read is normally false,
  /// because false is the only value Write sends for it.
  /// </summary>
  private static DoorData Read(DoorData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            DoorData instance = new DoorData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          CoordData coord1 = obj.coord;
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          CoordData coordData1 = DTSerializer.Read(coord1, reader);
          ProtoReader.EndSubItem(token1, reader);
          if (coordData1 != null)
          {
            obj.coord = coordData1;
            continue;
          }
          continue;
        case 2:
          if (obj == null)
          {
            DoorData instance = new DoorData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool open = reader.ReadBoolean();
          obj.open = open;
          continue;
        case 3:
          if (obj == null)
          {
            DoorData instance = new DoorData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool locked = reader.ReadBoolean();
          obj.locked = locked;
          continue;
        case 4:
          if (obj == null)
          {
            DoorData instance = new DoorData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool boss = reader.ReadBoolean();
          obj.boss = boss;
          continue;
        case 5:
          if (obj == null)
          {
            DoorData instance = new DoorData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool trap = reader.ReadBoolean();
          obj.trap = trap;
          continue;
        case 6:
          if (obj == null)
          {
            DoorData instance = new DoorData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool trapSupport = reader.ReadBoolean();
          obj.trapSupport = trapSupport;
          continue;
        default:
          if (obj == null)
          {
            DoorData instance = new DoorData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      DoorData instance = new DoorData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// Writes the scalars seed, level and progress, then the optional nested resources and hero, then
  /// eleven repeated fields (two ItemData lists, rooms, doors, chests, golds, enemies, breakables,
  /// traps, interactive instances and purchase strings), and version last at field 17. All field
  /// numbers from 1 to 17 are in use. The lists are not packed: every element repeats its own tag.
  /// </summary>
  private static void Write(DungeonData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (DungeonData))
      TypeModel.ThrowUnexpectedSubtype(typeof (DungeonData), obj.GetType());
    // seed uses SignedVariant, that is zigzag: n >= 0 is sent as 2n and n < 0 as -2n - 1. So -3
    // goes out as 5 and 3 as 6, each in one byte, where a plain varint would spend ten bytes on
    // the negative one. The Read side must Hint the same wire type, or it returns the encoded 5.
    int seed = obj.seed;
    ProtoWriter.WriteFieldHeader(1, WireType.SignedVariant, writer);
    ProtoWriter.WriteInt32(seed, writer);
    // level and progress, like seed and version, are written even when zero.
    int level = obj.level;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteInt32(level, writer);
    int progress = obj.progress;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(progress, writer);
    ResourceData resources = obj.resources;
    if (resources != null)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(resources, writer);
      DTSerializer.Write(resources, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    HeroData hero = obj.hero;
    if (hero != null)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(hero, writer);
      DTSerializer.Write(hero, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    // Each ItemData becomes its own field-6 tag plus a length-prefixed sub-message, so three items
    // give three 0x32 tags. A null list and an empty list both emit nothing and cannot be told
    // apart on read.
    List<ItemData> inventory = obj.inventory;
    if (inventory != null)
    {
      foreach (ItemData current in inventory)
      {
        ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    // items holds the same element type as inventory but uses field 7 (tag 0x3A), and that field
    // number is the only thing that keeps the two lists apart on read.
    List<ItemData> items = obj.items;
    if (items != null)
    {
      foreach (ItemData current in items)
      {
        ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    // rooms at field 8 (tag 0x42), and every list after it, follows the same per-element pattern
    // using its own type's Write.
    List<RoomData> rooms = obj.rooms;
    if (rooms != null)
    {
      foreach (RoomData current in rooms)
      {
        ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<DoorData> doors = obj.doors;
    if (doors != null)
    {
      foreach (DoorData current in doors)
      {
        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<ChestData> chests = obj.chests;
    if (chests != null)
    {
      foreach (ChestData current in chests)
      {
        ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<GoldData> golds = obj.golds;
    if (golds != null)
    {
      foreach (GoldData goldData in golds)
      {
        ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(goldData, writer);
        DTSerializer.Write(goldData, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<EnemyData> enemies = obj.enemies;
    if (enemies != null)
    {
      foreach (EnemyData enemy in enemies)
      {
        ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(enemy, writer);
        DTSerializer.Write(enemy, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<BreakableData> breakables = obj.breakables;
    if (breakables != null)
    {
      foreach (BreakableData breakable in breakables)
      {
        ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(breakable, writer);
        DTSerializer.Write(breakable, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<TrapData> traps = obj.traps;
    if (traps != null)
    {
      foreach (TrapData trap in traps)
      {
        ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(trap, writer);
        DTSerializer.Write(trap, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<InteractiveData> instances = obj.instances;
    if (instances != null)
    {
      foreach (InteractiveData interactive in instances)
      {
        ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(interactive, writer);
        DTSerializer.Write(interactive, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    // Each purchase string is written directly under field 16 with its own length prefix; no
    // sub-item is needed. Field 16's tag no longer fits in one byte: (16 << 3) | 2 = 130, written
    // as the varint 0x82 0x01.
    List<string> purchases = obj.purchases;
    if (purchases != null)
    {
      foreach (string purchase in purchases)
      {
        ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
        ProtoWriter.WriteString(purchase, writer);
      }
    }
    // version is always written, at field 17 with the two-byte tag 0x88 0x01. Its place at the end
    // only reflects write order; Read accepts it anywhere in the message.
    int version = obj.version;
    ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
    ProtoWriter.WriteInt32(version, writer);
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads a DungeonData with the same lazy creation and merge rules as the smaller types.
  /// fieldNumber is shared by all the repeated cases; each sets it from reader.FieldNumber right
  /// before its loop, and it means nothing between them.
  /// </summary>
  private static DungeonData Read(DungeonData obj, ProtoReader reader)
  {
    int fieldNumber = 0;
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // Hint switches the current field from Variant to SignedVariant so ReadInt32 undoes the
          // zigzag encoding used by Write: the byte 5 comes back as -3. It must come before the
          // read, and it applies only to this one field.
          reader.Hint(WireType.SignedVariant);
          int seed = reader.ReadInt32();
          obj.seed = seed;
          continue;
        case 2:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int level = reader.ReadInt32();
          obj.level = level;
          continue;
        case 3:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int progress = reader.ReadInt32();
          obj.progress = progress;
          continue;
        case 4:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // resources and hero are merged into their existing instances, like coord in
          // BreakableData, so a second field-4 chunk adds to the same ResourceData instead of
          // replacing it.
          ResourceData resources = obj.resources;
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          ResourceData resourceData1 = DTSerializer.Read(resources, reader);
          ProtoReader.EndSubItem(token1, reader);
          if (resourceData1 != null)
          {
            obj.resources = resourceData1;
            continue;
          }
          continue;
        case 5:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          HeroData hero = obj.hero;
          SubItemToken token2 = ProtoReader.StartSubItem(reader);
          HeroData heroData1 = DTSerializer.Read(hero, reader);
          ProtoReader.EndSubItem(token2, reader);
          if (heroData1 != null)
          {
            obj.hero = heroData1;
            continue;
          }
          continue;
        case 6:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // Read is given null for each element, so every entry is a fresh ItemData rather than a
          // merge into an earlier one.
          List<ItemData> inventory = obj.inventory;
          if (inventory == null)
            inventory = new List<ItemData>();
          // The outer loop has already consumed the first element's tag. The field number is saved
          // so that TryReadFieldHeader consumes the next tag only if it repeats field 6; any other
          // number is left for the outer loop. Three consecutive inventory items thus take one
          // pass through the switch plus two successful TryReadFieldHeader calls, and an item that
          // arrives later, after other fields, enters this case again.
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            ItemData itemData = DTSerializer.Read((ItemData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            inventory.Add(itemData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 7:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // Same loop for field 7; only the field number separates items from inventory.
          List<ItemData> items = obj.items;
          if (items == null)
            items = new List<ItemData>();
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            ItemData itemData = DTSerializer.Read((ItemData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            items.Add(itemData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 8:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<RoomData> rooms = obj.rooms;
          if (rooms == null)
            rooms = new List<RoomData>();
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            RoomData roomData = DTSerializer.Read((RoomData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            rooms.Add(roomData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 9:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<DoorData> doors = obj.doors;
          if (doors == null)
            doors = new List<DoorData>();
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            DoorData doorData = DTSerializer.Read((DoorData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            doors.Add(doorData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 10:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<ChestData> chests = obj.chests;
          if (chests == null)
            chests = new List<ChestData>();
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            ChestData chestData = DTSerializer.Read((ChestData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            chests.Add(chestData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 11:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<GoldData> golds = obj.golds;
          if (golds == null)
            golds = new List<GoldData>();
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            GoldData goldData = DTSerializer.Read((GoldData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            golds.Add(goldData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 12:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<EnemyData> enemies = obj.enemies;
          if (enemies == null)
            enemies = new List<EnemyData>();
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            EnemyData enemyData = DTSerializer.Read((EnemyData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            enemies.Add(enemyData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 13:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<BreakableData> breakables = obj.breakables;
          if (breakables == null)
            breakables = new List<BreakableData>();
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            BreakableData breakableData = DTSerializer.Read((BreakableData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            breakables.Add(breakableData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 14:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<TrapData> traps = obj.traps;
          if (traps == null)
            traps = new List<TrapData>();
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            TrapData trapData = DTSerializer.Read((TrapData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            traps.Add(trapData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 15:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<InteractiveData> instances = obj.instances;
          if (instances == null)
            instances = new List<InteractiveData>();
          fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            InteractiveData interactiveData = DTSerializer.Read((InteractiveData) null, reader);
            ProtoReader.EndSubItem(token3, reader);
            instances.Add(interactiveData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 16:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // Purchases are plain strings read straight from each field-16 value, with no sub-item,
          // and added in wire order.
          List<string> purchases = obj.purchases;
          if (purchases == null)
            purchases = new List<string>();
          fieldNumber = reader.FieldNumber;
          do
          {
            purchases.Add(reader.ReadString());
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 17:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // version is read as a plain varint, matching Write; no Hint is needed.
          int version = reader.ReadInt32();
          obj.version = version;
          continue;
        default:
          if (obj == null)
          {
            DungeonData instance = new DungeonData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // Field numbers without a case, anything above 17 for instance, are kept as extension
          // data on the dungeon.
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      DungeonData instance = new DungeonData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// EnemyData uses fields 1, 4, 5 and 6; numbers 2 and 3 are unused. character is a nested
  /// CharacterData, and since that Write always sends health and state, an enemy with a character
  /// carries at least those four bytes inside its field-1 sub-message. x and y are plain varints,
  /// unlike the SignedVariant positions of GoldData and HeroData, so a negative enemy position
  /// costs ten bytes.
  /// </summary>
  private static void Write(EnemyData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (EnemyData))
      TypeModel.ThrowUnexpectedSubtype(typeof (EnemyData), obj.GetType());
    CharacterData character = obj.character;
    if (character != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(character, writer);
      DTSerializer.Write(character, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    bool champion = obj.champion;
    if (champion)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(champion, writer);
    }
    int x = obj.x;
    if (x != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(x, writer);
    }
    int y = obj.y;
    if (y != 0)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteInt32(y, writer);
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1, 4, 5 and 6; fields 2 and 3, if present, go to extension data. The character
  /// case merges into an existing CharacterData the same way coord is merged elsewhere.
  /// </summary>
  private static EnemyData Read(EnemyData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            EnemyData instance = new EnemyData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          CharacterData character = obj.character;
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          CharacterData characterData1 = DTSerializer.Read(character, reader);
          ProtoReader.EndSubItem(token1, reader);
          if (characterData1 != null)
          {
            obj.character = characterData1;
            continue;
          }
          continue;
        case 4:
          if (obj == null)
          {
            EnemyData instance = new EnemyData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool champion = reader.ReadBoolean();
          obj.champion = champion;
          continue;
        case 5:
          if (obj == null)
          {
            EnemyData instance = new EnemyData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int x = reader.ReadInt32();
          obj.x = x;
          continue;
        case 6:
          if (obj == null)
          {
            EnemyData instance = new EnemyData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int y = reader.ReadInt32();
          obj.y = y;
          continue;
        default:
          if (obj == null)
          {
            EnemyData instance = new EnemyData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      EnemyData instance = new EnemyData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// Apart from a null name, every EnemyStats field is written unconditionally, zeros and reclaimed
  /// false included, so each entry in ResourceData.enemies carries at least eight bytes for fields
  /// 2 to 5.
  /// </summary>
  private static void Write(EnemyStats obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (EnemyStats))
      TypeModel.ThrowUnexpectedSubtype(typeof (EnemyStats), obj.GetType());
    string name = obj.name;
    if (name != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }
    int totalCount = obj.totalCount;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteInt32(totalCount, writer);
    int rewardCount = obj.rewardCount;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(rewardCount, writer);
    int rewardLimit = obj.rewardLimit;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(rewardLimit, writer);
    bool reclaimed = obj.reclaimed;
    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
    ProtoWriter.WriteBoolean(reclaimed, writer);
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1 to 5. Because Write sends all four numeric and flag fields, a message from it
  /// overwrites them all on an existing obj.
  /// </summary>
  private static EnemyStats Read(EnemyStats obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            EnemyStats instance = new EnemyStats();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          string name = reader.ReadString();
          if (name != null)
          {
            obj.name = name;
            continue;
          }
          continue;
        case 2:
          if (obj == null)
          {
            EnemyStats instance = new EnemyStats();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int totalCount = reader.ReadInt32();
          obj.totalCount = totalCount;
          continue;
        case 3:
          if (obj == null)
          {
            EnemyStats instance = new EnemyStats();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int rewardCount = reader.ReadInt32();
          obj.rewardCount = rewardCount;
          continue;
        case 4:
          if (obj == null)
          {
            EnemyStats instance = new EnemyStats();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int rewardLimit = reader.ReadInt32();
          obj.rewardLimit = rewardLimit;
          continue;
        case 5:
          if (obj == null)
          {
            EnemyStats instance = new EnemyStats();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool reclaimed = reader.ReadBoolean();
          obj.reclaimed = reclaimed;
          continue;
        default:
          if (obj == null)
          {
            EnemyStats instance = new EnemyStats();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      EnemyStats instance = new EnemyStats();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// FeatureData is mostly lists (doors, chests, gold piles, enemies, starting and exit points,
  /// traps and prefabs), each element its own length-delimited sub-message, followed by two flags
  /// and floor. Field numbers 3, 5, 8, 10 and 12 are not used. A FeatureData whose lists are null
  /// or empty, whose flags are false and whose floor is null or empty writes nothing but extension
  /// data.
  /// </summary>
  private static void Write(FeatureData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (FeatureData))
      TypeModel.ThrowUnexpectedSubtype(typeof (FeatureData), obj.GetType());
    List<DoorData> doors = obj.doors;
    if (doors != null)
    {
      foreach (DoorData current in doors)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<ChestData> chests = obj.chests;
    if (chests != null)
    {
      foreach (ChestData current in chests)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<GoldData> goldPiles = obj.goldPiles;
    if (goldPiles != null)
    {
      foreach (GoldData current in goldPiles)
      {
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<EnemyData> enemies = obj.enemies;
    if (enemies != null)
    {
      foreach (EnemyData current in enemies)
      {
        ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    // startingPoints and exitPoints both hold CoordData and are told apart only by field numbers 7
    // and 9. Swapping those numbers on one side would swap the two lists after a round trip.
    List<CoordData> startingPoints = obj.startingPoints;
    if (startingPoints != null)
    {
      foreach (CoordData current in startingPoints)
      {
        ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<CoordData> exitPoints = obj.exitPoints;
    if (exitPoints != null)
    {
      foreach (CoordData current in exitPoints)
      {
        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<TrapData> traps = obj.traps;
    if (traps != null)
    {
      foreach (TrapData current in traps)
      {
        ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    List<CustomPrefab> prefabs = obj.prefabs;
    if (prefabs != null)
    {
      foreach (CustomPrefab current in prefabs)
      {
        ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    bool dynamicContent = obj.dynamicContent;
    if (dynamicContent)
    {
      ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(dynamicContent, writer);
    }
    bool populate = obj.populate;
    if (populate)
    {
      ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(populate, writer);
    }
    // floor is skipped when it is empty as well as when it is null, so both write the same bytes.
    // After a read, floor keeps whatever a new FeatureData gives it in either case.
    string floor = obj.floor;
    if (floor != null && floor != "")
    {
      ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
      ProtoWriter.WriteString(floor, writer);
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads the list fields with the same do/while pattern as DungeonData, each case saving its
  /// field number in its own local, and reads the two flags and floor directly. Field numbers
  /// without a case, including 3, 5, 8, 10 and 12, become extension data.
  /// </summary>
  private static FeatureData Read(FeatureData obj, ProtoReader reader)
  {
    int key;
    while ((key = reader.ReadFieldHeader()) > 0)
    {
      switch (key)
      {
        case 1:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<DoorData> doors = obj.doors;
          if (doors == null)
            doors = new List<DoorData>();
          int fieldNumber1 = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            DoorData doorData = DTSerializer.Read((DoorData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            doors.Add(doorData);
          }
          while (reader.TryReadFieldHeader(fieldNumber1));
          continue;
        case 2:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<ChestData> chests = obj.chests;
          if (chests == null)
            chests = new List<ChestData>();
          int fieldNumber2 = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            ChestData chestData = DTSerializer.Read((ChestData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            chests.Add(chestData);
          }
          while (reader.TryReadFieldHeader(fieldNumber2));
          continue;
        case 4:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<GoldData> goldPiles = obj.goldPiles;
          if (goldPiles == null)
            goldPiles = new List<GoldData>();
          int fieldNumber3 = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            GoldData goldData = DTSerializer.Read((GoldData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            goldPiles.Add(goldData);
          }
          while (reader.TryReadFieldHeader(fieldNumber3));
          continue;
        case 6:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<EnemyData> enemies = obj.enemies;
          if (enemies == null)
            enemies = new List<EnemyData>();
          int fieldNumber4 = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            EnemyData enemyData = DTSerializer.Read((EnemyData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            enemies.Add(enemyData);
          }
          while (reader.TryReadFieldHeader(fieldNumber4));
          continue;
        case 7:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<CoordData> startingPoints = obj.startingPoints;
          if (startingPoints == null)
            startingPoints = new List<CoordData>();
          // Each starting point is read into a new CoordData and added in wire order, so
          // consecutive field-7 entries keep the order in which Write emitted them.
          int fieldNumber5 = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            CoordData coordData = DTSerializer.Read((CoordData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            startingPoints.Add(coordData);
          }
          while (reader.TryReadFieldHeader(fieldNumber5));
          continue;
        case 9:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<CoordData> exitPoints = obj.exitPoints;
          if (exitPoints == null)
            exitPoints = new List<CoordData>();
          int fieldNumber6 = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            CoordData coordData = DTSerializer.Read((CoordData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            exitPoints.Add(coordData);
          }
          while (reader.TryReadFieldHeader(fieldNumber6));
          continue;
        case 11:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<TrapData> traps = obj.traps;
          if (traps == null)
            traps = new List<TrapData>();
          int fieldNumber7 = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            TrapData trapData = DTSerializer.Read((TrapData) null, reader);
            ProtoReader.EndSubItem(token, reader);
            traps.Add(trapData);
          }
          while (reader.TryReadFieldHeader(fieldNumber7));
          continue;
        case 13:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<CustomPrefab> prefabs = obj.prefabs;
          if (prefabs == null)
            prefabs = new List<CustomPrefab>();
          int fieldNumber8 = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            CustomPrefab customPrefab = DTSerializer.Read((CustomPrefab) null, reader);
            ProtoReader.EndSubItem(token, reader);
            prefabs.Add(customPrefab);
          }
          while (reader.TryReadFieldHeader(fieldNumber8));
          continue;
        case 14:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool dynamicContent = reader.ReadBoolean();
          obj.dynamicContent = dynamicContent;
          continue;
        case 15:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool populate = reader.ReadBoolean();
          obj.populate = populate;
          continue;
        case 16:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // Write never produces an empty floor, but one sent by another writer is still stored as
          // an empty string, because ReadString returns that, not null, for zero length.
          string floor = reader.ReadString();
          if (floor != null)
          {
            obj.floor = floor;
            continue;
          }
          continue;
        default:
          if (obj == null)
          {
            FeatureData instance = new FeatureData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      FeatureData instance = new FeatureData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// GoldData uses fields 2, 4, 5, 6 and 7; numbers 1 and 3 are unused. x and y use SignedVariant,
  /// so a pile at (-3, 3) is sent as the varints 5 and 6 under tags 0x30 and 0x38, which still
  /// carry wire type 0.
  /// </summary>
  private static void Write(GoldData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (GoldData))
      TypeModel.ThrowUnexpectedSubtype(typeof (GoldData), obj.GetType());
    int value = obj.value;
    if (value != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    bool deleted = obj.deleted;
    if (deleted)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(deleted, writer);
    }
    // type is written even when it is 0, as 0x28 0x00, so every gold message has at least those
    // two bytes.
    int type = obj.type;
    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
    ProtoWriter.WriteInt32(type, writer);
    int x = obj.x;
    if (x != 0)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.SignedVariant, writer);
      ProtoWriter.WriteInt32(x, writer);
    }
    int y = obj.y;
    if (y != 0)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.SignedVariant, writer);
      ProtoWriter.WriteInt32(y, writer);
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 2, 4, 5, 6 and 7; a Hint before each coordinate read decodes the zigzag values
  /// that Write produced.
  /// </summary>
  private static GoldData Read(GoldData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 2:
          if (obj == null)
          {
            GoldData instance = new GoldData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int value = reader.ReadInt32();
          obj.value = value;
          continue;
        case 4:
          if (obj == null)
          {
            GoldData instance = new GoldData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool deleted = reader.ReadBoolean();
          obj.deleted = deleted;
          continue;
        case 5:
          if (obj == null)
          {
            GoldData instance = new GoldData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int type = reader.ReadInt32();
          obj.type = type;
          continue;
        case 6:
          if (obj == null)
          {
            GoldData instance = new GoldData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // Without this Hint the zigzag value would be taken as it stands: an x written as -3
          // would come back as 5.
          reader.Hint(WireType.SignedVariant);
          int x = reader.ReadInt32();
          obj.x = x;
          continue;
        case 7:
          if (obj == null)
          {
            GoldData instance = new GoldData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.Hint(WireType.SignedVariant);
          int y = reader.ReadInt32();
          obj.y = y;
          continue;
        default:
          if (obj == null)
          {
            GoldData instance = new GoldData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      GoldData instance = new GoldData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// HeroData uses fields 2 to 14; field 1 is unused. level and xp are always written. hitpoints,
  /// mana, x, y and champion are written only when non-zero or true, and name, skin and mesh when
  /// not null. Two int lists are written unpacked, and x, y and orientation use SignedVariant.
  /// </summary>
  private static void Write(HeroData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (HeroData))
      TypeModel.ThrowUnexpectedSubtype(typeof (HeroData), obj.GetType());
    string name = obj.name;
    if (name != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }
    int level = obj.level;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(level, writer);
    int xp = obj.xp;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(xp, writer);
    int hitpoints = obj.hitpoints;
    if (hitpoints != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(hitpoints, writer);
    }
    int mana = obj.mana;
    if (mana != 0)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteInt32(mana, writer);
    }
    // Each attribute gets its own tag, so base attributes 3 and 5 become 0x38 0x03 0x38 0x05. The
    // Read side also accepts the packed form of the same list, 0x3A 0x02 0x03 0x05, which this
    // Write never produces.
    List<int> attributesBase = obj.attributesBase;
    if (attributesBase != null)
    {
      foreach (int attribute in attributesBase)
      {
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(attribute, writer);
      }
    }
    // attributesGained is field 8 with the same unpacked layout, one 0x40 tag per element.
    List<int> attributesGained = obj.attributesGained;
    if (attributesGained != null)
    {
      foreach (int attribute in attributesGained)
      {
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(attribute, writer);
      }
    }
    string skin = obj.skin;
    if (skin != null)
    {
      ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
      ProtoWriter.WriteString(skin, writer);
    }
    string mesh = obj.mesh;
    if (mesh != null)
    {
      ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
      ProtoWriter.WriteString(mesh, writer);
    }
    int x = obj.x;
    if (x != 0)
    {
      ProtoWriter.WriteFieldHeader(11, WireType.SignedVariant, writer);
      ProtoWriter.WriteInt32(x, writer);
    }
    int y = obj.y;
    if (y != 0)
    {
      ProtoWriter.WriteFieldHeader(12, WireType.SignedVariant, writer);
      ProtoWriter.WriteInt32(y, writer);
    }
    // orientation is left off when it equals -1 rather than 0, so -1 stands for this field's
    // absent value. 0 is written, as tag 0x68 and the zigzag byte 0x00, and 3 goes out as 0x06.
    int orientation = obj.orientation;
    if (orientation != -1)
    {
      ProtoWriter.WriteFieldHeader(13, WireType.SignedVariant, writer);
      ProtoWriter.WriteInt32(orientation, writer);
    }
    bool champion = obj.champion;
    if (champion)
    {
      ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(champion, writer);
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads HeroData fields 2 to 14; field 1 and other unknown numbers become extension data. The
  /// two int lists and the three signed fields need the handling below; the rest are read directly.
  /// </summary>
  private static HeroData Read(HeroData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 2:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          string name = reader.ReadString();
          if (name != null)
          {
            obj.name = name;
            continue;
          }
          continue;
        case 3:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int level = reader.ReadInt32();
          obj.level = level;
          continue;
        case 4:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int xp = reader.ReadInt32();
          obj.xp = xp;
          continue;
        case 5:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int hitpoints = reader.ReadInt32();
          obj.hitpoints = hitpoints;
          continue;
        case 6:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int mana = reader.ReadInt32();
          obj.mana = mana;
          continue;
        case 7:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<int> attributesBase = obj.attributesBase;
          if (attributesBase == null)
            attributesBase = new List<int>();
          // A length-delimited wire type here means the list arrived packed, with all values in
          // one field; any other wire type means one value per tag, the form Write uses. In the
          // unpacked form, consecutive field-7 tags are consumed by TryReadFieldHeader exactly as
          // the message lists in DungeonData are.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              int attribute = reader.ReadInt32();
              attributesBase.Add(attribute);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
          }
          // Packed form: the sub-item bounds the loop to the field's length, and HasSubValue
          // returns false once that length is used up, so the bytes 0x3A 0x02 0x03 0x05 add 3 and
          // 5 and then stop.
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          while (ProtoReader.HasSubValue(WireType.Variant, reader))
          {
            int attribute = reader.ReadInt32();
            attributesBase.Add(attribute);
          }
          ProtoReader.EndSubItem(token1, reader);
          continue;
        case 8:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<int> attributesGained = obj.attributesGained;
          if (attributesGained == null)
            attributesGained = new List<int>();
          // Same packed-or-unpacked choice for field 8, read into attributesGained.
          if (reader.WireType != WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              int attribute = reader.ReadInt32();
              attributesGained.Add(attribute);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
          }
          SubItemToken token2 = ProtoReader.StartSubItem(reader);
          while (ProtoReader.HasSubValue(WireType.Variant, reader))
          {
            int attribute = reader.ReadInt32();
            attributesGained.Add(attribute);
          }
          ProtoReader.EndSubItem(token2, reader);
          continue;
        case 9:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          string skin = reader.ReadString();
          if (skin != null)
          {
            obj.skin = skin;
            continue;
          }
          continue;
        case 10:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          string mesh = reader.ReadString();
          if (mesh != null)
          {
            obj.mesh = mesh;
            continue;
          }
          continue;
        case 11:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.Hint(WireType.SignedVariant);
          int x = reader.ReadInt32();
          obj.x = x;
          continue;
        case 12:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.Hint(WireType.SignedVariant);
          int y = reader.ReadInt32();
          obj.y = y;
          continue;
        case 13:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // The same zigzag Hint applies. A missing field 13 leaves orientation untouched, so
          // Write's omission of -1 reads back as -1 only if a new HeroData starts at -1.
          reader.Hint(WireType.SignedVariant);
          int orientation = reader.ReadInt32();
          obj.orientation = orientation;
          continue;
        case 14:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool champion = reader.ReadBoolean();
          obj.champion = champion;
          continue;
        default:
          if (obj == null)
          {
            HeroData instance = new HeroData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      HeroData instance = new HeroData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// deleted is field 1 and written unconditionally, false included. value and state are dropped at
  /// zero, and name when null or empty. The smallest possible message is therefore 0x08 0x00.
  /// </summary>
  private static void Write(InteractiveData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (InteractiveData))
      TypeModel.ThrowUnexpectedSubtype(typeof (InteractiveData), obj.GetType());
    bool deleted = obj.deleted;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteBoolean(deleted, writer);
    CoordData coord = obj.coord;
    if (coord != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(coord, writer);
      DTSerializer.Write(coord, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    int value = obj.value;
    if (value != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(value, writer);
    }
    int state = obj.state;
    if (state != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(state, writer);
    }
    string name = obj.name;
    if (name != null && name != "")
    {
      ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1 to 5. coord merges into an existing instance as elsewhere, and an empty name,
  /// which Write never sends, leaves the constructed value in place.
  /// </summary>
  private static InteractiveData Read(InteractiveData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            InteractiveData instance = new InteractiveData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool deleted = reader.ReadBoolean();
          obj.deleted = deleted;
          continue;
        case 2:
          if (obj == null)
          {
            InteractiveData instance = new InteractiveData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          CoordData coord = obj.coord;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          CoordData coordData1 = DTSerializer.Read(coord, reader);
          ProtoReader.EndSubItem(token, reader);
          if (coordData1 != null)
          {
            obj.coord = coordData1;
            continue;
          }
          continue;
        case 3:
          if (obj == null)
          {
            InteractiveData instance = new InteractiveData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int value = reader.ReadInt32();
          obj.value = value;
          continue;
        case 4:
          if (obj == null)
          {
            InteractiveData instance = new InteractiveData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int state = reader.ReadInt32();
          obj.state = state;
          continue;
        case 5:
          if (obj == null)
          {
            InteractiveData instance = new InteractiveData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          string name = reader.ReadString();
          if (name != null)
          {
            obj.name = name;
            continue;
          }
          continue;
        default:
          if (obj == null)
          {
            InteractiveData instance = new InteractiveData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      InteractiveData instance = new InteractiveData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// ItemData uses fields 2 to 14; numbers 1 and 11 are unused. type is the only field written
  /// unconditionally. name is written when not null, equippedBy only when it is neither null nor
  /// empty, and each remaining number only when non-zero.
  /// </summary>
  private static void Write(ItemData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (ItemData))
      TypeModel.ThrowUnexpectedSubtype(typeof (ItemData), obj.GetType());
    string name = obj.name;
    if (name != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }
    int type = obj.type;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(type, writer);
    bool deleted = obj.deleted;
    if (deleted)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(deleted, writer);
    }
    int equipmentType = obj.equipmentType;
    if (equipmentType != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(equipmentType, writer);
    }
    string equippedBy = obj.equippedBy;
    if (equippedBy != null && equippedBy != "")
    {
      ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
      ProtoWriter.WriteString(equippedBy, writer);
    }
    int durability = obj.durability;
    if (durability != 0)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      ProtoWriter.WriteInt32(durability, writer);
    }
    int level = obj.level;
    if (level != 0)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
      ProtoWriter.WriteInt32(level, writer);
    }
    int xp = obj.xp;
    if (xp != 0)
    {
      ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
      ProtoWriter.WriteInt32(xp, writer);
    }
    int quality = obj.quality;
    if (quality != 0)
    {
      ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
      ProtoWriter.WriteInt32(quality, writer);
    }
    // x and y are floats sent as four fixed bytes under wire type 5, tag 0x65 for x and 0x6D for
    // y. The zero test is done in double: -0.0 equals 0.0, so negative zero is not written and
    // reads back as the constructed value, while NaN is unequal to 0.0 and is written.
    float x = obj.x;
    if ((double) x != 0.0)
    {
      ProtoWriter.WriteFieldHeader(12, WireType.Fixed32, writer);
      ProtoWriter.WriteSingle(x, writer);
    }
    float y = obj.y;
    if ((double) y != 0.0)
    {
      ProtoWriter.WriteFieldHeader(13, WireType.Fixed32, writer);
      ProtoWriter.WriteSingle(y, writer);
    }
    int elementalType = obj.elementalType;
    if (elementalType != 0)
    {
      ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
      ProtoWriter.WriteInt32(elementalType, writer);
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 2 to 10 and 12 to 14; fields 1 and 11 become extension data.
  /// </summary>
  private static ItemData Read(ItemData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 2:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          string name = reader.ReadString();
          if (name != null)
          {
            obj.name = name;
            continue;
          }
          continue;
        case 3:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int type = reader.ReadInt32();
          obj.type = type;
          continue;
        case 4:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool deleted = reader.ReadBoolean();
          obj.deleted = deleted;
          continue;
        case 5:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int equipmentType = reader.ReadInt32();
          obj.equipmentType = equipmentType;
          continue;
        case 6:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // Because Write skips an empty equippedBy, the reader sees an empty one and a null one
          // alike: the field is absent and the constructed value stays.
          string equippedBy = reader.ReadString();
          if (equippedBy != null)
          {
            obj.equippedBy = equippedBy;
            continue;
          }
          continue;
        case 7:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int durability = reader.ReadInt32();
          obj.durability = durability;
          continue;
        case 8:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int level = reader.ReadInt32();
          obj.level = level;
          continue;
        case 9:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int xp = reader.ReadInt32();
          obj.xp = xp;
          continue;
        case 10:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int quality = reader.ReadInt32();
          obj.quality = quality;
          continue;
        case 12:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          // ReadSingle expects the Fixed32 wire type used by Write and reads the four bytes as a
          // float.
          float x = reader.ReadSingle();
          obj.x = x;
          continue;
        case 13:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          float y = reader.ReadSingle();
          obj.y = y;
          continue;
        case 14:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int elementalType = reader.ReadInt32();
          obj.elementalType = elementalType;
          continue;
        default:
          if (obj == null)
          {
            ItemData instance = new ItemData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      ItemData instance = new ItemData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// LayoutData holds a nested LayoutRecti at field 1 and a list of CoordData at field 3; number 2
  /// is unused. With add null and free null or empty, the message is empty.
  /// </summary>
  private static void Write(LayoutData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (LayoutData))
      TypeModel.ThrowUnexpectedSubtype(typeof (LayoutData), obj.GetType());
    LayoutRecti add = obj.add;
    if (add != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(add, writer);
      DTSerializer.Write(add, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    List<CoordData> free = obj.free;
    if (free != null)
    {
      foreach (CoordData current in free)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1 and 3. add merges into an existing LayoutRecti, each free entry is a fresh
  /// CoordData added in wire order, and anything under field 2 is kept as extension data.
  /// </summary>
  private static LayoutData Read(LayoutData obj, ProtoReader reader)
  {
    int key;
    while ((key = reader.ReadFieldHeader()) > 0)
    {
      switch (key)
      {
        case 1:
          if (obj == null)
          {
            LayoutData instance = new LayoutData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          LayoutRecti add = obj.add;
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          LayoutRecti layoutRecti1 = DTSerializer.Read(add, reader);
          ProtoReader.EndSubItem(token1, reader);
          if (layoutRecti1 != null)
          {
            obj.add = layoutRecti1;
            continue;
          }
          continue;
        case 3:
          if (obj == null)
          {
            LayoutData instance = new LayoutData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<CoordData> free = obj.free;
          if (free == null)
            free = new List<CoordData>();
          int fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token2 = ProtoReader.StartSubItem(reader);
            CoordData coordData = DTSerializer.Read((CoordData) null, reader);
            ProtoReader.EndSubItem(token2, reader);
            free.Add(coordData);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        default:
          if (obj == null)
          {
            LayoutData instance = new LayoutData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      LayoutData instance = new LayoutData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// All four bounds are always written as plain varints, zero included, so a LayoutRecti takes at
  /// least eight bytes, and each negative bound takes ten bytes for its value.
  /// </summary>
  private static void Write(LayoutRecti obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (LayoutRecti))
      TypeModel.ThrowUnexpectedSubtype(typeof (LayoutRecti), obj.GetType());
    int xMin = obj.xMin;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(xMin, writer);
    int xMax = obj.xMax;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteInt32(xMax, writer);
    int yMin = obj.yMin;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(yMin, writer);
    int yMax = obj.yMax;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(yMax, writer);
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads the four bounds without any Hint, matching Write. Since Write sends all four, a message
  /// from it sets them all even on an existing obj.
  /// </summary>
  private static LayoutRecti Read(LayoutRecti obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            LayoutRecti instance = new LayoutRecti();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int xMin = reader.ReadInt32();
          obj.xMin = xMin;
          continue;
        case 2:
          if (obj == null)
          {
            LayoutRecti instance = new LayoutRecti();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int xMax = reader.ReadInt32();
          obj.xMax = xMax;
          continue;
        case 3:
          if (obj == null)
          {
            LayoutRecti instance = new LayoutRecti();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int yMin = reader.ReadInt32();
          obj.yMin = yMin;
          continue;
        case 4:
          if (obj == null)
          {
            LayoutRecti instance = new LayoutRecti();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int yMax = reader.ReadInt32();
          obj.yMax = yMax;
          continue;
        default:
          if (obj == null)
          {
            LayoutRecti instance = new LayoutRecti();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      LayoutRecti instance = new LayoutRecti();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// ResourceData drops every scalar at zero, so a record with nothing gathered and no upgrades or
  /// enemy stats writes nothing. upgrades is an unpacked int list at field 3, and enemies holds
  /// EnemyStats sub-messages at field 9.
  /// </summary>
  private static void Write(ResourceData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (ResourceData))
      TypeModel.ThrowUnexpectedSubtype(typeof (ResourceData), obj.GetType());
    int gold = obj.gold;
    if (gold != 0)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(gold, writer);
    }
    int gems = obj.gems;
    if (gems != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(gems, writer);
    }
    // Each upgrade value gets its own 0x18 tag; the Read side also accepts a packed run of them.
    List<int> upgrades = obj.upgrades;
    if (upgrades != null)
    {
      foreach (int upgrade in upgrades)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(upgrade, writer);
      }
    }
    int levelUnlocked = obj.levelUnlocked;
    if (levelUnlocked != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(levelUnlocked, writer);
    }
    int gatheredLevel = obj.gathered_level;
    if (gatheredLevel != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(gatheredLevel, writer);
    }
    int gatheredGold = obj.gathered_gold;
    if (gatheredGold != 0)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteInt32(gatheredGold, writer);
    }
    int gatheredGems = obj.gathered_gems;
    if (gatheredGems != 0)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      ProtoWriter.WriteInt32(gatheredGems, writer);
    }
    int gatheredEnemies = obj.gathered_enemies;
    if (gatheredEnemies != 0)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
      ProtoWriter.WriteInt32(gatheredEnemies, writer);
    }
    // Each EnemyStats entry is its own field-9 sub-message. Since EnemyStats writes four fields
    // unconditionally, every entry carries at least those eight bytes plus its tag and length.
    List<EnemyStats> enemies = obj.enemies;
    if (enemies != null)
    {
      foreach (EnemyStats current in enemies)
      {
        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(current, writer);
        DTSerializer.Write(current, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1 to 9. Field 3 handles both list encodings, and field 9 reads each EnemyStats
  /// into a new instance rather than merging.
  /// </summary>
  private static ResourceData Read(ResourceData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int gold = reader.ReadInt32();
          obj.gold = gold;
          continue;
        case 2:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int gems = reader.ReadInt32();
          obj.gems = gems;
          continue;
        case 3:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<int> upgrades = obj.upgrades;
          if (upgrades == null)
            upgrades = new List<int>();
          // Same packed-or-unpacked test as the HeroData attribute lists: wire type 2 means one
          // length-prefixed run of varints.
          if (reader.WireType != WireType.String)
          {
            int upgradesField = reader.FieldNumber;
            do
            {
              int upgrade = reader.ReadInt32();
              upgrades.Add(upgrade);
            }
            while (reader.TryReadFieldHeader(upgradesField));
            continue;
          }
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          while (ProtoReader.HasSubValue(WireType.Variant, reader))
          {
            int upgrade = reader.ReadInt32();
            upgrades.Add(upgrade);
          }
          ProtoReader.EndSubItem(token1, reader);
          continue;
        case 4:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int levelUnlocked = reader.ReadInt32();
          obj.levelUnlocked = levelUnlocked;
          continue;
        case 5:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int gatheredLevel = reader.ReadInt32();
          obj.gathered_level = gatheredLevel;
          continue;
        case 6:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int gatheredGold = reader.ReadInt32();
          obj.gathered_gold = gatheredGold;
          continue;
        case 7:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int gatheredGems = reader.ReadInt32();
          obj.gathered_gems = gatheredGems;
          continue;
        case 8:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int gatheredEnemies = reader.ReadInt32();
          obj.gathered_enemies = gatheredEnemies;
          continue;
        case 9:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<EnemyStats> enemies = obj.enemies;
          if (enemies == null)
            enemies = new List<EnemyStats>();
          int fieldNumber = reader.FieldNumber;
          do
          {
            SubItemToken token2 = ProtoReader.StartSubItem(reader);
            EnemyStats enemyStats = DTSerializer.Read((EnemyStats) null, reader);
            ProtoReader.EndSubItem(token2, reader);
            enemies.Add(enemyStats);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        default:
          if (obj == null)
          {
            ResourceData instance = new ResourceData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      ResourceData instance = new ResourceData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// id and explored are always written, so a room is at least four bytes. neighbors is an unpacked
  /// int list at field 3, one 0x18 tag per neighbor.
  /// </summary>
  private static void Write(RoomData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (RoomData))
      TypeModel.ThrowUnexpectedSubtype(typeof (RoomData), obj.GetType());
    int id = obj.id;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(id, writer);
    bool explored = obj.explored;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteBoolean(explored, writer);
    List<int> neighbors = obj.neighbors;
    if (neighbors != null)
    {
      foreach (int neighbor in neighbors)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(neighbor, writer);
      }
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1 to 3; the neighbors case accepts both the unpacked form Write produces and a
  /// packed run.
  /// </summary>
  private static RoomData Read(RoomData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            RoomData instance = new RoomData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int id = reader.ReadInt32();
          obj.id = id;
          continue;
        case 2:
          if (obj == null)
          {
            RoomData instance = new RoomData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool explored = reader.ReadBoolean();
          obj.explored = explored;
          continue;
        case 3:
          if (obj == null)
          {
            RoomData instance = new RoomData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          List<int> neighbors = obj.neighbors;
          if (neighbors == null)
            neighbors = new List<int>();
          if (reader.WireType != WireType.String)
          {
            int fieldNumber = reader.FieldNumber;
            do
            {
              int neighbor = reader.ReadInt32();
              neighbors.Add(neighbor);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            continue;
          }
          SubItemToken token = ProtoReader.StartSubItem(reader);
          while (ProtoReader.HasSubValue(WireType.Variant, reader))
          {
            int neighbor = reader.ReadInt32();
            neighbors.Add(neighbor);
          }
          ProtoReader.EndSubItem(token, reader);
          continue;
        default:
          if (obj == null)
          {
            RoomData instance = new RoomData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      RoomData instance = new RoomData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// name is written when not null and coord when present. deleted and parameters are always
  /// written, so a trap message has at least four bytes.
  /// </summary>
  private static void Write(TrapData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (TrapData))
      TypeModel.ThrowUnexpectedSubtype(typeof (TrapData), obj.GetType());
    string name = obj.name;
    if (name != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      ProtoWriter.WriteString(name, writer);
    }
    CoordData coord = obj.coord;
    if (coord != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(coord, writer);
      DTSerializer.Write(coord, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    bool deleted = obj.deleted;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteBoolean(deleted, writer);
    int parameters = obj.parameters;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(parameters, writer);
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1 to 4 under the shared merge-or-create rules; coord merges into an existing
  /// instance.
  /// </summary>
  private static TrapData Read(TrapData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            TrapData instance = new TrapData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          string name = reader.ReadString();
          if (name != null)
          {
            obj.name = name;
            continue;
          }
          continue;
        case 2:
          if (obj == null)
          {
            TrapData instance = new TrapData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          CoordData coord = obj.coord;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          CoordData coordData1 = DTSerializer.Read(coord, reader);
          ProtoReader.EndSubItem(token, reader);
          if (coordData1 != null)
          {
            obj.coord = coordData1;
            continue;
          }
          continue;
        case 3:
          if (obj == null)
          {
            TrapData instance = new TrapData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          bool deleted = reader.ReadBoolean();
          obj.deleted = deleted;
          continue;
        case 4:
          if (obj == null)
          {
            TrapData instance = new TrapData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int parameters = reader.ReadInt32();
          obj.parameters = parameters;
          continue;
        default:
          if (obj == null)
          {
            TrapData instance = new TrapData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      TrapData instance = new TrapData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// UserData is the top of the nesting: dungeon_head is a full DungeonData sub-message, which in
  /// turn holds ResourceData, HeroData and the lists. seed is zigzag-encoded like DungeonData.seed,
  /// and seed, heroCount and dungeonCount are always written.
  /// </summary>
  private static void Write(UserData obj, ProtoWriter writer)
  {
    if (obj.GetType() != typeof (UserData))
      TypeModel.ThrowUnexpectedSubtype(typeof (UserData), obj.GetType());
    int seed = obj.seed;
    ProtoWriter.WriteFieldHeader(1, WireType.SignedVariant, writer);
    ProtoWriter.WriteInt32(seed, writer);
    ResourceData resources = obj.resources;
    if (resources != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(resources, writer);
      DTSerializer.Write(resources, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    int heroCount = obj.heroCount;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(heroCount, writer);
    int dungeonCount = obj.dungeonCount;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(dungeonCount, writer);
    // The whole dungeon is written inside this one length prefix, so its byte count is known only
    // after every nested Write has finished; EndSubItem fills it in at that point.
    DungeonData dungeonHead = obj.dungeon_head;
    if (dungeonHead != null)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem(dungeonHead, writer);
      DTSerializer.Write(dungeonHead, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    ProtoWriter.AppendExtensionData(obj, writer);
  }

  /// <summary>
  /// Reads fields 1 to 5. seed needs the SignedVariant Hint, and resources and dungeon_head merge
  /// into any instances obj already holds, so reading into an existing UserData updates its dungeon
  /// in place instead of replacing it.
  /// </summary>
  private static UserData Read(UserData obj, ProtoReader reader)
  {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0)
    {
      switch (field)
      {
        case 1:
          if (obj == null)
          {
            UserData instance = new UserData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.Hint(WireType.SignedVariant);
          int seed = reader.ReadInt32();
          obj.seed = seed;
          continue;
        case 2:
          if (obj == null)
          {
            UserData instance = new UserData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          ResourceData resources = obj.resources;
          SubItemToken token1 = ProtoReader.StartSubItem(reader);
          ResourceData resourceData1 = DTSerializer.Read(resources, reader);
          ProtoReader.EndSubItem(token1, reader);
          if (resourceData1 != null)
          {
            obj.resources = resourceData1;
            continue;
          }
          continue;
        case 3:
          if (obj == null)
          {
            UserData instance = new UserData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int heroCount = reader.ReadInt32();
          obj.heroCount = heroCount;
          continue;
        case 4:
          if (obj == null)
          {
            UserData instance = new UserData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          int dungeonCount = reader.ReadInt32();
          obj.dungeonCount = dungeonCount;
          continue;
        case 5:
          if (obj == null)
          {
            UserData instance = new UserData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          DungeonData dungeonHead = obj.dungeon_head;
          SubItemToken token2 = ProtoReader.StartSubItem(reader);
          DungeonData dungeonData1 = DTSerializer.Read(dungeonHead, reader);
          ProtoReader.EndSubItem(token2, reader);
          if (dungeonData1 != null)
          {
            obj.dungeon_head = dungeonData1;
            continue;
          }
          continue;
        default:
          if (obj == null)
          {
            UserData instance = new UserData();
            ProtoReader.NoteObject(instance, reader);
            obj = instance;
          }
          reader.AppendExtensionData(obj);
          continue;
      }
    }
    if (obj == null)
    {
      UserData instance = new UserData();
      ProtoReader.NoteObject(instance, reader);
      obj = instance;
    }
    return obj;
  }

  /// <summary>
  /// Array.IndexOf compares Type objects for equality, so only the exact listed types get a key; a
  /// derived type, like any other unlisted type, gets -1. The search runs linearly over the twenty
  /// entries.
  /// </summary>
  protected override int GetKeyImpl(System.Type type)
  {
    return Array.IndexOf<System.Type>(DTSerializer.knownTypes, type);
  }

  /// <summary>
  /// key comes from GetKeyImpl, so it is the index into knownTypes, and each case casts to the type
  /// at that index. A key with no case falls out of the switch and writes nothing. A value whose
  /// runtime type does not match the cast throws InvalidCastException before any bytes are written.
  /// </summary>
  protected override void Serialize(int key, object value, ProtoWriter writer)
  {
    switch (key)
    {
      case 0:
        DTSerializer.Write((BreakableData) value, writer);
        break;
      case 1:
        DTSerializer.Write((CharacterData) value, writer);
        break;
      case 2:
        DTSerializer.Write((ChestData) value, writer);
        break;
      case 3:
        DTSerializer.Write((CoordData) value, writer);
        break;
      case 4:
        DTSerializer.Write((CustomPrefab) value, writer);
        break;
      case 5:
        DTSerializer.Write((DoorData) value, writer);
        break;
      case 6:
        DTSerializer.Write((DungeonData) value, writer);
        break;
      case 7:
        DTSerializer.Write((EnemyData) value, writer);
        break;
      case 8:
        DTSerializer.Write((EnemyStats) value, writer);
        break;
      case 9:
        DTSerializer.Write((FeatureData) value, writer);
        break;
      case 10:
        DTSerializer.Write((GoldData) value, writer);
        break;
      case 11:
        DTSerializer.Write((HeroData) value, writer);
        break;
      case 12:
        DTSerializer.Write((InteractiveData) value, writer);
        break;
      case 13:
        DTSerializer.Write((ItemData) value, writer);
        break;
      case 14:
        DTSerializer.Write((LayoutData) value, writer);
        break;
      case 15:
        DTSerializer.Write((LayoutRecti) value, writer);
        break;
      case 16:
        DTSerializer.Write((ResourceData) value, writer);
        break;
      case 17:
        DTSerializer.Write((RoomData) value, writer);
        break;
      case 18:
        DTSerializer.Write((TrapData) value, writer);
        break;
      case 19:
        DTSerializer.Write((UserData) value, writer);
        break;
    }
  }

  /// <summary>
  /// An unknown key returns null rather than throwing. TypeModel never passes one: it rejects a
  /// type outside knownTypes with an InvalidOperationException before reaching this switch.
  /// </summary>
  protected override object Deserialize(int key, object value, ProtoReader reader)
  {
    // value is either null or an existing instance to merge into. The cast passes null through,
    // and the chosen Read then creates the object itself. Every listed key returns a non-null
    // object, because each Read ends by creating one when needed.
    switch (key)
    {
      case 0:
        return DTSerializer.Read((BreakableData) value, reader);
      case 1:
        return DTSerializer.Read((CharacterData) value, reader);
      case 2:
        return DTSerializer.Read((ChestData) value, reader);
      case 3:
        return DTSerializer.Read((CoordData) value, reader);
      case 4:
        return DTSerializer.Read((CustomPrefab) value, reader);
      case 5:
        return DTSerializer.Read((DoorData) value, reader);
      case 6:
        return DTSerializer.Read((DungeonData) value, reader);
      case 7:
        return DTSerializer.Read((EnemyData) value, reader);
      case 8:
        return DTSerializer.Read((EnemyStats) value, reader);
      case 9:
        return DTSerializer.Read((FeatureData) value, reader);
      case 10:
        return DTSerializer.Read((GoldData) value, reader);
      case 11:
        return DTSerializer.Read((HeroData) value, reader);
      case 12:
        return DTSerializer.Read((InteractiveData) value, reader);
      case 13:
        return DTSerializer.Read((ItemData) value, reader);
      case 14:
        return DTSerializer.Read((LayoutData) value, reader);
      case 15:
        return DTSerializer.Read((LayoutRecti) value, reader);
      case 16:
        return DTSerializer.Read((ResourceData) value, reader);
      case 17:
        return DTSerializer.Read((RoomData) value, reader);
      case 18:
        return DTSerializer.Read((TrapData) value, reader);
      case 19:
        return DTSerializer.Read((UserData) value, reader);
      default:
        return null;
    }
  }
}
