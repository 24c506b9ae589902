/*
 * Base of the view models: it holds a Title, and SetProperty stores a new value and raises
 * PropertyChanged with the calling property's name. An equal value is ignored, so bindings get no
 * event and the caller gets false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FlyffLegacyTools.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        private string title;
        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
