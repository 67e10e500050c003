// Stand-in for Mono.Android's Android.Views and Android.Widget: views built from the app's layout XML,
// menus from its menu XML, adapters drawn through the app's GetView, toasts and popups kept on the device.
// A device is not rebuilt: only the members the app calls are here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using DeviceRunner;

namespace Android
{
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
    }
}

namespace Android.Views
{
    public enum Keycode { Unknown = 0 }

    public enum SoftInput { AdjustNothing = 48 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(char c) { UnicodeChar = c; }
        public int UnicodeChar { get; }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        bool IsChecked { get; }
        IMenuItem SetChecked(bool check);
        IMenuItem SetVisible(bool visible);
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }

    class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; set; }
        public string Title;
        public bool Checkable, Visible = true;
        public bool IsChecked { get; private set; }
        public IMenuItem SetChecked(bool check) { IsChecked = check; return this; }
        public IMenuItem SetVisible(bool visible) { Visible = visible; return this; }
    }

    class Menu : Java.Lang.Object, IMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    /// <summary>Reads a menu resource (from menu/ or, for menus kept there, layout/).</summary>
    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater(Context context) { }

        public void Inflate(int menuRes, IMenu menu)
        {
            // Only item elements directly under the root are read here, and only their id, title
            // and checkable attributes; Android's inflater also takes items inside group elements
            // and submenus, and reads icons, visibility and the other item attributes.
            foreach (var item in Device.Xml(menuRes).Root.Elements("item"))
                ((Menu)menu).Items.Add(new MenuItem
                {
                    ItemId = Device.IdOf((string)item.Attribute(Device.A + "id")),
                    Title = Device.Text((string)item.Attribute(Device.A + "title")),
                    Checkable = (string)item.Attribute(Device.A + "checkable") == "true"
                });
        }
    }

    /// <summary>Builds the views of a layout resource, each with the id its XML gives it.</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>
        /// This stub always returns the inflated view, where Android returns the root instead when
        /// attachToRoot is true.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(Device.Xml(resource).Root);
            if (attachToRoot) root.Children.Add(view);
            return view;
        }

        View Build(XElement e)
        {
            View v;
            switch (e.Name.LocalName)
            {
                case "TextView": v = new Android.Widget.TextView(context); break;
                case "EditText": v = new Android.Widget.EditText(context); break;
                case "Button": v = new Android.Widget.Button(context); break;
                case "CheckBox": v = new Android.Widget.CheckBox(context); break;
                case "Spinner": v = new Android.Widget.Spinner(context); break;
                case "ListView": v = new Android.Widget.ListView(context); break;
                case "SearchView": v = new Android.Widget.SearchView(context); break;
                case "Toolbar": v = new Android.Widget.Toolbar(context); break;
                case "TableLayout": v = new Android.Widget.TableLayout(context); break;
                // Any other tag becomes a plain ViewGroup here, where Android creates the named
                // class (such as LinearLayout or ImageView) and throws an InflateException for a
                // name it cannot load.
                default: v = new ViewGroup(context); break;
            }
            v.Id = Device.IdOf((string)e.Attribute(Device.A + "id"));
            if (v is Android.Widget.TextView t) t.Text = Device.Text((string)e.Attribute(Device.A + "text")) ?? "";
            foreach (var child in e.Elements()) ((ViewGroup)v).Children.Add(Build(child));
            return v;
        }
    }

    public class View : Java.Lang.Object
    {
        public View(Context context) { }
        public int Id { get; set; }
        public bool Enabled { get; set; } = true;
        internal Color Background = Color.White;
        public event EventHandler Click;

        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
        internal virtual IEnumerable<View> Tree() { yield return this; }

        public View FindViewById(int id) => Tree().FirstOrDefault(v => v.Id == id && id != 0);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public void SetBackgroundColor(Color color) => Background = color;
        /// <summary>
        /// Always true in this stub, where Android returns false when the view cannot take focus.
        /// </summary>
        public bool RequestFocus() => true;
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }
        internal readonly List<View> Children = new List<View>();
        internal override IEnumerable<View> Tree() => new View[] { this }.Concat(Children.SelectMany(c => c.Tree()));
    }
}

namespace Android.Widget
{
    using Android.Views;

    public enum ToastLength { Short = 0, Long = 1 }

    public enum ChoiceMode { None = 0, Single = 1 }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; } = "";
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CheckBox : Button
    {
        public CheckBox(Context context) : base(context) { }
        public bool Checked { get; set; }
    }

    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
    }

    public class TableLayout : ViewGroup
    {
        public TableLayout(Context context) : base(context) { }
    }

    public class DatePicker : View
    {
        public DatePicker(Context context) : base(context) { }
    }

    public class SearchView : ViewGroup
    {
        public SearchView(Context context) : base(context) { }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(string query) { Query = query; }
            public string Query { get; }
            public bool Handled { get; set; }
        }

        public class CloseEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }

        public string Query { get; private set; } = "";
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;
        public event EventHandler<CloseEventArgs> Close;
        public event EventHandler SearchClick;

        internal void Submit(string query)
        {
            if (Query == "") SearchClick?.Invoke(this, EventArgs.Empty);
            Query = query;
            QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(query));
        }

        internal void Closed()
        {
            Query = "";
            Close?.Invoke(this, new CloseEventArgs());
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        /// <summary>
        /// Empty here, where Android tells the attached list to rebuild its rows.
        /// </summary>
        public void NotifyDataSetChanged() { }
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        readonly Context context;
        readonly IList<T> items;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            items = objects;
        }

        public override int Count => items.Count;
        public override Java.Lang.Object GetItem(int position) => items[position]?.ToString();
        public override long GetItemId(int position) => position;
        /// <summary>
        /// This stub ignores the textViewResourceId layout and the convertView, building a fresh
        /// TextView on each call; Android's ArrayAdapter inflates the given layout and reuses
        /// convertView when one is passed.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) =>
            new TextView(context) { Text = items[position]?.ToString() };
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(View view, int position, long id) { View = view; Position = position; Id = id; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(View view, int position, long id) : base(view, position, id) { }
            public bool Handled { get; set; } = true;
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(View view, int position, long id) : base(view, position, id) { }
        }

        BaseAdapter adapter;
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public ChoiceMode ChoiceMode { get; set; }
        public int SelectedItemPosition { get; private set; } = -1;
        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 ? adapter.GetItem(SelectedItemPosition) : null;

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                scrap = null;
                SelectedItemPosition = -1;
                if (this is Spinner && value.Count > 0) SetSelection(0);
            }
        }

        public Java.Lang.Object GetItemAtPosition(int position) => adapter.GetItem(position);
        public long GetItemIdAtPosition(int position) => adapter.GetItemId(position);

        /// <summary>Chooses a row; a spinner tells its ItemSelected handlers once the current work is done.</summary>
        public void SetSelection(int position)
        {
            // A ListView ignores the call in this stub, where Android's ListView moves its
            // selection to the given row.
            if (!(this is Spinner)) return;
            SelectedItemPosition = position;
            Device.Post(() => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(Row(position), position, adapter.GetItemId(position))));
        }

        View scrap;
        /// <summary>A row as the list shows it; like a scrolling list, it hands the adapter the row view it built last.</summary>
        internal View Row(int position) => scrap = adapter.GetView(position, scrap, this);
        internal void PerformItemClick(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs(Row(position), position, adapter.GetItemId(position)));
        internal void PerformLongClick(int position) => ItemLongClick?.Invoke(this, new ItemLongClickEventArgs(Row(position), position, adapter.GetItemId(position)));
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context) { }
    }

    public class PopupMenu : Java.Lang.Object
    {
        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(IMenuItem item) { Item = item; }
            public IMenuItem Item { get; }
        }

        readonly Context context;
        internal readonly Menu Menu = new Menu();
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public PopupMenu(Context context, View anchor) { this.context = context; }
        public void Inflate(int menuRes) => new MenuInflater(context).Inflate(menuRes, Menu);
        public void Show() => Device.Popup = this;
        internal void Click(IMenuItem item) => MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(item));
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(Device.Resources.GetText(resId));
        public void Show() => Device.Toasts.Add(text);
    }
}
