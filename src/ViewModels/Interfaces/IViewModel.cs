/*
 * Bindable view model contract with a title and a typed SetState hook.
 */
using System;
using System.ComponentModel;

namespace NewEurovisionLyrics.ViewModels.Interfaces
{
    public interface IViewModel : INotifyPropertyChanged
    {
        string Title { get; set; }

        void SetState<T>(Action<T> action) where T : class, IViewModel;
    }
}
