/*
 * Writes a sample save to the path given on the command line with DTSerializer, reads that file
 * back into a new UserData and prints a few of its values and the file size. The save is built as
 * a UserData holding one DungeonData, with a hero, items, a room and a door. The file is fully
 * written and closed before it is opened again for reading.
 */
using System;
using System.IO;
using System.Linq;
using DataStore;

/// <summary>
/// Saves a small game with the precompiled DTSerializer, loads it back from the file and prints
/// what was read.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // The program needs exactly one argument, the output path. With any other count it prints
        // the usage text and exits with 2.
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project examples/SaveGame -- PATH");
            return 2;
        }

        DungeonData dungeon = new DungeonData
        {
            version = 1, seed = -7, level = 3, progress = 40,
            hero = new HeroData { name = "Ayla", level = 5, xp = 1200, skin = "rogue", mesh = "hero_f" },
        };
        dungeon.inventory.Add(new ItemData { name = "Short Sword", type = 1, durability = 30 });
        dungeon.inventory.Add(new ItemData { name = "Healing Potion", type = 4 });
        dungeon.rooms.Add(new RoomData { id = 1, explored = true });
        dungeon.doors.Add(new DoorData { coord = new CoordData { x = 4, y = 9 }, locked = true });

        UserData save = new UserData
        {
            seed = 2024, heroCount = 1, dungeonCount = 1,
            resources = new ResourceData { gold = 350 },
            dungeon_head = dungeon,
        };
        save.resources.upgrades.Add(2);

        DTSerializer serializer = new DTSerializer();
        // File.Create replaces any existing file. The using block closes it, so every byte is on
        // disk before the read below opens it.
        using (FileStream file = File.Create(args[0]))
            serializer.Serialize(file, save);

        UserData loaded;
        // Passing null as the second argument makes Deserialize build a new UserData rather than
        // merge into an existing one.
        using (FileStream file = File.OpenRead(args[0]))
            loaded = (UserData) serializer.Deserialize(file, null, typeof(UserData));

        // These lines rely on the file holding a dungeon_head with a hero, as the save written
        // above does.
        HeroData hero = loaded.dungeon_head.hero;
        Console.WriteLine("seed: " + loaded.seed);
        Console.WriteLine("gold: " + loaded.resources.gold);
        Console.WriteLine("hero: " + hero.name + ", level " + hero.level);
        Console.WriteLine("inventory: " + string.Join(", ", loaded.dungeon_head.inventory.Select(item => item.name)));
        Console.WriteLine("rooms: " + loaded.dungeon_head.rooms.Count + ", doors: " + loaded.dungeon_head.doors.Count);
        Console.WriteLine("file: " + new FileInfo(args[0]).Length + " bytes");
        return 0;
    }
}
