// Stand-in for the phone's Android.Views and Android.Widget: the views the app's layouts and code
// use, with the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 17,
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    public class View : Java.Lang.Object
    {
        internal readonly Context context;
        internal ViewGroup parent;

        public View(Context context)
        {
            this.context = context;
        }

        public virtual int Id { get; set; } = -1;

        public ViewStates Visibility { get; set; }

        public bool Clickable { get; set; } = true;

        public event EventHandler Click;

        /// <summary>Shown when it and every view holding it are visible.</summary>
        internal bool Shown => Visibility == ViewStates.Visible && (parent == null || parent.Shown);

        /// <summary>A tap: ignored unless the view is shown and clickable.</summary>
        internal void Tap()
        {
            if (!Shown || !Clickable)
                return;
            OnTap();
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void OnTap() { }

        internal virtual View Find(int id) => Id == id ? this : null;

        internal virtual IEnumerable<View> All() { yield return this; }

        public void SetBackgroundResource(int resid) => context.phone.Drawable(resid);

        /// <summary>
        /// Empty here, as is SetPadding below; on Android they set the background colour and the
        /// inner padding.
        /// </summary>
        public void SetBackgroundColor(Color color) { }

        public void SetPadding(int left, int top, int right, int bottom) { }

        public bool RequestFocus() => Shown;
    }

    public class ViewGroup : View
    {
        internal readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child)
        {
            // Unlike Android, which throws IllegalStateException for a child that already has a
            // parent, this stub re-parents it and leaves it in its old group's list too.
            child.parent = this;
            children.Add(child);
        }

        /// <summary>
        /// The layout parameters are ignored here, unlike Android.
        /// </summary>
        public void AddView(View child, LayoutParams @params) => AddView(child);

        public int IndexOfChild(View child) => children.IndexOf(child);

        internal override View Find(int id) => Id == id ? this : children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

        internal override IEnumerable<View> All() => new View[] { this }.Concat(children.SelectMany(c => c.All()));

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { }
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        readonly Phone phone;
        readonly string text;

        Toast(Phone phone, string text)
        {
            this.phone = phone;
            this.text = text;
        }

        /// <summary>
        /// The duration is ignored here; Android shows short and long toasts for different times.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context.phone, text);

        public void Show() => phone.Toast(text);
    }

    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        public void SetText(string text, BufferType type) => Text = text;

        public int Length() => text.Length;

        public float TextSize { get; set; }

        public GravityFlags Gravity { get; set; }

        /// <summary>
        /// Empty here, as are the next three setters, unlike Android, where they change colour,
        /// size and typeface.
        /// </summary>
        public void SetTextColor(Color color) { }

        public void SetWidth(int pixels) { }

        public void SetHeight(int pixels) { }

        public void SetTypeface(Typeface tf, TypefaceStyle style) { }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class RadioButton : Button
    {
        bool isChecked;

        public RadioButton(Context context) : base(context) { }

        /// <summary>Checking one radio button of a RadioGroup unchecks the others.</summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                if (value && parent is RadioGroup group)
                    foreach (RadioButton other in group.children.OfType<RadioButton>().Where(b => b != this))
                        other.isChecked = false;
            }
        }

        internal override void OnTap() => Checked = true;
    }

    public class ImageView : View
    {
        internal string image = "";

        public ImageView(Context context) : base(context) { }

        public void SetImageResource(int resId) => image = context.phone.Drawable(resId);

        public void SetImageBitmap(Bitmap bm) => image = bm == null ? "" : "bitmap " + bm.Width + "x" + bm.Height;
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public void SetGravity(GravityFlags gravity) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class ScrollView : ViewGroup
    {
        public ScrollView(Context context) : base(context) { }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }

        public int CheckedRadioButtonId => children.OfType<RadioButton>().FirstOrDefault(b => b.Checked)?.Id ?? -1;
    }

    public interface ISpinnerAdapter
    {
    }

    public class ArrayAdapter : Java.Lang.Object, ISpinnerAdapter
    {
        internal string[] items = new string[0];

        public void SetDropDownViewResource(int resource) { }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        /// <summary>
        /// Context and layout id are ignored here, unlike Android, which inflates that layout for
        /// each item; only each object's ToString is kept.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
        {
            items = objects.Select(o => o.ToString()).ToArray();
        }
    }

    public class Spinner : View
    {
        internal int position;

        public Spinner(Context context) : base(context) { }

        public ISpinnerAdapter Adapter { get; set; }

        internal string[] Items => (Adapter as ArrayAdapter)?.items ?? new string[0];

        public Java.Lang.Object SelectedItem => Items.Length == 0 ? null : new Java.Lang.Object(Items[position]);
    }
}
