/*
 * Builds the side-menu list of years and switches the master-detail page's Detail when a year is
 * tapped. Years are fetched from YearsDataStore when the view model is constructed. Each tapped
 * year gets one NavigationPage hosting an ItemsPage, cached by YearYear. Returning to a year
 * reuses its page, including its navigation stack and loaded songs, instead of creating a new one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;

using Acr.UserDialogs;


using Xamarin.Forms;

using NewEurovisionLyrics.Models;

using NewEurovisionLyrics.Views;

using NewEurovisionLyrics.Utils;
using Newtonsoft.Json;

namespace NewEurovisionLyrics.ViewModels
{
	class MenuViewModel : BaseViewModel
	{
		public ObservableCollection<Year> Years
		{
			get; set;
		}
		/// <summary>
		/// Cache keyed by YearYear, so a year's page and its loaded songs are built only once per
		/// menu lifetime.
		/// </summary>
		private Dictionary<long, NavigationPage> _yearPages;
		
		public MenuViewModel()
		{
			Years = new ObservableCollection<Year>();
			_yearPages = new Dictionary<long, NavigationPage>();
			LoadItemsCommand.Execute(null);
		}

		public ICommand MenuTappedCommand => new AsyncCommand(MenuItemTapped);
		private async Task MenuItemTapped(object obj)
		{
			// close menu
			var mainPage = (MasterDetailPage)Application.Current.MainPage;
			// Closes the flyout before the Detail page is swapped.
			mainPage.IsPresented = false;

			Year selectedYear = (Year)obj;



			// detail page
			NavigationPage yearPage;
			if (_yearPages.ContainsKey(selectedYear.YearYear))
			{
				// ContainsKey has already succeeded, so TryGetValue always finds the page here.
				_yearPages.TryGetValue(selectedYear.YearYear, out yearPage);
			}
			else
			{
				yearPage = await CreateNavigationPage(selectedYear).ConfigureAwait(false);
				_yearPages.Add(selectedYear.YearYear, yearPage);
			}

			mainPage.Detail = yearPage;
		}

		/// <summary>
		/// Contains no await, so it completes synchronously and returns an already-finished task.
		/// </summary>
		private async Task<NavigationPage> CreateNavigationPage(Year selectedYear)
		{
			var songItemsPage = new ItemsPage(selectedYear);
			return new NavigationPage(songItemsPage);
		}

		/// <summary>
		/// Each read creates a fresh AsyncCommand; the constructor's Execute call is what triggers
		/// the initial load.
		/// </summary>
		public ICommand LoadItemsCommand => new AsyncCommand(ExecuteLoadItemsCommand);

		async Task ExecuteLoadItemsCommand()
		{
			try
			{
				// Cleared first so a repeated load replaces the years instead of appending
				// duplicates.
				Years.Clear();
				var items = await YearsDataStore.GetItemsAsync(true);
				foreach (var item in items)
				{
					Years.Add(item);
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex);
				UserDialogs.Instance.Toast("Sorry. Years could not be loaded at the moment.");
			}
			finally
			{
				IsBusy = false;
			}
		}



	}
}
