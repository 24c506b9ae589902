/*
 * Xamarin.Forms page that builds its XAML layout, logs a load event, and opens a WordpressPage for
 * a different category from each of three click handlers.
 */
using FlyffLegacyTools.Models;
using FlyffLegacyTools.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MarcTron.Plugin.Controls;

namespace FlyffLegacyTools.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GuidePage : ContentPage
	{
		/// <summary>
		/// Construct the page
		/// </summary>
		public GuidePage()
		{
			InitializeComponent();
			// Logged once each time the page is constructed, not on each appearance.
			GlobalService.Instance.AnalyticsService.LogEvent("LoadGuidePage");
		}

		private async void Tips_Clicked(object sender, EventArgs e)
		{
			// PushAsync stacks the new page, so going back returns here.
			await Navigation.PushAsync(new WordpressPage(CategoryEnum.Astuce));
		}

		private async void CP_Clicked(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new WordpressPage(CategoryEnum.PC));
		}

		private async void XP_Clicked(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new WordpressPage(CategoryEnum.XP));
		}
	}
}
