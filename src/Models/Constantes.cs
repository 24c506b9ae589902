/*
 * Holds fixed lists, built once when the type is first used, whose names come from AppResources at
 * that moment. Each list is one shared mutable instance that every caller reads directly.
 * UpViewModel, for example, binds BaseRate and VipRate and indexes into BaseRate. GuidesUrl is the
 * exception: it is worked out again on every read.
 */
using FlyffLegacyTools.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FlyffLegacyTools.Models
{
    /// <summary>
    /// The game's tables that the simulators read, and the guide blog's address.
    /// </summary>
    public static class Constantes
    {
        /// <summary>
        /// Single-draw chances add up to 100 both without the event
        /// (25+25+20+15+10+2+1.5+0.75+0.75) and with it (24+24+20+15+10+2+1+2+2). Only the Rare
        /// pets have tenth-draw chances, which also add up to 100 (40+30+15+15 and 30+20+25+25).
        /// The common pets are left at 0 there.
        /// </summary>
        public static List<Familier> GatchaFams { get; } = new List<Familier>
        {
            new Familier { Name = AppResources.Rabbit, Luck = 25, LuckEvent = 24 },
            new Familier { Name = AppResources.Fox, Luck = 25, LuckEvent = 24 },
            new Familier { Name = AppResources.Owl, Luck = 20, LuckEvent = 20 },
            new Familier { Name = AppResources.Tiger, Luck = 15, LuckEvent = 15 },
            new Familier { Name = AppResources.Lion, Luck = 10, LuckEvent = 10 },
            new Familier { Name = AppResources.Griffin, Rare = true, Luck = 2, LuckEvent = 2, Luck10 = 40, LuckEvent10 = 30 },
            new Familier { Name = AppResources.Unicorn, FamType = FamType.Licorne, Rare = true, Luck = 1.5m, LuckEvent = 1, Luck10 = 30, LuckEvent10 = 20 },
            new Familier { Name = AppResources.DragonEmerald, FamType = FamType.DragonEmeraude, Rare = true, Luck = 0.75m, LuckEvent = 2, Luck10 = 15, LuckEvent10 = 25 },
            new Familier { Name = AppResources.DragonSapphire, FamType = FamType.DragonSapphire, Rare = true, Luck = 0.75m, LuckEvent = 2, Luck10 = 15, LuckEvent10 = 25 }
        };

        /// <summary>
        /// The first entry has no FamType and stands for any pet. No pet in GatchaFams carries
        /// FamType.Dragon, since the two dragons carry DragonEmeraude and DragonSapphire.
        /// </summary>
        public static List<FamSelection> FamSelections { get; } = new List<FamSelection>
        {
            new FamSelection { Name = AppResources.AnyPet },
            new FamSelection { Name = AppResources.Dragon, FamType = FamType.Dragon },
            new FamSelection { Name = AppResources.DragonEmerald, FamType = FamType.DragonEmeraude },
            new FamSelection { Name = AppResources.DragonSapphire, FamType = FamType.DragonSapphire },
            new FamSelection { Name = AppResources.Unicorn, FamType = FamType.Licorne }
        };

        public static List<Item> ItemRate { get; } = new List<Item>
        {
            new Item { Name = AppResources.RareItem, Rate = 5, Stat = 2 },
            new Item { Name = AppResources.UniqueItem, Rate = 10, Stat = 4.5m },
            new Item { Name = AppResources.LegendaryItem, Rate = 20, Stat = 8 }
        };

        /// <summary>
        /// The no-scroll entry has Rate 1, which leaves the success rate unchanged when multiplied.
        /// </summary>
        public static List<Scroll> ScrollRate { get; } = new List<Scroll>
        {
            new Scroll { Name = AppResources.NoScroll, Rate = 1 },
            new Scroll { Name = AppResources.FusionScroll, Rate = 1.5m },
            new Scroll { Name = AppResources.GreaterFusionScroll, Rate = 2 }
        };

        /// <summary>
        /// The success rate of going one level up from each level, +0 to the top level, which
        /// cannot go up.
        /// </summary>
        public static List<LevelRate> BaseRate { get; } = new decimal[] { 90, 80, 70, 60, 50, 40, 30, 20, 10, 5, 0 }
            .Select((rate, level) => new LevelRate { Level = level, Rate = rate }).ToList();

        /// <summary>
        /// As in BaseRate, Select's index becomes Level, so item n of each list has Level n.
        /// UpViewModel relies on this when it steps up with BaseRate[Level + 1]. VIP level n adds n
        /// % to the success rate.
        /// </summary>
        public static List<LevelRate> VipRate { get; } = new decimal[] { 0, 1, 2, 3, 4, 5 }
            .Select((rate, level) => new LevelRate { Level = level, Rate = rate }).ToList();

        /// <summary>
        /// GUIDES_URL is read on every use, so setting it later still takes effect, as the guide
        /// test does. The value is the REST API root, and the posts path is appended to it, so it
        /// should end with "/".
        /// </summary>
        public static string GuidesUrl => Environment.GetEnvironmentVariable("GUIDES_URL") ?? "https://guides.example/wp-json/";
    }
}
