using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IXRIRIX.Presentation.ViewModels
{
    /// <summary>The base of the view models: raises PropertyChanged.</summary>
    public class ViewModelWithLifecycle : INotifyPropertyChanged
    {
        public interface IOwner
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Activate(IOwner owner)
        {
        }

        public void Deactivate(IOwner owner)
        {
        }

        /// <summary>Stores the value and raises PropertyChanged when it differs from the old one.</summary>
        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
