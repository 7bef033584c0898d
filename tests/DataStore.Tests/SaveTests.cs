/*
 * Tests the precompiled DTSerializer against exact protobuf wire bytes and against round trips.
 * FullSave builds one save in which every record holds non-default values. Most tests serialize it
 * to a MemoryStream, rewind, read it back and compare fields or hex. Other tests pin single
 * encodings: ZigZag against plain varints, fixed32 floats, omitted defaults, fields written even
 * at zero, and packed lists. Further tests check that unknown fields are kept, that loading merges
 * into an existing object, that deep clones are separate, and that output matches a
 * RuntimeTypeModel built at run time. A stream must be rewound to position 0 between writing and
 * reading.
 */
using System;
using System.IO;
using System.Linq;
using DataStore;
using ProtoBuf.Meta;
using Xunit;

public class SaveTests
{
    private readonly DTSerializer serializer = new DTSerializer();

    /// <summary>
    /// Derives from ResourceData without being known to the serializer, so a save holding it must
    /// be refused on write.
    /// </summary>
    private class ExtraResources : ResourceData
    {
    }

    /// <summary>
    /// Has no serialization contract at all, so writing it must fail.
    /// </summary>
    private class Unlisted
    {
    }

    /// <summary>
    /// A save with every record and list that a game writes, each holding values other than its
    /// defaults.
    /// </summary>
    private static UserData FullSave()
    {
        // Every scalar here is non-zero, so each field reaches the wire and the byte test can pin
        // it.
        ResourceData resources = new ResourceData
        {
            gold = 350, gems = 12, levelUnlocked = 5, gathered_level = 6, gathered_gold = 70,
            gathered_gems = 8, gathered_enemies = 9,
        };
        resources.upgrades.AddRange(new[] { 1, 4 });
        resources.enemies.Add(new EnemyStats { name = "bat", totalCount = 3, rewardCount = 1, rewardLimit = 5, reclaimed = true });

        // orientation is set to 0 on purpose. Its default is -1, as the defaults test shows, so 0
        // is a value that gets written.
        HeroData hero = new HeroData
        {
            name = "Ayla", level = 5, xp = 1200, hitpoints = 30, mana = 12, skin = "rogue", mesh = "hero_f",
            x = -2, y = 3, orientation = 0, champion = true,
        };
        hero.attributesBase.AddRange(new[] { 3, 4 });
        hero.attributesGained.Add(1);

        DungeonData dungeon = new DungeonData
        {
            version = 2, seed = -3, level = 4, progress = 55, hero = hero,
            resources = new ResourceData { gold = 10 },
        };
        dungeon.inventory.Add(new ItemData
        {
            name = "sword", type = 1, deleted = true, x = 1.5f, y = -2.25f, equipmentType = 2, equippedBy = "Ayla",
            durability = 30, level = 2, xp = 15, quality = 3, elementalType = 4,
        });
        // The potion leaves most fields unset. This covers default values inside a list element.
        dungeon.inventory.Add(new ItemData { name = "potion", type = 4 });
        dungeon.items.Add(new ItemData { name = "key", type = 7 });
        RoomData room = new RoomData { id = 1, explored = true };
        room.neighbors.AddRange(new[] { 2, 3 });
        dungeon.rooms.Add(room);
        // Room 2 has no neighbours and explored is false, yet it still appears on the wire,
        // because id and explored are written even at zero.
        dungeon.rooms.Add(new RoomData { id = 2 });
        // trapSupport = false is the non-default here, because this field defaults to true.
        dungeon.doors.Add(new DoorData
        {
            coord = new CoordData { x = 4, y = 9 }, open = true, locked = true, boss = true, trap = true, trapSupport = false,
        });
        dungeon.chests.Add(new ChestData { coord = new CoordData { x = 1, y = 2 }, open = true, large = true, value = 30, deleted = true });
        dungeon.golds.Add(new GoldData { x = -1, y = 2, value = 15, deleted = true, type = 1 });
        dungeon.enemies.Add(new EnemyData
        {
            character = new CharacterData { name = "orc", health = 20, state = 1 }, x = 7, y = 8, champion = true,
        });
        dungeon.breakables.Add(new BreakableData { coord = new CoordData { x = 3, y = 3 }, broken = true, value = 4 });
        dungeon.traps.Add(new TrapData { name = "spikes", coord = new CoordData { x = 5, y = 6 }, parameters = 2 });
        dungeon.instances.Add(new InteractiveData { coord = new CoordData { x = 6, y = 7 }, value = 1, state = 2, name = "lever" });
        // purchases is field 16, so each entry needs the two-byte tag 0x82 0x01, which is (16 <<
        // 3) | 2 = 130.
        dungeon.purchases.AddRange(new[] { "pack_a", "pack_b" });

        // A negative seed exercises ZigZag encoding at the root.
        return new UserData { seed = -7, heroCount = 2, dungeonCount = 3, resources = resources, dungeon_head = dungeon };
    }

    [Fact]
    public void SaveWritesEveryPartOfTheGame()
    {
        // Pins the exact bytes, so any change to a field number, wire type, encoding or field
        // order fails here.
        MemoryStream stream = new MemoryStream();
        serializer.Serialize(stream, FullSave());

        // Each tag is the field number shifted left by three, OR the wire type. For example, seed
        // -7 ZigZags to 13 = 0x0D under tag 0x08 (field 1, varint). Nested records are
        // length-prefixed: 2A9102 is field 5 with the two-byte length 0x91 0x02 = 17 + 2 * 128 =
        // 273. Lists repeat their tag for each element, and version, as field 17, comes last.
        string expected =
            "080D" + "1222" +                                             // seed -7 (ZigZag), resources
                "08DE02" + "100C" + "1801" + "1804" + "2005" + "2806" + "3046" + "3808" + "4009" +
                "4A0D" + "0A03626174" + "1003" + "1801" + "2005" + "2801" + // EnemyStats "bat"
            "1802" + "2003" +                                             // heroCount, dungeonCount
            "2A9102" +                                                    // dungeon_head
                "0805" + "1004" + "1837" + "2202080A" +                   // seed -3, level, progress, resources
                "2A2C" + "120441796C61" + "1805" + "20B009" + "281E" + "300C" + "3803" + "3804" + "4001" +
                    "4A05726F677565" + "52066865726F5F66" + "5803" + "6006" + "6800" + "7001" + // hero
                "3227" + "120573776F7264" + "1801" + "2001" + "2802" + "320441796C61" + "381E" + "4002" +
                    "480F" + "5003" + "650000C03F" + "6D000010C0" + "7004" + // inventory: sword
                "320A" + "1206706F74696F6E" + "1804" +                    // inventory: potion
                "3A07" + "12036B6579" + "1807" +                          // items: key
                "4208" + "0801" + "1001" + "1802" + "1803" + "4204" + "0802" + "1000" + // rooms
                "4A10" + "0A0408041009" + "1001" + "1801" + "2001" + "2801" + "3000" + // door
                "520E" + "0A0408011002" + "1001" + "2001" + "281E" + "3001" +          // chest
                "5A0A" + "100F" + "2001" + "2801" + "3001" + "3804" +                  // gold
                "6211" + "0A09" + "0A036F7263" + "1014" + "1801" + "2001" + "2807" + "3008" + // enemy
                "6A0A" + "0A0408031003" + "1001" + "2004" +                            // breakable
                "7212" + "0A067370696B6573" + "120408051006" + "1800" + "2002" +       // trap
                "7A13" + "0800" + "120408061007" + "1801" + "2002" + "2A056C65766572" + // instance
                "8201067061636B5F61" + "8201067061636B5F62" +             // purchases
                "880102";                                                 // version, field 17
        // Convert.ToHexString gives upper-case hex, matching the expected string.
        Assert.Equal(expected, Convert.ToHexString(stream.ToArray()));
    }

    [Fact]
    public void LoadGivesBackEveryValueThatWasSaved()
    {
        MemoryStream stream = new MemoryStream();
        serializer.Serialize(stream, FullSave());
        // Without rewinding, the read would start at the end of the data just written.
        stream.Position = 0;
        // A null target asks for a fresh UserData instead of a merge.
        UserData save = (UserData) serializer.Deserialize(stream, null, typeof(UserData));

        Assert.Equal((-7, 2, 3), (save.seed, save.heroCount, save.dungeonCount));
        ResourceData resources = save.resources;
        Assert.Equal((350, 12, 5, 6, 70, 8, 9), (resources.gold, resources.gems, resources.levelUnlocked,
            resources.gathered_level, resources.gathered_gold, resources.gathered_gems, resources.gathered_enemies));
        Assert.Equal(new[] { 1, 4 }, resources.upgrades);
        EnemyStats stats = Assert.Single(resources.enemies);
        Assert.Equal(("bat", 3, 1, 5, true), (stats.name, stats.totalCount, stats.rewardCount, stats.rewardLimit, stats.reclaimed));

        DungeonData dungeon = save.dungeon_head;
        Assert.Equal((2, -3, 4, 55, 10), (dungeon.version, dungeon.seed, dungeon.level, dungeon.progress, dungeon.resources.gold));
        HeroData hero = dungeon.hero;
        Assert.Equal(("Ayla", 5, 1200, 30, 12, "rogue", "hero_f"), (hero.name, hero.level, hero.xp, hero.hitpoints, hero.mana, hero.skin, hero.mesh));
        Assert.Equal((-2, 3, 0, true), (hero.x, hero.y, hero.orientation, hero.champion));
        Assert.Equal(new[] { 3, 4 }, hero.attributesBase);
        Assert.Equal(new[] { 1 }, hero.attributesGained);

        Assert.Equal(new[] { "sword", "potion" }, dungeon.inventory.Select(item => item.name));
        ItemData sword = dungeon.inventory[0];
        Assert.Equal((1, true, 1.5f, -2.25f, 2, "Ayla"), (sword.type, sword.deleted, sword.x, sword.y, sword.equipmentType, sword.equippedBy));
        Assert.Equal((30, 2, 15, 3, 4), (sword.durability, sword.level, sword.xp, sword.quality, sword.elementalType));
        // The potion's unset fields come back as their defaults, and equippedBy comes back as an
        // empty string, not null.
        Assert.Equal((4, false, 0f, ""), (dungeon.inventory[1].type, dungeon.inventory[1].deleted, dungeon.inventory[1].x, dungeon.inventory[1].equippedBy));
        ItemData key = Assert.Single(dungeon.items);
        Assert.Equal(("key", 7), (key.name, key.type));

        Assert.Equal(new[] { (1, true), (2, false) }, dungeon.rooms.Select(room => (room.id, room.explored)));
        Assert.Equal(new[] { 2, 3 }, dungeon.rooms[0].neighbors);
        // Room 2 wrote no neighbours. Its list loads empty rather than null, or Assert.Empty would
        // fail.
        Assert.Empty(dungeon.rooms[1].neighbors);
        DoorData door = Assert.Single(dungeon.doors);
        Assert.Equal((4, 9, true, true, true, true, false), (door.coord.x, door.coord.y, door.open, door.locked, door.boss, door.trap, door.trapSupport));
        ChestData chest = Assert.Single(dungeon.chests);
        Assert.Equal((1, 2, true, true, 30, true), (chest.coord.x, chest.coord.y, chest.open, chest.large, chest.value, chest.deleted));
        GoldData gold = Assert.Single(dungeon.golds);
        Assert.Equal((-1, 2, 15, true, 1), (gold.x, gold.y, gold.value, gold.deleted, gold.type));
        EnemyData enemy = Assert.Single(dungeon.enemies);
        Assert.Equal(("orc", 20, 1), (enemy.character.name, enemy.character.health, enemy.character.state));
        Assert.Equal((7, 8, true), (enemy.x, enemy.y, enemy.champion));
        BreakableData breakable = Assert.Single(dungeon.breakables);
        Assert.Equal((3, 3, true, 4), (breakable.coord.x, breakable.coord.y, breakable.broken, breakable.value));
        TrapData trap = Assert.Single(dungeon.traps);
        // trap.deleted was never set and loads as false.
        Assert.Equal(("spikes", 5, 6, false, 2), (trap.name, trap.coord.x, trap.coord.y, trap.deleted, trap.parameters));
        InteractiveData lever = Assert.Single(dungeon.instances);
        // lever.deleted was never set and loads as false.
        Assert.Equal((false, 6, 7, 1, 2, "lever"), (lever.deleted, lever.coord.x, lever.coord.y, lever.value, lever.state, lever.name));
        Assert.Equal(new[] { "pack_a", "pack_b" }, dungeon.purchases);
    }

    [Fact]
    public void LevelContentSavesAndLoadsAsTheRoot()
    {
        // FeatureData and LayoutData are written and read as top-level roots, not only as nested
        // records.
        FeatureData feature = new FeatureData { dynamicContent = true, populate = true, floor = "stone" };
        feature.doors.Add(new DoorData { coord = new CoordData { x = 1, y = 1 }, boss = true });
        feature.chests.Add(new ChestData { coord = new CoordData { x = 2, y = 2 }, value = 5 });
        feature.goldPiles.Add(new GoldData { x = -4, value = 9, type = 2 });
        feature.enemies.Add(new EnemyData { character = new CharacterData { name = "imp", health = 3 }, y = 6 });
        feature.startingPoints.Add(new CoordData { x = 0, y = 1 });
        feature.exitPoints.Add(new CoordData { x = 8, y = 9 });
        feature.traps.Add(new TrapData { name = "pit", coord = new CoordData { x = 3, y = 4 }, deleted = true });
        feature.prefabs.Add(new CustomPrefab { coord = new CoordData { x = 5, y = 5 }, name = "altar", blocking = true });
        LayoutData layout = new LayoutData { add = new LayoutRecti { xMin = -2, xMax = 10, yMin = 0, yMax = 7 } };
        layout.free.Add(new CoordData { x = 3, y = 1 });
        layout.free.Add(new CoordData { x = 4, y = 2 });

        MemoryStream stream = new MemoryStream();
        serializer.Serialize(stream, feature);
        stream.Position = 0;
        FeatureData loaded = (FeatureData) serializer.Deserialize(stream, null, typeof(FeatureData));
        // A fresh stream keeps the layout bytes from landing after the feature bytes.
        stream = new MemoryStream();
        serializer.Serialize(stream, layout);
        stream.Position = 0;
        LayoutData loadedLayout = (LayoutData) serializer.Deserialize(stream, null, typeof(LayoutData));

        Assert.Equal((true, true, "stone"), (loaded.dynamicContent, loaded.populate, loaded.floor));
        DoorData door = Assert.Single(loaded.doors);
        // trapSupport was never set on this door, yet it loads true, its declared default.
        Assert.Equal((1, 1, true, true), (door.coord.x, door.coord.y, door.boss, door.trapSupport));
        Assert.Equal((2, 5), (Assert.Single(loaded.chests).coord.x, loaded.chests[0].value));
        // The gold pile's y was never set and loads as 0.
        Assert.Equal((-4, 0, 9, 2), (Assert.Single(loaded.goldPiles).x, loaded.goldPiles[0].y, loaded.goldPiles[0].value, loaded.goldPiles[0].type));
        Assert.Equal(("imp", 3, 6), (Assert.Single(loaded.enemies).character.name, loaded.enemies[0].character.health, loaded.enemies[0].y));
        Assert.Equal((0, 1), (Assert.Single(loaded.startingPoints).x, loaded.startingPoints[0].y));
        Assert.Equal((8, 9), (Assert.Single(loaded.exitPoints).x, loaded.exitPoints[0].y));
        Assert.Equal(("pit", 3, 4, true), (Assert.Single(loaded.traps).name, loaded.traps[0].coord.x, loaded.traps[0].coord.y, loaded.traps[0].deleted));
        Assert.Equal(("altar", 5, true), (Assert.Single(loaded.prefabs).name, loaded.prefabs[0].coord.y, loaded.prefabs[0].blocking));
        LayoutRecti add = loadedLayout.add;
        Assert.Equal((-2, 10, 0, 7), (add.xMin, add.xMax, add.yMin, add.yMax));
        Assert.Equal(new[] { (3, 1), (4, 2) }, loadedLayout.free.Select(cell => (cell.x, cell.y)));
    }

    [Fact]
    public void UnknownFieldsAreWrittenBackOnSave()
    {
        MemoryStream stream = new MemoryStream();
        serializer.Serialize(stream, FullSave());
        // Appends bytes for extra tagged fields that UserData does not declare. Reading must keep
        // them, and writing must emit them after the known fields, so the second save equals the
        // extended input byte for byte.
        byte[] newer = stream.ToArray().Concat(new byte[] { 0x98, 0x06, 0x2A, 0xA2, 0x06, 0x02, 0x68, 0x69 }).ToArray();

        UserData loaded = (UserData) serializer.Deserialize(new MemoryStream(newer), null, typeof(UserData));
        stream = new MemoryStream();
        serializer.Serialize(stream, loaded);

        Assert.Equal(Convert.ToHexString(newer), Convert.ToHexString(stream.ToArray()));
    }

    [Fact]
    public void LoadingIntoAnExistingSaveMergesIntoIt()
    {
        HeroData hero = new HeroData { name = "Old" };
        DungeonData head = new DungeonData { hero = hero };
        head.inventory.Add(new ItemData { name = "old" });
        // existing already holds values, and passing it as the target makes Deserialize read into
        // it.
        UserData existing = new UserData { seed = 99, resources = new ResourceData { gems = 40 }, dungeon_head = head };
        existing.resources.upgrades.Add(9);
        MemoryStream stream = new MemoryStream();
        serializer.Serialize(stream, FullSave());
        stream.Position = 0;

        UserData merged = (UserData) serializer.Deserialize(stream, existing, typeof(UserData));

        // A merge returns the same instance. A scalar present in the stream overwrites the old
        // value, so seed 99 becomes -7 and gems 40 becomes 12. Repeated fields append after
        // existing elements, and nested records such as dungeon_head and hero are filled in place
        // rather than replaced.
        Assert.Same(existing, merged);
        Assert.Same(head, merged.dungeon_head);
        Assert.Equal((-7, 12), (merged.seed, merged.resources.gems));
        Assert.Equal(new[] { 9, 1, 4 }, merged.resources.upgrades);
        Assert.Equal(new[] { "old", "sword", "potion" }, head.inventory.Select(item => item.name));
        Assert.Same(hero, head.hero);
        // hero.name was replaced, and head.level went from 0 to the saved 4.
        Assert.Equal(("Ayla", 4), (hero.name, head.level));
    }

    [Fact]
    public void DeepCloneGivesAnEqualSeparateCopy()
    {
        UserData save = FullSave();
        // DeepClone must produce new objects all the way down, not share references with the
        // source.
        UserData copy = (UserData) serializer.DeepClone(save);

        Assert.NotSame(save, copy);
        Assert.NotSame(save.dungeon_head, copy.dungeon_head);
        Assert.NotSame(save.dungeon_head.inventory[0], copy.dungeon_head.inventory[0]);
        // Equal bytes show the copy holds the same values. Renaming the copy's hero then shows
        // that no hero object is shared.
        MemoryStream original = new MemoryStream(), copied = new MemoryStream();
        serializer.Serialize(original, save);
        serializer.Serialize(copied, copy);
        Assert.Equal(original.ToArray(), copied.ToArray());
        copy.dungeon_head.hero.name = "Other";
        Assert.Equal("Ayla", save.dungeon_head.hero.name);
    }

    [Fact]
    public void RuntimeModelWritesAndReadsTheSameBytes()
    {
        // A fresh protobuf-net model builds its serializers from the types at run time, with no
        // precompiled code, and must agree with DTSerializer.
        RuntimeTypeModel runtime = RuntimeTypeModel.Create();
        LayoutData layout = new LayoutData { add = new LayoutRecti { xMin = 1, xMax = 2, yMin = 3, yMax = 4 } };
        layout.free.Add(new CoordData { x = 5 });
        FeatureData feature = new FeatureData { floor = "ice" };
        feature.prefabs.Add(new CustomPrefab { coord = new CoordData(), name = "well" });
        MemoryStream precompiled = null, reflected = null;
        // FullSave must stay last. After the loop both streams still hold its bytes, which are
        // then read back as UserData.
        foreach (object record in new object[] { layout, feature, FullSave() })
        {
            precompiled = new MemoryStream();
            reflected = new MemoryStream();
            serializer.Serialize(precompiled, record);
            runtime.Serialize(reflected, record);
            Assert.Equal(precompiled.ToArray(), reflected.ToArray());
        }

        // Each model reads the other's output, and the other model writes the result again.
        // Matching bytes show that both read and write the same format.
        precompiled.Position = reflected.Position = 0;
        UserData readByRuntime = (UserData) runtime.Deserialize(precompiled, null, typeof(UserData));
        UserData readByPrecompiled = (UserData) serializer.Deserialize(reflected, null, typeof(UserData));
        MemoryStream again = new MemoryStream(), againRuntime = new MemoryStream();
        serializer.Serialize(again, readByRuntime);
        runtime.Serialize(againRuntime, readByPrecompiled);
        Assert.Equal(reflected.ToArray(), again.ToArray());
        Assert.Equal(precompiled.ToArray(), againRuntime.ToArray());
    }

    [Fact]
    public void UnknownTypesSubclassesAndCutInputAreRefused()
    {
        // Unlisted has no contract, and ExtraResources is an unknown subtype. Both are refused on
        // write with InvalidOperationException.
        Assert.ThrowsAny<InvalidOperationException>(() => serializer.Serialize(new MemoryStream(), new Unlisted()));
        UserData save = FullSave();
        save.resources = new ExtraResources();
        Assert.ThrowsAny<InvalidOperationException>(() => serializer.Serialize(new MemoryStream(), save));

        MemoryStream stream = new MemoryStream();
        serializer.Serialize(stream, FullSave());
        // The full save is longer than 200 bytes, since dungeon_head alone declares 273. The cut
        // therefore ends inside a record, and the read runs out of input.
        byte[] cut = stream.ToArray().Take(200).ToArray();
        Assert.Throws<EndOfStreamException>(() => serializer.Deserialize(new MemoryStream(cut), null, typeof(UserData)));
    }

    [Fact]
    public void ValuesEqualToTheirDefaultAreLeftOutAndLoadAsTheDefault()
    {
        // A field left at its declared default is not written and loads back as that default.
        // DoorData.trapSupport defaults to true, so only an explicit false adds 3000.
        // HeroData.orientation defaults to -1, so 0 adds 6800. An empty equippedBy or floor is
        // omitted. By contrast, CoordData x and y, and HeroData fields 3 and 4, are written even
        // at zero.
        foreach ((object record, string hex) in new (object, string)[]
        {
            (new DoorData { coord = new CoordData() }, "0A0408001000"),
            (new DoorData { coord = new CoordData(), trapSupport = false }, "0A04080010003000"),
            (new HeroData(), "18002000"),
            (new HeroData { orientation = 0 }, "180020006800"),
            (new ItemData { name = "a", equippedBy = "" }, "1201611800"),
            (new FeatureData { floor = "" }, ""),
        })
        {
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, record);
            Assert.Equal(hex, Convert.ToHexString(stream.ToArray()));
        }

        // Bytes that carry no trapSupport field load it as true, not false.
        Assert.True(((DoorData) serializer.Deserialize(new MemoryStream(Convert.FromHexString("0A0408001000")), null, typeof(DoorData))).trapSupport);
        Assert.Equal(-1, ((HeroData) serializer.Deserialize(new MemoryStream(Convert.FromHexString("18002000")), null, typeof(HeroData))).orientation);
        Assert.Equal("", ((ItemData) serializer.Deserialize(new MemoryStream(Convert.FromHexString("1201611800")), null, typeof(ItemData))).equippedBy);
        // An empty stream yields a FeatureData whose floor is an empty string.
        Assert.Equal("", ((FeatureData) serializer.Deserialize(new MemoryStream(), null, typeof(FeatureData))).floor);
    }

    [Fact]
    public void RequiredFieldsAreWrittenEvenWhenZeroOrFalse()
    {
        // These fields are written even when zero or false, so a reader always sees them.
        // DungeonData writes seed, level and progress, plus version as 880100, because field 17
        // needs the two-byte tag (17 << 3) = 136 = 0x88 0x01.
        foreach ((object record, string hex) in new (object, string)[]
        {
            (new CharacterData(), "10001800"),
            (new TrapData(), "18002000"),
            (new RoomData(), "08001000"),
            (new InteractiveData(), "0800"),
            (new DungeonData(), "080010001800" + "880100"),
        })
        {
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, record);
            Assert.Equal(hex, Convert.ToHexString(stream.ToArray()));
        }
    }

    [Fact]
    public void ZigZagPlainAndFloatFieldsUseTheirOwnEncoding()
    {
        // A negative int written as a plain varint is sign-extended to 64 bits, so -1 takes ten
        // bytes. ZigZag maps the same -1 to the single byte 01.
        string minusOne = "FFFFFFFFFFFFFFFFFF01";
        // The seeds, GoldData x and y, and HeroData x and y use ZigZag, so -1 is 01. CoordData and
        // EnemyData x and y use plain varints and take ten bytes each. ItemData x and y use wire
        // type 5 (0x65 = 12 << 3 | 5), a little-endian fixed32 float, so 1.5f = 0x3FC00000 is
        // written as 0000C03F.
        foreach ((object record, string hex) in new (object, string)[]
        {
            (new UserData { seed = -1 }, "0801" + "18002000"),
            (new DungeonData { seed = -1 }, "0801" + "10001800880100"),
            (new GoldData { x = -1, y = -1 }, "2800" + "3001" + "3801"),
            (new HeroData { x = -1, y = -1 }, "18002000" + "5801" + "6001"),
            (new CoordData { x = -1, y = -1 }, "08" + minusOne + "10" + minusOne),
            (new EnemyData { x = -1, y = -1 }, "28" + minusOne + "30" + minusOne),
            (new ItemData { x = 1.5f, y = -2.25f }, "1800" + "650000C03F" + "6D000010C0"),
        })
        {
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, record);
            Assert.Equal(hex, Convert.ToHexString(stream.ToArray()));
            // Reading back and writing again must give the same hex, so each encoding decodes to
            // the value it was written from.
            stream.Position = 0;
            object loaded = serializer.Deserialize(stream, null, record.GetType());
            stream = new MemoryStream();
            serializer.Serialize(stream, loaded);
            Assert.Equal(hex, Convert.ToHexString(stream.ToArray()));
        }
    }

    [Fact]
    public void PackedIntListsLoad()
    {
        // The writer emits one tag per list element, but the reader must also accept packed form.
        // Here 1A03 is field 3 with three bytes of varints: 02 and AC02, where 0x2C + 2 * 128 =
        // 300. ResourceData mixes a packed run with a separate 1804, and the values accumulate in
        // stream order.
        RoomData room = (RoomData) serializer.Deserialize(
            new MemoryStream(Convert.FromHexString("08011001" + "1A03" + "02AC02")), null, typeof(RoomData));
        HeroData hero = (HeroData) serializer.Deserialize(
            new MemoryStream(Convert.FromHexString("3A020304" + "42020105")), null, typeof(HeroData));
        ResourceData resources = (ResourceData) serializer.Deserialize(
            new MemoryStream(Convert.FromHexString("1A03" + "070809" + "1804")), null, typeof(ResourceData));

        Assert.Equal(new[] { 2, 300 }, room.neighbors);
        Assert.Equal(new[] { 3, 4 }, hero.attributesBase);
        Assert.Equal(new[] { 1, 5 }, hero.attributesGained);
        Assert.Equal(new[] { 7, 8, 9, 4 }, resources.upgrades);
    }
}
