/*
 * Maps view model types to page types and builds pages from them. Resolve can create the view
 * model with an optional state action, hand that view model back through out, or wrap an existing
 * instance.
 */
using System;
using Xamarin.Forms;

namespace NewEurovisionLyrics.ViewModels.Interfaces
{
    public interface IViewFactory
    {
        void Register<TViewModel, TView>()
            where TViewModel : class, IViewModel
            where TView : Page;

        Page Resolve<TViewModel>(Action<TViewModel> setStateAction = null)
            where TViewModel : class, IViewModel;

        Page Resolve<TViewModel>(out TViewModel viewModel,
            Action<TViewModel> setStateAction = null)
            where TViewModel : class, IViewModel;

        Page Resolve<TViewModel>(TViewModel viewModel)
            where TViewModel : class, IViewModel;
    }
}
