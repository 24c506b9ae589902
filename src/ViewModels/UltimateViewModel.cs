/*
 * Estimates an upgrade's success rate from three chosen items and a scroll, and simulates an
 * attempt. Each selection setter calls UpdateRate, so SuccessRate, StatRate and CanDestroy stay in
 * step with the current choices. Try rolls against SuccessRate and shows a success or failure
 * toast.
 */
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
    public class UltimateViewModel : BaseViewModel
    {
        public List<Item> Items => Constantes.ItemRate;
        public List<Scroll> Scrolls => Constantes.ScrollRate;

        private Item firstItem;
        public Item FirstItem
        {
            get { return firstItem; }
            set { SetProperty(ref firstItem, value); UpdateRate(); }
        }

        private Item secondItem;
        public Item SecondItem
        {
            get { return secondItem; }
            set { SetProperty(ref secondItem, value); UpdateRate(); }
        }

        private Item thirdItem;
        public Item ThirdItem
        {
            get { return thirdItem; }
            set { SetProperty(ref thirdItem, value); UpdateRate(); }
        }

        private Scroll scrollSelected;
        public Scroll ScrollSelected
        {
            get { return scrollSelected; }
            set { SetProperty(ref scrollSelected, value); UpdateRate(); }
        }

        private decimal successRate;
        public decimal SuccessRate
        {
            get { return successRate; }
            set { SetProperty(ref successRate, value); }
        }

        private decimal statRate;
        public decimal StatRate
        {
            get { return statRate; }
            set { SetProperty(ref statRate, value); }
        }

        private bool canDestroy;
        public bool CanDestroy
        {
            get { return canDestroy; }
            set { SetProperty(ref canDestroy, value); }
        }

        public Command TryCommand { get; set; }

        private Random rand = new Random();

        public UltimateViewModel()
        {
            Title = AppResources.TitleUltimate;
            // Each assignment triggers UpdateRate, but the rates are not computed until all three
            // items are set. CanDestroy is still recalculated each time from the current
            // SuccessRate.
            FirstItem = Items.First();
            SecondItem = Items.First();
            ThirdItem = Items.First();
            ScrollSelected = Scrolls.First();

            TryCommand = new Command(Try);

            UpdateRate();
        }

        void UpdateRate()
        {
            if (FirstItem != null && SecondItem != null && ThirdItem != null)
            {
                // The item rates are summed, multiplied by the scroll rate, and then capped at
                // 100. For example, rates 10, 20 and 30 with a 1.5 scroll give 60 × 1.5 = 90.
                SuccessRate = FirstItem.Rate + SecondItem.Rate + ThirdItem.Rate;
                if(ScrollSelected != null)
                    SuccessRate *= ScrollSelected.Rate;

                if (SuccessRate > 100)
                    SuccessRate = 100;

                StatRate = Math.Round(FirstItem.Stat + SecondItem.Stat + ThirdItem.Stat);
                if (StatRate > 100)
                    StatRate = 100;
            }

            // CanDestroy is false only when success is capped at 100.
            CanDestroy = SuccessRate < 100;
        }

        void Try()
        {
            GlobalService.Instance.AnalyticsService.LogEvent("UltimateTry");
            // The roll is 0 to 99, so a SuccessRate of 90 succeeds on 0 to 89, a 90 % chance. A
            // SuccessRate of 100 always succeeds and 0 never does.
            if (rand.Next(0, 100) < SuccessRate)
                CrossToastPopUp.Current.ShowToastSuccess(AppResources.Success);
            else
                CrossToastPopUp.Current.ShowToastError(AppResources.Failure);
        }
    }
}
