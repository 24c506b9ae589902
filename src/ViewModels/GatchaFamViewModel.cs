/*
 * Simulates pet gacha draws and tallies the gems they would cost. Each draw picks a pet by walking
 * the luck table until a cumulative threshold passes a random roll. Try and Try10 add every drawn
 * pet to Attempts. When a target type is selected, they keep drawing singles or ten-packs until
 * one matches it. Each press adds its own cost to diamonds, and SetResume then rebuilds the
 * colored per-name summary. ResetCommand clears the list, the summary and the gem count together.
 */
using FlyffLegacyTools.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using FlyffLegacyTools.Resources;
using Xamarin.Essentials;
using FlyffLegacyTools.Services;

namespace FlyffLegacyTools.ViewModels
{
    public class GatchaFamViewModel : BaseViewModel
    {
        public List<Familier> Fams => Constantes.GatchaFams;
        public List<FamSelection> FamSelections => Constantes.FamSelections;

        /// <summary>
        /// A single Random instance is reused for every draw, so successive rolls come from one
        /// sequence.
        /// </summary>
        private Random rand = new Random();

        private FamSelection famSelected;
        public FamSelection FamSelected
        {
            get => famSelected;
            set => SetProperty(ref famSelected, value);
        }

        /// <summary>
        /// Holds every pet drawn since the last reset, in draw order. SetResume and both cost
        /// calculations count from it.
        /// </summary>
        public ObservableCollection<Familier> Attempts { get; set; }

        private FormattedString resume;
        public FormattedString Resume
        {
            get => resume;
            set => SetProperty(ref resume, value);
        }

        private const int price = 150;
        private const int price777 = 777;
        private const int price10 = 1350;

        /// <summary>
        /// Gems spent since the last reset, each press adding its own cost as it is made.
        /// </summary>
        private int diamonds;

        private bool haveEvent777;
        public bool HaveEvent777
        {
            get { return haveEvent777; }
            set { SetProperty(ref haveEvent777, value); }
        }

        private bool haveDragon;
        public bool HaveDragon
        {
            get { return haveDragon; }
            set { SetProperty(ref haveDragon, value); }
        }

        public Command TryCommand { get; set; }
        public Command Try10Command { get; set; }
        public Command ResetCommand { get; set; }

        public GatchaFamViewModel()
        {
            Title = AppResources.GachaPetTitle;
            Attempts = new ObservableCollection<Familier>();

            // The first selection entry becomes the default target.
            FamSelected = FamSelections.First();

            TryCommand = new Command(Try);
            Try10Command = new Command(Try10);

            ResetCommand = new Command(() =>
            {
                Resume = string.Empty;
                Attempts.Clear();
                diamonds = 0;
            });
        }

        void Try()
        {
            GlobalService.Instance.AnalyticsService.LogEvent("Try Gatcha 1 by 1");
            var count = Attempts.Count;
            // A selection with a null FamType means no target, so only one draw is made.
            if (FamSelected?.FamType != null)
            {
                Familier f;
                do
                {
                    f = Gatcha();
                    Attempts.Add(f);
                } while (!IsGoodFam(f));
            }
            else
                Attempts.Add(Gatcha());

            // The cost is the number of pets added by this press times the single price. For
            // example, three draws before a match cost 3 × 150 = 450.
            diamonds += (Attempts.Count - count) * price;
            SetResume();
        }

        void Try10()
        {
            GlobalService.Instance.AnalyticsService.LogEvent("Try Gatcha 10");
            var count = Attempts.Count;
            if (FamSelected?.FamType != null)
            {
                Familier f;
                var list = new List<Familier>();
                do
                {
                    list.Clear();
                    for (int i = 0; i < 10; i++)
                    {
                        // The tenth slot is a guaranteed-rare pull when none of the first nine
                        // were rare. It uses the ten-pack luck columns instead.
                        if (i == 9 && !list.Exists(x => x.Rare))
                        {
                            f = Gatcha(true);
                            list.Add(f);
                            Attempts.Add(f);
                        }
                        else
                        {
                            f = Gatcha();
                            list.Add(f);
                            Attempts.Add(f);
                        }
                    }
                } while (!IsGoodFam(list));
            }
            else
            {
                var list = new List<Familier>();
                for (int i = 0; i < 10; i++)
                {
                    Familier fam;
                    if (i == 9 && !list.Exists(f => f.Rare))
                    {
                        fam = Gatcha(true);
                        list.Add(fam);
                        Attempts.Add(fam);
                    }
                    else
                    {
                        fam = Gatcha();
                        list.Add(fam);
                        Attempts.Add(fam);
                    }
                }
            }

            // Every batch adds exactly ten pets, so the division counts batches exactly. Two packs
            // during the 777 event cost 2 × 777 = 1554, and two packs otherwise cost 2 × 1350 =
            // 2700.
            diamonds += (Attempts.Count - count) / 10 * (haveEvent777 ? price777 : price10);
            SetResume();
        }

        /// <summary>
        /// The Dragon target accepts either dragon color. Any target type not listed in the switch,
        /// or no target at all, counts every pet as a match, so the draw loops stop after one pass.
        /// </summary>
        bool IsGoodFam(Familier f)
        {
            if (FamSelected.FamType != null)
            {
                switch (FamSelected.FamType)
                {
                    case FamType.Dragon:
                        return f.FamType == FamType.DragonEmeraude || f.FamType == FamType.DragonSapphire;
                    case FamType.Licorne:
                        return f.FamType == FamType.Licorne;
                    case FamType.DragonSapphire:
                        return f.FamType == FamType.DragonSapphire;
                    case FamType.DragonEmeraude:
                        return f.FamType == FamType.DragonEmeraude;
                    default:
                        break;
                }
            }
            return true;
        }

        bool IsGoodFam(List<Familier> fs)
        {
            return fs.Exists(f => IsGoodFam(f));
        }

        Familier Gatcha(bool ten = false)
        {
            // The roll is an integer from 0 to 9999. Luck values are multiplied by 100 so they
            // share this scale. For example, a first pet with luck 0.5 gives a threshold of 50, so
            // rolls 0 to 50 select it.
            var randomNumber = rand.Next(0, 10000);

            decimal total = 0;

            foreach (var fam in Fams)
            {
                // HaveDragon switches to the event luck columns. The ten flag switches to the
                // guaranteed-slot columns, where pets with zero luck are skipped and cannot be
                // chosen.
                if (HaveDragon)
                {
                    if (ten)
                    {
                        decimal luck = fam.LuckEvent10;
                        if (luck == 0)
                            continue;
                        total += luck * 100;
                    }
                    else
                        total += fam.LuckEvent * 100;
                }
                else
                {
                    if (ten)
                    {
                        decimal luck = fam.Luck10;
                        if (luck == 0)
                            continue;
                        total += luck * 100;
                    }
                    else
                        total += fam.Luck * 100;
                }

                // The thresholds are cumulative, so each pet owns the band between the previous
                // total and this one.
                if (total >= randomNumber)
                    return fam;
            }

            // This is reached only when the roll exceeds the summed thresholds. The last pet then
            // takes the remainder.
            return Fams.Last();
        }

        void SetResume()
        {
            if (Attempts?.Count > 0)
            {
                // Counts pets by display name. Rare names are colored by comparing against the
                // localized names, and any other rare name is shown in red.
                var keyValues = Attempts.GroupBy(x => x.Name).ToDictionary(x => x.Key, x => x.Count());
                var list = new FormattedString();
                if (keyValues?.Keys?.Count > 0)
                {
                    foreach (var item in keyValues.Keys)
                    {
                        var quantity = keyValues[item];
                        var text = $"{item} x{quantity}";
                        var span = new Span { Text = text };
                        if (Fams.Where(f => f.Name == item).First().Rare == true)
                        {
                            if (item == AppResources.DragonEmerald)
                                span.ForegroundColor = Color.Green;
                            else if (item == AppResources.DragonSapphire)
                                span.ForegroundColor = Color.Blue;
                            else if (item == AppResources.Unicorn)
                                span.ForegroundColor = Color.Violet;
                            else
                                span.ForegroundColor = Color.Red;
                        }
                        list.Spans.Add(span);
                        list.Spans.Add(new Span() { Text = Environment.NewLine });
                    }

                    // The sum of what each press cost since the last reset.
                    var priceText = $"{AppResources.Diamond}s : {diamonds}";
                    var priceSpan = new Span { Text = priceText, ForegroundColor = Color.DarkGoldenrod };
                    list.Spans.Add(priceSpan);

                    // Resume is replaced only when there are attempts. With an empty list, the
                    // previous summary stays.
                    Resume = list;
                }
            }
        }
    }
}
