/*
 * An ObservableCollection that subscribes to the PropertyChanged of each item it holds and
 * re-raises it as ItemPropertyChanged. Hooks are added when items enter, through the constructor
 * or OnCollectionChanged, and removed when they leave, through OnCollectionChanged or ClearItems,
 * so each item is hooked exactly once while it is held.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace IXRIRIX.Common.Misc
{
    /// <summary>An observable collection that also passes on the PropertyChanged of its items.</summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
        where T : INotifyPropertyChanged
    {
        public ObservableCollectionEx()
        {
        }

        /// <summary>
        /// The base constructor copies the items without raising CollectionChanged, so they are
        /// hooked here.
        /// </summary>
        public ObservableCollectionEx(IEnumerable<T> items)
            : base(items)
        {
            foreach (var item in this)
            {
                item.PropertyChanged += this.OnItemPropertyChanged;
            }
        }

        /// <summary>Raised with the changed item as sender.</summary>
        public event PropertyChangedEventHandler ItemPropertyChanged;

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Unhooking old items before hooking new ones keeps a Move, which lists the same item
            // in both, hooked once.
            foreach (T item in e.OldItems ?? new T[0])
            {
                item.PropertyChanged -= this.OnItemPropertyChanged;
            }

            foreach (T item in e.NewItems ?? new T[0])
            {
                item.PropertyChanged += this.OnItemPropertyChanged;
            }

            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Clear raises a Reset with no OldItems, so the items are unhooked here while they are
        /// still in the collection.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.PropertyChanged -= this.OnItemPropertyChanged;
            }

            base.ClearItems();
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e) => this.ItemPropertyChanged?.Invoke(sender, e);
    }
}
