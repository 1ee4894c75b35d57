// Stand-in for Resco.Controls.DetailView (Resco MobileForms Toolkit) as a plain WinForms control.
// A DetailView lays its items out top-down, each as a label and an editor (TextBox, ComboBox,
// DateTimePicker, NumericUpDown, a link for ItemLink; a plain Item is a spacer or a static text).
// Items with a DataMember show that column of the current row of the view's DataSource, taken
// from the CurrencyManager of the view's BindingContext, and write edits back to that row.
// ItemGotFocus/ItemLostFocus/ItemChanged/ItemClick carry the item; keys released in an editor
// raise the view's KeyUp.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Resco.Controls.DetailView
{
	public enum ItemBorder
	{
		None
	}

	public enum RescoArrowStyle
	{
		ImageList,
		Flat,
		Small,
		TextBoxButton,
		WhenFocused
	}

	public enum RescoComboBoxStyle
	{
		DropDown,
		DropDownList,
		Editable,
		List
	}

	public enum RescoItemStyle
	{
		Default,
		Label,
		LabelLeft,
		Modern
	}

	public enum RescoPageStyle
	{
		Classic,
		Compact,
		EndToEnd,
		Flat,
		Small
	}

	public enum RescoDateTimePickerStyle
	{
		Date,
		Medium,
		Normal,
		Small
	}

	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	public class ItemEventArgs : EventArgs
	{
		private Item theItem;

		public ItemEventArgs(Item item)
		{
			theItem = item;
		}

		public Item item { get { return theItem; } }
		public string Name { get { return theItem == null ? null : theItem.Name; } }
	}

	/// <summary>Values read from data sources and list entries (DataRowView, DataRow or an object's property).</summary>
	internal static class MemberReader
	{
		public static object Read(object source, string member)
		{
			if (source == null)
				return null;
			if (string.IsNullOrEmpty(member))
				return source;
			DataRowView drv = source as DataRowView;
			if (drv != null)
				return drv.Row.Table.Columns.Contains(member) ? drv[member] : null;
			DataRow dr = source as DataRow;
			if (dr != null)
				return dr.Table.Columns.Contains(member) ? dr[member] : null;
			PropertyDescriptor pd = TypeDescriptor.GetProperties(source).Find(member, true);
			return pd == null ? null : pd.GetValue(source);
		}

		/// <summary>Equality that treats numbers of different types alike (an Int64 column and an int value).</summary>
		public static bool SameValue(object a, object b)
		{
			if (a == DBNull.Value) a = null;
			if (b == DBNull.Value) b = null;
			if (a == null || b == null)
				return a == null && b == null;
			if (a.Equals(b))
				return true;
			if (IsNumber(a) && IsNumber(b))
			{
				try
				{
					return Convert.ToDecimal(a, CultureInfo.InvariantCulture) == Convert.ToDecimal(b, CultureInfo.InvariantCulture);
				}
				catch
				{
					return Convert.ToDouble(a, CultureInfo.InvariantCulture) == Convert.ToDouble(b, CultureInfo.InvariantCulture);
				}
			}
			if (IsNumber(a) || IsNumber(b))
				return Convert.ToString(a, CultureInfo.InvariantCulture) == Convert.ToString(b, CultureInfo.InvariantCulture);
			return false;
		}

		public static bool IsNumber(object o)
		{
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}
			return o is Enum;
		}

		/// <summary>Turns an editor value into a value of the column's type; false when it cannot.</summary>
		public static bool TryConvert(object value, Type type, out object result)
		{
			result = DBNull.Value;
			if (value == null || value == DBNull.Value)
				return true;
			if (type == typeof(string))
			{
				result = Convert.ToString(value);
				return true;
			}
			string s = value as string;
			if (s != null && s.Trim().Length == 0)
				return true;
			if (type.IsInstanceOfType(value))
			{
				result = value;
				return true;
			}
			try
			{
				if (type == typeof(bool) && s != null)
				{
					result = s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
					return true;
				}
				if (s != null && type != typeof(DateTime))
				{
					try
					{
						result = Convert.ChangeType(s, type, CultureInfo.CurrentCulture);
					}
					catch (FormatException)
					{
						result = Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
					}
					return true;
				}
				result = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
				return true;
			}
			catch
			{
				return false;
			}
		}
	}

	/// <summary>A line of the DetailView. A plain Item is a spacer, or shows its Label and Text as static text.</summary>
	public class Item
	{
		internal DetailView Owner;
		internal Label LabelControl;
		internal Control Editor;
		private string name = "";
		private string label = "";
		private object tag;
		private bool enabled = true;
		private bool visible = true;
		private bool autoHeight;
		private int height = 20;
		private int labelWidth = -1;
		private ItemBorder itemBorder;
		private Font labelFont;
		private Font textFont;
		private Color labelForeColor = Color.Empty;
		private RescoItemStyle style;
		private string dataMember = "";
		private object plainValue;

		public Item()
		{
			LabelControl = new Label();
			LabelControl.AutoSize = false;
			LabelControl.TextAlign = ContentAlignment.MiddleLeft;
			LabelControl.BackColor = Color.Transparent;
			LabelControl.UseMnemonic = false;
			LabelControl.Click += delegate { OnLabelClick(); };
			Editor = CreateEditor();
			if (Editor != null)
			{
				Editor.GotFocus += delegate { if (Owner != null) Owner.OnItemGotFocus(this); };
				Editor.LostFocus += delegate { if (Owner != null) Owner.OnItemLostFocus(this); };
				Editor.KeyUp += delegate(object s, KeyEventArgs e) { if (Owner != null) Owner.OnItemKeyUp(this, e); };
				Editor.KeyDown += delegate(object s, KeyEventArgs e) { if (Owner != null) Owner.OnItemKeyDown(this, e); };
			}
		}

		/// <summary>The editor of this item type; a plain Item shows its text in a label.</summary>
		internal virtual Control CreateEditor()
		{
			Label l = new Label();
			l.AutoSize = false;
			l.TextAlign = ContentAlignment.MiddleLeft;
			l.BackColor = Color.Transparent;
			l.UseMnemonic = false;
			return l;
		}

		public string Name { get { return name; } set { name = value ?? ""; } }
		public string Label { get { return label; } set { label = value ?? ""; LabelControl.Text = label; Relayout(); } }
		public object Tag { get { return tag; } set { tag = value; } }
		public string DataMember { get { return dataMember; } set { dataMember = value ?? ""; if (Owner != null) Owner.BindItem(this); } }
		public RescoItemStyle Style { get { return style; } set { style = value; Relayout(); } }
		public ItemBorder ItemBorder { get { return itemBorder; } set { itemBorder = value; } }
		public bool AutoHeight { get { return autoHeight; } set { autoHeight = value; Relayout(); } }
		public int Height { get { return height; } set { height = value; Relayout(); } }
		public int LabelWidth { get { return labelWidth; } set { labelWidth = value; Relayout(); } }
		public Font LabelFont { get { return labelFont; } set { labelFont = value; ApplyLook(); Relayout(); } }
		public Color LabelForeColor { get { return labelForeColor; } set { labelForeColor = value; ApplyLook(); } }
		public Font TextFont { get { return textFont; } set { textFont = value; ApplyLook(); Relayout(); } }

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (Editor != null)
					Editor.Enabled = value;
			}
		}

		public bool Visible { get { return visible; } set { visible = value; Relayout(); } }

		/// <summary>Position of the item in its view's Items, -1 when it is in none.</summary>
		public int Index { get { return Owner == null ? -1 : Owner.Items.IndexOf(this); } }

		public virtual string Text
		{
			get { return Editor.Text; }
			set { Editor.Text = value ?? ""; Changed(); }
		}

		public virtual object Value
		{
			get { return plainValue; }
			set
			{
				plainValue = value;
				Editor.Text = FormatValue(value);
				Changed();
			}
		}

		/// <summary>Moves the input focus to this item's editor.</summary>
		public void SetFocus()
		{
			if (Owner != null)
				Owner.FocusItem(this);
		}

		internal virtual bool HasEditor { get { return false; } }

		/// <summary>Shows a value taken from the bound row (no write-back).</summary>
		internal virtual void ShowBoundValue(object value)
		{
			plainValue = value == DBNull.Value ? null : value;
			Editor.Text = FormatValue(plainValue);
		}

		/// <summary>The value to store in the bound column.</summary>
		internal virtual object BoundValue { get { return Value; } }

		internal static string FormatValue(object value)
		{
			if (value == null || value == DBNull.Value)
				return "";
			return Convert.ToString(value);
		}

		/// <summary>While true, changes are shown and reported but not written to the bound row.</summary>
		internal bool Quiet;

		protected void Changed()
		{
			if (Owner != null)
				Owner.OnItemValueChanged(this, !Quiet);
		}

		protected virtual void OnLabelClick()
		{
			if (Owner != null)
				Owner.FocusItem(this);
		}

		internal void RaiseClick()
		{
			if (Owner != null)
				Owner.OnItemClick(this);
		}

		internal void Relayout()
		{
			if (Owner != null)
				Owner.LayoutItems();
		}

		internal virtual void ApplyLook()
		{
			Font viewFont = Owner != null ? Owner.Font : Control.DefaultFont;
			LabelControl.Font = labelFont ?? viewFont;
			LabelControl.ForeColor = labelForeColor != Color.Empty ? labelForeColor : (Owner != null ? Owner.ForeColor : SystemColors.ControlText);
			if (Editor != null)
			{
				Editor.Font = textFont ?? viewFont;
				if (HasEditor)
					Editor.ForeColor = SystemColors.WindowText;
				else
					Editor.ForeColor = LabelControl.ForeColor;
			}
		}

		/// <summary>Places label and editor at y within the given width; returns the height used.</summary>
		internal int Place(int y, int width, int defaultLabelWidth)
		{
			bool show = visible;
			LabelControl.Visible = show && label.Length > 0;
			if (Editor != null)
				Editor.Visible = show && (HasEditor || Editor.Text.Length > 0);
			if (!show)
				return 0;

			int lw = labelWidth >= 0 ? labelWidth : defaultLabelWidth;
			if (label.Length == 0 && !HasEditor)
				lw = 0;
			int rowHeight = height;
			if (HasEditor || autoHeight)
				rowHeight = Math.Max(height, Editor.PreferredSize.Height);
			if (style == RescoItemStyle.Modern && label.Length > 0)
			{
				// Modern: the label above the editor.
				int lh = LabelControl.Font.Height + 2;
				LabelControl.SetBounds(2, y, width - 4, lh);
				if (Editor != null)
					Editor.SetBounds(2, y + lh, width - 4, rowHeight);
				return lh + rowHeight + 2;
			}
			LabelControl.SetBounds(2, y, Math.Max(0, lw - 2), rowHeight);
			if (Editor != null)
				Editor.SetBounds(lw + 2, y, Math.Max(10, width - lw - 4), rowHeight);
			return rowHeight + (HasEditor ? 2 : 0);
		}
	}

	public class ItemTextBox : Item
	{
		private string displayFormat;
		private object setValue;
		private string setText;

		internal override Control CreateEditor()
		{
			TextBox tb = new TextBox();
			tb.TextChanged += delegate { Changed(); };
			return tb;
		}

		private TextBox Box { get { return (TextBox)Editor; } }
		internal override bool HasEditor { get { return true; } }

		public char PasswordChar { get { return Box.PasswordChar; } set { Box.PasswordChar = value; } }
		public int MaxLength { get { return Box.MaxLength; } set { Box.MaxLength = value; } }
		public HorizontalAlignment TextAlign { get { return Box.TextAlign; } set { Box.TextAlign = value; } }
		public string DisplayFormat { get { return displayFormat; } set { displayFormat = value; } }

		public override string Text
		{
			get { return Box.Text; }
			set { setValue = null; setText = null; Box.Text = value ?? ""; }
		}

		/// <summary>The value last given (shown through DisplayFormat) while the text is unchanged, else the text.</summary>
		public override object Value
		{
			get
			{
				if (setText != null && setText == Box.Text)
					return setValue;
				return Box.Text;
			}
			set { Show(value); }
		}

		private void Show(object value)
		{
			if (value == DBNull.Value)
				value = null;
			string s = Format(value);
			setValue = value;
			setText = s;
			Box.Text = s;
		}

		private string Format(object value)
		{
			if (value == null)
				return "";
			if (!string.IsNullOrEmpty(displayFormat) && !(value is string))
			{
				try
				{
					return displayFormat.IndexOf('{') >= 0 ? string.Format(displayFormat, value) : ((value is IFormattable) ? ((IFormattable)value).ToString(displayFormat, null) : value.ToString());
				}
				catch (FormatException)
				{
				}
			}
			return Convert.ToString(value);
		}

		internal override void ShowBoundValue(object value)
		{
			Show(value);
		}

		internal override object BoundValue { get { return Value; } }
	}

	public class ItemLink : Item
	{
		private object linkValue;
		private string linkText;
		private bool editable;
		private bool showing;

		internal override Control CreateEditor()
		{
			TextBox tb = new TextBox();
			tb.ReadOnly = true;
			tb.Cursor = Cursors.Hand;
			tb.TextChanged += delegate
			{
				if (showing || !editable)
					return;
				linkText = null;
				linkValue = tb.Text;
				Changed();
			};
			tb.Click += delegate { if (!editable) RaiseClick(); };
			tb.KeyDown += delegate(object s, KeyEventArgs e) { if (!editable && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)) RaiseClick(); };
			return tb;
		}

		private TextBox Box { get { return (TextBox)Editor; } }
		internal override bool HasEditor { get { return true; } }

		public ItemLink()
		{
			LabelControl.ForeColor = Color.Blue;
			LabelControl.Cursor = Cursors.Hand;
		}

		/// <summary>When true the text can be typed in; the label stays a link.</summary>
		public bool Editable
		{
			get { return editable; }
			set
			{
				editable = value;
				Box.ReadOnly = !value;
				Box.Cursor = value ? Cursors.IBeam : Cursors.Hand;
				ApplyLook();
			}
		}

		/// <summary>The shown text: the text given last, or else the value.</summary>
		public override string Text
		{
			get { return linkText ?? FormatValue(linkValue); }
			set { linkText = value; ShowText(); }
		}

		public override object Value
		{
			get { return linkValue; }
			set { linkValue = value == DBNull.Value ? null : value; ShowText(); Changed(); }
		}

		private void ShowText()
		{
			showing = true;
			Box.Text = Text;
			showing = false;
		}

		internal override void ShowBoundValue(object value)
		{
			linkValue = value == DBNull.Value ? null : value;
			ShowText();
		}

		protected override void OnLabelClick()
		{
			RaiseClick();
		}

		internal override void ApplyLook()
		{
			base.ApplyLook();
			if (LabelForeColor == Color.Empty)
				LabelControl.ForeColor = Color.Blue;
			if (!editable)
			{
				Box.Font = new Font(Box.Font, Box.Font.Style | FontStyle.Underline);
				Box.ForeColor = Color.Blue;
			}
		}
	}

	public class ItemComboBox : Item
	{
		private ArrayList entries = new ArrayList();
		private object dataSource;
		private string displayMember = "";
		private string valueMember = "";
		private RescoComboBoxStyle dropDownStyle;

		/// <summary>A list entry as the combo shows it.</summary>
		private class Entry
		{
			public object Source;
			public string Shown;
			public override string ToString() { return Shown; }
		}

		internal override Control CreateEditor()
		{
			ComboBox cb = new ComboBox();
			cb.DropDownStyle = ComboBoxStyle.DropDown;
			cb.SelectedIndexChanged += delegate { Changed(); };
			cb.TextChanged += delegate { if (cb.DropDownStyle == ComboBoxStyle.DropDown && cb.SelectedIndex < 0) Changed(); };
			return cb;
		}

		private ComboBox Box { get { return (ComboBox)Editor; } }
		internal override bool HasEditor { get { return true; } }

		public RescoComboBoxStyle DropDownStyle
		{
			get { return dropDownStyle; }
			set
			{
				dropDownStyle = value;
				Box.DropDownStyle = (value == RescoComboBoxStyle.DropDownList || value == RescoComboBoxStyle.List) ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; RefillText(); } }
		public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; } }

		/// <summary>The list: an IList (ArrayList of objects) or an IListSource such as a DataTable.</summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				entries.Clear();
				IList list = null;
				if (value is IListSource)
					list = ((IListSource)value).GetList();
				else if (value is IList)
					list = (IList)value;
				if (list != null)
					foreach (object o in list)
						entries.Add(o);
				Refill();
			}
		}

		/// <summary>Adds a list entry.</summary>
		public void Add(object entry)
		{
			entries.Add(entry);
			Entry e = new Entry();
			e.Source = entry;
			e.Shown = Show(entry);
			Box.Items.Add(e);
		}

		/// <summary>Removes all list entries.</summary>
		public void Clear()
		{
			dataSource = null;
			entries.Clear();
			Refill();
		}

		public int SelectedIndex
		{
			get { return Box.SelectedIndex; }
			set { Box.SelectedIndex = (value >= -1 && value < Box.Items.Count) ? value : -1; }
		}

		public bool DroppedDown
		{
			get { return Box.DroppedDown; }
			set
			{
				if (Box.IsHandleCreated && Box.Visible && Box.Items.Count > 0)
				{
					try
					{
						Box.DroppedDown = value;
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>The ValueMember of the selected entry (the entry itself without ValueMember), null when none.</summary>
		public override object Value
		{
			get
			{
				int i = Box.SelectedIndex;
				if (i < 0)
					return null;
				return MemberReader.Read(((Entry)Box.Items[i]).Source, valueMember);
			}
			set { SelectValue(value); }
		}

		/// <summary>The shown text; setting it selects the entry that shows that text.</summary>
		public override string Text
		{
			get { return Box.Text; }
			set
			{
				string s = value ?? "";
				for (int i = 0; i < Box.Items.Count; i++)
				{
					if (((Entry)Box.Items[i]).Shown == s)
					{
						Box.SelectedIndex = i;
						return;
					}
				}
				Box.SelectedIndex = -1;
				if (Box.DropDownStyle == ComboBoxStyle.DropDown)
					Box.Text = s;
			}
		}

		private void SelectValue(object value)
		{
			int found = -1;
			if (value != null && value != DBNull.Value)
			{
				for (int i = 0; i < Box.Items.Count; i++)
				{
					if (MemberReader.SameValue(MemberReader.Read(((Entry)Box.Items[i]).Source, valueMember), value))
					{
						found = i;
						break;
					}
				}
			}
			Box.SelectedIndex = found;
			if (found < 0 && Box.DropDownStyle == ComboBoxStyle.DropDown)
				Box.Text = "";
		}

		internal override void ShowBoundValue(object value)
		{
			SelectValue(value);
		}

		internal override object BoundValue { get { return Value; } }

		private string Show(object entry)
		{
			return FormatValue(MemberReader.Read(entry, displayMember));
		}

		private void Refill()
		{
			Quiet = true;
			Box.BeginUpdate();
			Box.Items.Clear();
			foreach (object o in entries)
			{
				Entry e = new Entry();
				e.Source = o;
				e.Shown = Show(o);
				Box.Items.Add(e);
			}
			Box.EndUpdate();
			if (Box.DropDownStyle == ComboBoxStyle.DropDown)
				Box.Text = "";
			Quiet = false;
			// A bound combo shows the row's value again in its new list.
			if (Owner != null)
				Owner.BindItem(this);
		}

		private void RefillText()
		{
			int sel = Box.SelectedIndex;
			Box.BeginUpdate();
			for (int i = 0; i < Box.Items.Count; i++)
			{
				Entry e = (Entry)Box.Items[i];
				e.Shown = Show(e.Source);
				Box.Items[i] = e;
			}
			Box.EndUpdate();
			Box.SelectedIndex = sel;
		}
	}

	public class ItemDateTime : Item
	{
		private RescoDateTimePickerStyle dateTimeStyle;

		internal override Control CreateEditor()
		{
			DateTimePicker p = new DateTimePicker();
			p.Format = DateTimePickerFormat.Short;
			p.ValueChanged += delegate { Changed(); };
			return p;
		}

		private DateTimePicker Picker { get { return (DateTimePicker)Editor; } }
		internal override bool HasEditor { get { return true; } }

		/// <summary>
		/// In this stub the style is only stored, and the picker keeps the Short date format
		/// whatever it holds. Resco's ItemDateTime uses this setting to choose how the date is
		/// shown.
		/// </summary>
		public RescoDateTimePickerStyle DateTimeStyle { get { return dateTimeStyle; } set { dateTimeStyle = value; } }

		public DateTime DateTime { get { return Picker.Value; } }

		public override object Value
		{
			get { return Picker.Value; }
			set
			{
				if (value == null || value == DBNull.Value)
					return;
				DateTime d = value is DateTime ? (DateTime)value : Convert.ToDateTime(value);
				// The picker holds dates from MinDate to MaxDate only.
				if (d < Picker.MinDate)
					d = Picker.MinDate;
				if (d > Picker.MaxDate)
					d = Picker.MaxDate;
				Picker.Value = d;
			}
		}

		public override string Text
		{
			get { return Picker.Text; }
			set
			{
				DateTime d;
				if (DateTime.TryParse(value, out d))
					Picker.Value = d;
			}
		}

		internal override void ShowBoundValue(object value)
		{
			Value = value;
		}

		internal override object BoundValue { get { return Picker.Value; } }
	}

	public class ItemNumeric : Item
	{
		private string displayFormat;

		internal override Control CreateEditor()
		{
			NumericUpDown n = new NumericUpDown();
			n.Minimum = 0;
			n.Maximum = 999999999;
			n.DecimalPlaces = 4;
			n.ValueChanged += delegate { Changed(); };
			return n;
		}

		private NumericUpDown Box { get { return (NumericUpDown)Editor; } }
		internal override bool HasEditor { get { return true; } }

		public int DecimalPlaces { get { return Box.DecimalPlaces; } set { Box.DecimalPlaces = value; } }
		/// <summary>
		/// In this stub the format is only stored, and the NumericUpDown shows its own number text.
		/// Resco's ItemNumeric formats the shown value with it.
		/// </summary>
		public string DisplayFormat { get { return displayFormat; } set { displayFormat = value; } }
		public decimal Minimum { get { return Box.Minimum; } set { Box.Minimum = value; } }
		public decimal Maximum { get { return Box.Maximum; } set { Box.Maximum = value; } }

		public override object Value
		{
			get { return Box.Value; }
			set
			{
				decimal d = 0;
				if (value != null && value != DBNull.Value)
				{
					string text = value as string;
					if (text == null)
						d = Convert.ToDecimal(value);
					else if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d) && !decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
						return;
				}
				d = Math.Max(Box.Minimum, Math.Min(Box.Maximum, d));
				Box.Value = d;
			}
		}

		public override string Text
		{
			get { return Box.Text; }
			set
			{
				decimal d;
				if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
					Value = d;
			}
		}

		internal override void ShowBoundValue(object value)
		{
			Value = value;
		}

		internal override object BoundValue { get { return Box.Value; } }
	}

	/// <summary>The items of a DetailView, by position or by Name.</summary>
	public class ItemCollection : CollectionBase
	{
		private DetailView owner;

		internal ItemCollection(DetailView owner)
		{
			this.owner = owner;
		}

		public Item this[int index] { get { return (Item)List[index]; } }

		/// <summary>The item with that Name, or null.</summary>
		public Item this[string name]
		{
			get
			{
				foreach (Item i in List)
					if (i.Name == name)
						return i;
				return null;
			}
		}

		public int Add(Item item)
		{
			return List.Add(item);
		}

		internal int IndexOf(Item item)
		{
			return List.IndexOf(item);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			owner.Attach((Item)value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			owner.Detach((Item)value);
		}

		protected override void OnClear()
		{
			foreach (Item i in List)
				owner.Detach(i);
		}

		protected override void OnClearComplete()
		{
			owner.LayoutItems();
		}
	}

	public class DetailView : Panel
	{
		private ItemCollection items;
		private object dataSource;
		private CurrencyManager manager;
		private IBindingList boundList;
		private int labelWidth = -1;
		private bool keyNavigation;
		private RescoArrowStyle arrowStyle;
		private RescoPageStyle pagingStyle;
		private Item selectedItem;
		private bool binding;
		private bool writing;
		private bool layingOut;

		public event ItemEventHandler ItemGotFocus;
		public event ItemEventHandler ItemLostFocus;
		public event ItemEventHandler ItemChanged;
		public event ItemEventHandler ItemClick;

		public DetailView()
		{
			items = new ItemCollection(this);
			AutoScroll = true;
			BackColor = SystemColors.Window;
		}

		public ItemCollection Items { get { return items; } }
		/// <summary>
		/// In this stub ArrowStyle and PagingStyle are only stored, and no drawing or paging reads
		/// them. Resco's DetailView draws its arrows and pages according to these styles.
		/// </summary>
		public RescoArrowStyle ArrowStyle { get { return arrowStyle; } set { arrowStyle = value; } }
		public RescoPageStyle PagingStyle { get { return pagingStyle; } set { pagingStyle = value; } }
		public bool KeyNavigation { get { return keyNavigation; } set { keyNavigation = value; } }

		/// <summary>Width of the labels of items whose LabelWidth is -1; -1 fits the longest label.</summary>
		public int LabelWidth { get { return labelWidth; } set { labelWidth = value; LayoutItems(); } }

		/// <summary>The item whose editor has (or gets) the focus.</summary>
		public Item SelectedItem
		{
			get { return selectedItem; }
			set
			{
				if (value != null)
					FocusItem(value);
				else
					selectedItem = null;
			}
		}

		/// <summary>The bound table (or list); the items show its current row.</summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				Rebind();
			}
		}

		/// <summary>The current row of the bound table, null when there is none.</summary>
		public DataRow CurrentRow
		{
			get
			{
				if (manager == null || manager.Count == 0 || manager.Position < 0)
					return null;
				object cur = manager.Current;
				if (cur is DataRowView)
					return ((DataRowView)cur).Row;
				return cur as DataRow;
			}
		}

		private object CurrentObject
		{
			get
			{
				if (manager == null || manager.Count == 0 || manager.Position < 0)
					return null;
				return manager.Current;
			}
		}

		#region Binding

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			Rebind();
		}

		private void Rebind()
		{
			if (manager != null)
			{
				manager.PositionChanged -= new EventHandler(Manager_PositionChanged);
				manager.CurrentChanged -= new EventHandler(Manager_PositionChanged);
				manager = null;
			}
			if (boundList != null)
			{
				boundList.ListChanged -= new ListChangedEventHandler(List_ListChanged);
				boundList = null;
			}
			if (dataSource != null && BindingContext != null)
			{
				manager = BindingContext[dataSource] as CurrencyManager;
				if (manager != null)
				{
					manager.PositionChanged += new EventHandler(Manager_PositionChanged);
					manager.CurrentChanged += new EventHandler(Manager_PositionChanged);
					boundList = manager.List as IBindingList;
					if (boundList != null)
						boundList.ListChanged += new ListChangedEventHandler(List_ListChanged);
				}
			}
			ShowCurrentRow();
		}

		private void Manager_PositionChanged(object sender, EventArgs e)
		{
			if (writing)
				return;
			ShowCurrentRow();
		}

		private void List_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (writing)
				return;
			ShowCurrentRow();
		}

		private void ShowCurrentRow()
		{
			foreach (Item i in items)
				BindItem(i);
		}

		/// <summary>Shows the DataMember column of the current row in the item.</summary>
		internal void BindItem(Item item)
		{
			if (item.DataMember.Length == 0 || manager == null)
				return;
			object cur = CurrentObject;
			object v = null;
			if (cur == null)
			{
				// No current row (empty table): the item shows nothing.
				ShowQuietly(item, null);
				return;
			}
			try
			{
				DataRow row = cur is DataRowView ? ((DataRowView)cur).Row : cur as DataRow;
				if (row != null)
				{
					if (!row.Table.Columns.Contains(item.DataMember) || row.RowState == DataRowState.Deleted)
						return;
					v = cur is DataRowView ? ((DataRowView)cur)[item.DataMember] : row[item.DataMember];
				}
				else
					v = MemberReader.Read(cur, item.DataMember);
			}
			catch (Exception)
			{
				return;
			}
			ShowQuietly(item, v);
		}

		private void ShowQuietly(Item item, object v)
		{
			bool was = binding;
			binding = true;
			try
			{
				item.ShowBoundValue(v);
			}
			finally
			{
				binding = was;
			}
		}

		/// <summary>Writes the item's value into the DataMember column of the current row.</summary>
		private void WriteBack(Item item)
		{
			if (item.DataMember.Length == 0)
				return;
			object cur = CurrentObject;
			if (cur == null)
				return;
			DataRow row = cur is DataRowView ? ((DataRowView)cur).Row : cur as DataRow;
			if (row != null)
			{
				if (row.RowState == DataRowState.Deleted || !row.Table.Columns.Contains(item.DataMember))
					return;
				DataColumn col = row.Table.Columns[item.DataMember];
				if (col.ReadOnly)
					return;
				object nv;
				if (!MemberReader.TryConvert(item.BoundValue, col.DataType, out nv))
					return;
				if (nv == DBNull.Value && !col.AllowDBNull)
					return;
				object old = row[col];
				if (MemberReader.SameValue(old, nv) && (old == DBNull.Value) == (nv == DBNull.Value))
					return;
				writing = true;
				try
				{
					row[col] = nv;
				}
				catch (Exception)
				{
				}
				finally
				{
					writing = false;
				}
				return;
			}
			PropertyDescriptor pd = TypeDescriptor.GetProperties(cur).Find(item.DataMember, true);
			if (pd != null && !pd.IsReadOnly)
			{
				object nv;
				if (MemberReader.TryConvert(item.BoundValue, pd.PropertyType, out nv))
				{
					try
					{
						pd.SetValue(cur, nv == DBNull.Value ? null : nv);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		#endregion

		#region Items

		internal void Attach(Item item)
		{
			item.Owner = this;
			SuspendLayout();
			Controls.Add(item.LabelControl);
			if (item.Editor != null)
				Controls.Add(item.Editor);
			item.ApplyLook();
			item.Editor.Enabled = item.Enabled;
			ResumeLayout(false);
			BindItem(item);
			LayoutItems();
		}

		internal void Detach(Item item)
		{
			if (item.Owner != this)
				return;
			Controls.Remove(item.LabelControl);
			if (item.Editor != null)
				Controls.Remove(item.Editor);
			item.Owner = null;
			if (selectedItem == item)
				selectedItem = null;
			LayoutItems();
		}

		/// <summary>Puts the items top-down, each label on the left (Modern: above) of its editor.</summary>
		internal void LayoutItems()
		{
			if (layingOut)
				return;
			layingOut = true;
			try
			{
				Point scroll = AutoScrollPosition;
				int width = ClientSize.Width;
				int lw = labelWidth;
				if (lw < 0)
				{
					lw = 0;
					foreach (Item i in items)
						if (i.Visible && i.Label.Length > 0 && i.Style != RescoItemStyle.Modern)
							lw = Math.Max(lw, TextRenderer.MeasureText(i.Label, i.LabelControl.Font).Width + 6);
					lw = Math.Min(lw, width / 2);
				}
				int y = scroll.Y + 2;
				SuspendLayout();
				foreach (Item i in items)
					y += i.Place(y, width, lw);
				ResumeLayout(false);
				int contentHeight = y - scroll.Y + 2;
				if (contentHeight > ClientSize.Height)
				{
					AutoScrollMinSize = new Size(0, contentHeight);
				}
				else
					AutoScrollMinSize = Size.Empty;
			}
			finally
			{
				layingOut = false;
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			LayoutItems();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			foreach (Item i in items)
				i.ApplyLook();
			LayoutItems();
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			foreach (Item i in items)
				i.ApplyLook();
		}

		internal void FocusItem(Item item)
		{
			selectedItem = item;
			// Before the view is shown (no window yet) there is nothing to focus; Mono would make
			// the windows early and out of their stacking order.
			if (item.Editor != null && item.Editor.Visible && IsHandleCreated)
			{
				ScrollControlIntoView(item.Editor);
				item.Editor.Focus();
			}
		}

		#endregion

		#region Item events

		internal void OnItemValueChanged(Item item, bool write)
		{
			if (write && !binding)
				WriteBack(item);
			if (ItemChanged != null)
				ItemChanged(this, new ItemEventArgs(item));
		}

		internal void OnItemGotFocus(Item item)
		{
			selectedItem = item;
			if (ItemGotFocus != null)
				ItemGotFocus(this, new ItemEventArgs(item));
		}

		internal void OnItemLostFocus(Item item)
		{
			if (ItemLostFocus != null)
				ItemLostFocus(this, new ItemEventArgs(item));
		}

		internal void OnItemClick(Item item)
		{
			selectedItem = item;
			if (ItemClick != null)
				ItemClick(this, new ItemEventArgs(item));
		}

		internal void OnItemKeyUp(Item item, KeyEventArgs e)
		{
			selectedItem = item;
			OnKeyUp(e);
		}

		internal void OnItemKeyDown(Item item, KeyEventArgs e)
		{
			OnKeyDown(e);
			if (e.Handled || !keyNavigation || item.Editor is ComboBox || item.Editor is DateTimePicker || item.Editor is NumericUpDown)
				return;
			// Up and Down move between the editors.
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
			{
				int step = e.KeyCode == Keys.Down ? 1 : -1;
				for (int i = items.IndexOf(item) + step; i >= 0 && i < items.Count; i += step)
				{
					Item next = items[i];
					if (next.HasEditor && next.Visible && next.Enabled)
					{
						FocusItem(next);
						e.Handled = true;
						return;
					}
				}
			}
		}

		#endregion
	}
}
