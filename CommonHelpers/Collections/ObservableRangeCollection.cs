using System.Collections.ObjectModel;

namespace CommonHelpers.Collections
{
    /// <summary>
    /// An ObservableCollection that the app uses as its local copy of the chart's points.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
    }
}
