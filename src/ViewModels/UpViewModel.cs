using FlyffLegacyTools.Models;
using Plugin.Toast;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using FlyffLegacyTools.Resources;
using FlyffLegacyTools.Services;

namespace FlyffLegacyTools.ViewModels
{
    /// <summary>
    /// Works out the success rate of upgrading an item one level from its level, the VIP level,
    /// the event and the scroll, and simulates attempts from a start level.
    /// </summary>
    public class UpViewModel : BaseViewModel
    {
        public List<LevelRate> BaseRate => Constantes.BaseRate;
        public List<LevelRate> VipRate => Constantes.VipRate;
        public List<int> Levels => BaseRate.Skip(1).Select(x => x.Level).ToList();

        /// <summary>
        /// Bonuses in % added to the success rate while the event or the scroll is on.
        /// </summary>
        private const decimal eventRate = 10;
        private const decimal scrollRate = 10;

        private LevelRate currentBaseRate;
        public LevelRate CurrentBaseRate
        {
            get { return currentBaseRate; }
            // Choosing a start level puts the item there.
            set { SetProperty(ref currentBaseRate, value); CurrentLevel = value; }
        }

        private LevelRate currentVipRate;
        public LevelRate CurrentVipRate
        {
            get { return currentVipRate; }
            set { SetProperty(ref currentVipRate, value); UpdateRate(); }
        }

        private bool haveEvent;
        public bool HaveEvent
        {
            get { return haveEvent; }
            set { SetProperty(ref haveEvent, value); UpdateRate(); }
        }

        private bool haveScroll;
        public bool HaveScroll
        {
            get { return haveScroll; }
            set { SetProperty(ref haveScroll, value); UpdateRate(); }
        }

        private LevelRate currentLevel;
        public LevelRate CurrentLevel
        {
            get { return currentLevel; }
            set { SetProperty(ref currentLevel, value); UpdateRate(); }
        }

        private int goalLevel;
        public int GoalLevel
        {
            get { return goalLevel; }
            set { SetProperty(ref goalLevel, value); }
        }

        private decimal successRate;
        public decimal SuccessRate
        {
            get { return successRate; }
            set { SetProperty(ref successRate, value); }
        }

        private string resume;
        public string Resume
        {
            get { return resume; }
            set { SetProperty(ref resume, value); }
        }

        public Command TryCommand { get; set; }
        public Command GoalCommand { get; set; }
        public Command ResetCommand { get; set; }

        private int successes;
        private int failures;

        private Random rand = new Random();

        public UpViewModel()
        {
            Title = AppResources.TitleUp;
            CurrentBaseRate = BaseRate.First();
            CurrentVipRate = VipRate.First();
            GoalLevel = Levels.First();

            TryCommand = new Command(() =>
            {
                GlobalService.Instance.AnalyticsService.LogEvent("UpTry");
                Try(true);
            });
            GoalCommand = new Command(() =>
            {
                GlobalService.Instance.AnalyticsService.LogEvent("UpTryGoal");
                while (CurrentLevel.Level < GoalLevel)
                    Try(false);
            });
            ResetCommand = new Command(() =>
            {
                CurrentLevel = CurrentBaseRate;
                successes = 0;
                failures = 0;
                Resume = string.Empty;
            });
        }

        void UpdateRate()
        {
            // During construction the VIP level is not chosen yet.
            if (CurrentLevel != null && CurrentVipRate != null)
            {
                SuccessRate = CurrentLevel.Rate + CurrentVipRate.Rate;
                if (HaveEvent)
                    SuccessRate += eventRate;
                if (HaveScroll)
                    SuccessRate += scrollRate;
                if (SuccessRate > 100)
                    SuccessRate = 100;
            }
        }

        /// <summary>
        /// One attempt: a success moves the item one level up. The top level, the last of
        /// BaseRate, cannot go up. Toasts only when asked, so that GoalCommand shows none.
        /// </summary>
        void Try(bool toast)
        {
            if (CurrentLevel == BaseRate.Last())
                return;

            if (rand.Next(0, 100) < SuccessRate)
            {
                successes++;
                CurrentLevel = BaseRate[CurrentLevel.Level + 1];
                if (toast)
                    CrossToastPopUp.Current.ShowToastSuccess(AppResources.Success);
            }
            else
            {
                failures++;
                if (toast)
                    CrossToastPopUp.Current.ShowToastError(AppResources.Failure);
            }

            Resume = $"{AppResources.Attempts} : {successes + failures}{Environment.NewLine}" +
                $"{AppResources.Successes} : {successes}{Environment.NewLine}" +
                $"{AppResources.Failures} : {failures}";
        }
    }
}
