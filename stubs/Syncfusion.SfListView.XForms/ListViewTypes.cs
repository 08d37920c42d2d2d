// Stand-in for Syncfusion SfListView (not served here): its layout managers, enums and event arguments.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    /// <summary>
    /// This stub has only None and Single; Syncfusion's SelectionMode also has SingleDeselect and
    /// Multiple.
    /// </summary>
    public enum SelectionMode
    {
        None,
        Single
    }

    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight
    }

    public enum ItemsSourceChangeCachingStrategy
    {
        RecycleItems,
        ClearItems
    }

    public abstract class LayoutBase : BindableObject
    {
    }

    public class GridLayout : LayoutBase
    {
        public static readonly BindableProperty SpanCountProperty =
            BindableProperty.Create(nameof(SpanCount), typeof(int), typeof(GridLayout), 1);

        public int SpanCount { get => (int)GetValue(SpanCountProperty); set => SetValue(SpanCountProperty, value); }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData)
        {
            ItemData = itemData;
        }

        public object ItemData { get; }
    }

    public class ItemHoldingEventArgs : EventArgs
    {
        public ItemHoldingEventArgs(object itemData)
        {
            ItemData = itemData;
        }

        public object ItemData { get; }
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public ItemSelectionChangedEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<object> AddedItems { get; }
        public IList<object> RemovedItems { get; }
    }
}
