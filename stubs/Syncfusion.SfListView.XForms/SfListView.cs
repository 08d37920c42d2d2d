// Stand-in for Syncfusion SfListView (not served here): a list that builds one view per item from its templates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    // A grid: the header row, the items in rows of SpanCount, the footer row.
    public class SfListView : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null, propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty ItemTemplateProperty = Rebuilding(nameof(ItemTemplate), typeof(DataTemplate));
        public static readonly BindableProperty SelectedItemTemplateProperty = Rebuilding(nameof(SelectedItemTemplate), typeof(DataTemplate));
        public static readonly BindableProperty HeaderTemplateProperty = Rebuilding(nameof(HeaderTemplate), typeof(DataTemplate));
        public static readonly BindableProperty FooterTemplateProperty = Rebuilding(nameof(FooterTemplate), typeof(DataTemplate));
        public static readonly BindableProperty ItemSpacingProperty = Rebuilding(nameof(ItemSpacing), typeof(Thickness), default(Thickness));
        public static readonly BindableProperty LayoutManagerProperty =
            BindableProperty.Create(nameof(LayoutManager), typeof(LayoutBase), typeof(SfListView), null, propertyChanged: OnLayoutManagerChanged);
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);
        public static readonly BindableProperty AutoFitModeProperty =
            BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);
        public static readonly BindableProperty ItemsSourceChangeCachingStrategyProperty =
            BindableProperty.Create(nameof(ItemsSourceChangeCachingStrategy), typeof(ItemsSourceChangeCachingStrategy), typeof(SfListView), ItemsSourceChangeCachingStrategy.RecycleItems);
        public static readonly BindableProperty FocusBorderColorProperty =
            BindableProperty.Create(nameof(FocusBorderColor), typeof(Color), typeof(SfListView), Color.Default);
        public static readonly BindableProperty IsStickyHeaderProperty =
            BindableProperty.Create(nameof(IsStickyHeader), typeof(bool), typeof(SfListView), false);
        public static readonly BindableProperty IsStickyFooterProperty =
            BindableProperty.Create(nameof(IsStickyFooter), typeof(bool), typeof(SfListView), false);

        View header;
        View footer;

        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public event EventHandler<ItemHoldingEventArgs> ItemHolding;
        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public DataTemplate SelectedItemTemplate { get => (DataTemplate)GetValue(SelectedItemTemplateProperty); set => SetValue(SelectedItemTemplateProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public DataTemplate FooterTemplate { get => (DataTemplate)GetValue(FooterTemplateProperty); set => SetValue(FooterTemplateProperty, value); }
        public Thickness ItemSpacing { get => (Thickness)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }
        public LayoutBase LayoutManager { get => (LayoutBase)GetValue(LayoutManagerProperty); set => SetValue(LayoutManagerProperty, value); }
        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public AutoFitMode AutoFitMode { get => (AutoFitMode)GetValue(AutoFitModeProperty); set => SetValue(AutoFitModeProperty, value); }
        public ItemsSourceChangeCachingStrategy ItemsSourceChangeCachingStrategy
        {
            get => (ItemsSourceChangeCachingStrategy)GetValue(ItemsSourceChangeCachingStrategyProperty);
            set => SetValue(ItemsSourceChangeCachingStrategyProperty, value);
        }
        public Color FocusBorderColor { get => (Color)GetValue(FocusBorderColorProperty); set => SetValue(FocusBorderColorProperty, value); }
        public bool IsStickyHeader { get => (bool)GetValue(IsStickyHeaderProperty); set => SetValue(IsStickyHeaderProperty, value); }
        public bool IsStickyFooter { get => (bool)GetValue(IsStickyFooterProperty); set => SetValue(IsStickyFooterProperty, value); }

        // Rebuilds the header, every item and the footer from the templates.
        public void RefreshView()
        {
            Rebuild();
        }

        // Re-templates the items from startIndex to endIndex; -1 stands for the first / the last.
        public void RefreshListViewItem(int startIndex = -1, int endIndex = -1)
        {
            var items = Children.OfType<ListViewItem>().ToList();
            int last = endIndex < 0 ? items.Count - 1 : Math.Min(endIndex, items.Count - 1);
            for (int i = Math.Max(startIndex, 0); i <= last; i++)
            {
                items[i].Refresh();
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (LayoutManager != null)
            {
                SetInheritedBindingContext(LayoutManager, BindingContext);
            }
        }

        internal static View Build(DataTemplate template, object data, BindableObject container)
        {
            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(data, container);
            }
            var content = template?.CreateContent();
            return content is ViewCell cell ? cell.View : content as View;
        }

        internal void OnTap(ListViewItem item)
        {
            if (SelectionMode != SelectionMode.None && !Equals(SelectedItem, item.ItemData))
            {
                var removed = SelectedItem == null ? new List<object>() : new List<object> { SelectedItem };
                SelectedItem = item.ItemData;
                SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(new List<object> { item.ItemData }, removed));
            }
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(item.ItemData));
        }

        internal void OnHold(ListViewItem item)
        {
            ItemHolding?.Invoke(this, new ItemHoldingEventArgs(item.ItemData));
        }

        static BindableProperty Rebuilding(string name, Type type, object defaultValue = null)
        {
            return BindableProperty.Create(name, type, typeof(SfListView), defaultValue, propertyChanged: (b, o, n) => ((SfListView)b).Rebuild());
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (SfListView)bindable;
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= list.OnCollectionChanged;
            }
            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += list.OnCollectionChanged;
            }
            list.BuildItems(list.ItemsSourceChangeCachingStrategy == ItemsSourceChangeCachingStrategy.RecycleItems);
        }

        static void OnLayoutManagerChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (SfListView)bindable;
            if (oldValue is LayoutBase oldLayout)
            {
                oldLayout.PropertyChanged -= list.OnLayoutPropertyChanged;
            }
            if (newValue is LayoutBase newLayout)
            {
                SetInheritedBindingContext(newLayout, list.BindingContext);
                newLayout.PropertyChanged += list.OnLayoutPropertyChanged;
            }
            list.BuildItems(true);
        }

        static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (SfListView)bindable;
            if (list.SelectedItemTemplate == null)
            {
                return;
            }
            foreach (var item in list.Children.OfType<ListViewItem>().ToList())
            {
                if (Equals(item.ItemData, oldValue) || Equals(item.ItemData, newValue))
                {
                    item.Refresh();
                }
            }
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BuildItems(true);
        }

        void OnLayoutPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == GridLayout.SpanCountProperty.PropertyName)
            {
                BuildItems(true);
            }
        }

        void Rebuild()
        {
            header = Build(HeaderTemplate, BindingContext, this);
            footer = Build(FooterTemplate, BindingContext, this);
            BuildItems(false);
        }

        // With recycle, the views of items still present are kept.
        void BuildItems(bool recycle)
        {
            var old = recycle ? Children.OfType<ListViewItem>().ToList() : new List<ListViewItem>();
            int span = Math.Max(1, (LayoutManager as GridLayout)?.SpanCount ?? 1);
            Children.Clear();
            ColumnDefinitions.Clear();
            RowDefinitions.Clear();
            for (int c = 0; c < span; c++)
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }
            AddRow(header, span);
            int top = RowDefinitions.Count;
            int i = 0;
            foreach (var data in ItemsSource ?? Enumerable.Empty<object>())
            {
                var item = old.FirstOrDefault(x => ReferenceEquals(x.ItemData, data));
                if (item == null)
                {
                    item = new ListViewItem(this, data);
                    item.Refresh();
                }
                else
                {
                    old.Remove(item);
                }
                item.Padding = ItemSpacing;
                if (i % span == 0)
                {
                    RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                }
                Children.Add(item, i % span, top + i / span);
                i++;
            }
            AddRow(footer, span);
        }

        void AddRow(View view, int span)
        {
            if (view != null)
            {
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                Children.Add(view, 0, span, RowDefinitions.Count - 1, RowDefinitions.Count);
            }
        }
    }

    // Holds one item's view; the screen calls Tap() and Hold() on it.
    public class ListViewItem : ContentView
    {
        readonly SfListView list;

        internal ListViewItem(SfListView list, object itemData)
        {
            this.list = list;
            ItemData = itemData;
            BindingContext = itemData;
        }

        public object ItemData { get; }

        public void Tap()
        {
            list.OnTap(this);
        }

        public void Hold()
        {
            list.OnHold(this);
        }

        internal void Refresh()
        {
            bool selected = list.SelectedItemTemplate != null && list.SelectedItem != null && Equals(list.SelectedItem, ItemData);
            Content = SfListView.Build(selected ? list.SelectedItemTemplate : list.ItemTemplate, ItemData, list);
        }
    }
}
