/*
 * Page navigation contract expressed in view models rather than pages. Each push comes in two
 * forms, in normal and modal variants. One form takes a ready view model. The other names only the
 * view model type, with an optional action to set its state. Pushes return the view model, and
 * pops hand back an IViewModel.
 */
using System.Threading.Tasks;
using NewEurovisionLyrics.ViewModels.Interfaces;

namespace NewEurovisionLyrics.Services
{
    public interface INavigator
    {
        // Push asynchronously

        Task<TViewModel> PushAsync<TViewModel>(
           TViewModel viewModel)
           where TViewModel :
               class,
               IViewModel;

        Task<TViewModel> PushAsync<TViewModel>(
          System.Action<TViewModel> setStateAction = null)
          where TViewModel :
              class,
              IViewModel;

        // Push (modal, asynchronously)

        Task<TViewModel> PushModalAsync<TViewModel>(
            TViewModel viewModel)
            where TViewModel :
                class,
                IViewModel;

        Task<TViewModel> PushModalAsync<TViewModel>(
            System.Action<TViewModel> setStateAction = null)
            where TViewModel :
                class,
                IViewModel;

        // Pop (asynchronous)

        Task<IViewModel> PopAsync();

        Task<IViewModel> PopModalAsync();

        Task PopToRootAsync();
    }
}
