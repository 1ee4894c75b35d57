// Stand-in for Resco.Controls.AdvancedList (Resco MobileForms Toolkit) as a plain WinForms control.
// An AdvancedList paints one line per Row of DataRows. The rows come from DataSource (a DataTable
// or other IListSource, or an IList of objects; kept in step through the list's ListChanged) and
// from rows the code inserts itself (Row(templateIndex, selectedTemplateIndex, Mapping)). Each row
// is drawn through a RowTemplate of Templates: the row's TemplateIndex, or SelectedTemplateIndex
// while the row is selected (-1 takes the list's own TemplateIndex/SelectedTemplateIndex). A
// template holds cells (TextCell, LinkCell, ImageCell) placed at Bounds inside the row (a width or
// height of -1 reaches the row's edge); a cell shows CellSource.ConstantData, or the value of the
// row's column CellSource.ColumnName passed through FormatString. HeaderRow/FooterRow are drawn
// fixed above/below the rows. A press raises Click first (once: not again when the button is
// released), so a Click handler runs before the editor a CellClick handler opens takes the focus.
// A click on a row raises CellClick for the cell under the mouse,
// then selects the row (MultiSelect: toggles it), makes it the active row (ActiveRowChanged) and
// raises RowSelect; clicks on the header/footer raise HeaderClick/FooterClick. KeyNavigation moves
// the active row with the arrow keys; ValidateData is raised once for each row taken from the
// DataSource.
//
// Layout files read by LoadXml(path) (Design\*.Xml). Backslashes in the path are also tried as '/'.
// Format (element and attribute names are case-sensitive; every attribute is optional unless said):
//
//   <AdvancedList TemplateIndex="1" SelectedTemplateIndex="2" ShowHeader="true" ShowFooter="false">
//     <HeaderRow TemplateIndex="0" />            sets the list's HeaderRow (header texts come from the
//     <FooterRow TemplateIndex="3" />            cells' ConstantData); likewise FooterRow
//     <RowTemplate Name="UnSelected" Height="20" BackColor="White" ForeColor="Black">
//       <TextCell Name="Code" Bounds="0,0,70,20" Alignment="MiddleLeft" ColumnName="Code"
//                 FormatString="{0:0.00}" ForeColor="Navy" Font="Tahoma,8.25,Bold" Border="Simple" />
//       <LinkCell Name="lblDelete" Bounds="200,0,-1,20" Alignment="MiddleCenter" ConstantData="Sil" />
//       <ImageCell Name="Icon" Bounds="0,0,16,16" ColumnName="ImageIndex" AutoTransparent="true" />
//     </RowTemplate>
//     ...
//   </AdvancedList>
//
// * RowTemplate: Name (required), Height (pixels), BackColor, ForeColor. A template whose Name is
//   already in Templates is updated in place (its cells are replaced, given attributes are set);
//   any other template is added at the end of Templates, in file order.
// * Cells, in drawing order: element name TextCell, LinkCell or ImageCell; Name; Bounds "x,y,w,h"
//   relative to the row (w or h -1 = to the row's edge); exactly one of ColumnName (the value of
//   that column of the row) or ConstantData (fixed text); optional SourceType (a CellSourceType
//   name); Alignment (MiddleLeft, MiddleCenter, MiddleRight, BottomRight, Left, Center, Right);
//   FormatString ("{0:...}" composite format, or a plain format such as "0.00"); ForeColor;
//   Font "Family,size[,Style[|Style]]" (TextCell/LinkCell); Border "Simple" (a frame round the
//   cell); AutoTransparent "true" (ImageCell: the top-left pixel colour is see-through; an
//   ImageCell's value is an image index into its ImageList, set from code).
// * Colours: a .NET colour name ("White", "LightSteelBlue"), "#RRGGBB", or "R,G,B".
// * Numbers use '.' as the decimal point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace Resco.Controls.AdvancedList
{
	public enum Alignment
	{
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomRight,
		Left,
		Center,
		Right
	}

	/// <summary>Cell frame; the default (0) is no frame.</summary>
	public enum BorderType
	{
		Simple = 1
	}

	/// <summary>Where a cell's value comes from; the default (0) is the cell's ConstantData, all others read CellSource.ColumnName.</summary>
	public enum CellSourceType
	{
		ColumnValue = 1,
		Binding = 2,
		DataSource = 3,
		DataFiled = 4
	}

	/// <summary>Row selection with MultiSelect; the default (0) selects one row at a time.</summary>
	public enum SelectionMode
	{
		MultiSelectCTRL = 1
	}

	public delegate void RowEventHandler(object sender, RowEventArgs e);
	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void ValidateDataEventHandler(object sender, ValidateDataArgs e);

	public class RowEventArgs : EventArgs
	{
		private Row row;
		private int rowIndex;

		public RowEventArgs(Row row, int rowIndex)
		{
			this.row = row;
			this.rowIndex = rowIndex;
		}

		public Row DataRow { get { return row; } }
		public int RowIndex { get { return rowIndex; } }
	}

	public class CellEventArgs : RowEventArgs
	{
		private Cell cell;
		private int cellIndex;
		private object cellData;
		private int offset;

		public CellEventArgs(Row row, int rowIndex, Cell cell, int cellIndex, object cellData, int offset)
			: base(row, rowIndex)
		{
			this.cell = cell;
			this.cellIndex = cellIndex;
			this.cellData = cellData;
			this.offset = offset;
		}

		public Cell Cell { get { return cell; } }
		public int CellIndex { get { return cellIndex; } }
		/// <summary>The value the cell shows (never null: "" for none).</summary>
		public object CellData { get { return cellData; } }
		/// <summary>Top of the row inside the list, in pixels.</summary>
		public int Offset { get { return offset; } }
	}

	public class ValidateDataArgs : EventArgs
	{
		private Row row;
		private int rowIndex;

		public ValidateDataArgs(Row row, int rowIndex)
		{
			this.row = row;
			this.rowIndex = rowIndex;
		}

		public Row DataRow { get { return row; } }
		public int RowIndex { get { return rowIndex; } }
	}

	public class CellSource
	{
		private object constantData;
		private string columnName = "";
		private CellSourceType sourceType;
		internal Cell Owner;

		public object ConstantData
		{
			get { return constantData; }
			set { constantData = value; sourceType = 0; Changed(); }
		}

		public string ColumnName
		{
			get { return columnName; }
			set
			{
				columnName = value ?? "";
				if (sourceType == 0)
					sourceType = CellSourceType.ColumnValue;
				Changed();
			}
		}

		public CellSourceType SourceType { get { return sourceType; } set { sourceType = value; Changed(); } }

		internal bool IsConstant { get { return sourceType == 0; } }

		internal CellSource Copy()
		{
			return (CellSource)MemberwiseClone();
		}

		private void Changed()
		{
			if (Owner != null)
				Owner.Changed();
		}
	}

	public class Cell
	{
		private string name = "";
		private Rectangle bounds = new Rectangle(0, 0, -1, -1);
		private CellSource cellSource;
		private Alignment alignment;
		private Color foreColor = Color.Empty;
		private BorderType border;
		internal CellCollection Owner;

		public Cell()
		{
			cellSource = new CellSource();
			cellSource.Owner = this;
		}

		public string Name { get { return name; } set { name = value ?? ""; } }
		public Rectangle Bounds { get { return bounds; } set { bounds = value; Changed(); } }
		public CellSource CellSource { get { return cellSource; } }
		public Alignment Alignment { get { return alignment; } set { alignment = value; Changed(); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed(); } }
		public BorderType Border { get { return border; } set { border = value; Changed(); } }

		/// <summary>A copy of the cell with its own CellSource.</summary>
		public virtual Cell Clone()
		{
			Cell c = (Cell)MemberwiseClone();
			c.Owner = null;
			c.cellSource = cellSource.Copy();
			c.cellSource.Owner = c;
			return c;
		}

		internal void Changed()
		{
			if (Owner != null)
				Owner.Changed();
		}

		/// <summary>The value the cell shows for the row.</summary>
		internal object GetData(Row row, int cellIndex)
		{
			if (cellSource.IsConstant)
			{
				if (cellSource.ConstantData == null && row is HeaderRow)
					return ((HeaderRow)row).HeaderText(cellIndex);
				return cellSource.ConstantData;
			}
			if (row == null || cellSource.ColumnName.Length == 0)
				return null;
			return row[cellSource.ColumnName];
		}

		internal static string FormatData(object data, string format)
		{
			if (data == null || data == DBNull.Value)
				return "";
			if (!string.IsNullOrEmpty(format))
			{
				try
				{
					if (format.IndexOf('{') >= 0)
						return string.Format(format, data);
					if (data is IFormattable)
						return ((IFormattable)data).ToString(format, null);
				}
				catch (FormatException)
				{
				}
			}
			return Convert.ToString(data);
		}

		internal static StringFormat MakeFormat(Alignment a)
		{
			StringFormat f = new StringFormat(StringFormatFlags.NoWrap);
			f.Trimming = StringTrimming.EllipsisCharacter;
			f.LineAlignment = StringAlignment.Center;
			switch (a)
			{
				case Alignment.MiddleCenter:
				case Alignment.Center:
					f.Alignment = StringAlignment.Center;
					break;
				case Alignment.MiddleRight:
				case Alignment.Right:
					f.Alignment = StringAlignment.Far;
					break;
				case Alignment.BottomRight:
					f.Alignment = StringAlignment.Far;
					f.LineAlignment = StringAlignment.Far;
					break;
				default:
					f.Alignment = StringAlignment.Near;
					break;
			}
			return f;
		}

		internal virtual void Paint(Graphics g, Rectangle r, object data, Color defaultFore, Font defaultFont)
		{
		}

		internal void PaintBorder(Graphics g, Rectangle r)
		{
			if (border == BorderType.Simple)
			{
				using (Pen p = new Pen(SystemColors.ControlDark))
					g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
			}
		}
	}

	public class TextCell : Cell
	{
		private Font textFont;
		private string formatString;

		public Font TextFont { get { return textFont; } set { textFont = value; Changed(); } }
		public string FormatString { get { return formatString; } set { formatString = value; Changed(); } }

		internal virtual Font PaintFont(Font defaultFont)
		{
			return textFont ?? defaultFont;
		}

		internal override void Paint(Graphics g, Rectangle r, object data, Color defaultFore, Font defaultFont)
		{
			string s = FormatData(data, formatString);
			Color fc = ForeColor != Color.Empty ? ForeColor : defaultFore;
			using (StringFormat f = MakeFormat(Alignment))
			using (Brush b = new SolidBrush(fc))
			{
				Font font = PaintFont(defaultFont);
				g.DrawString(s, font, b, new RectangleF(r.X + 1, r.Y, Math.Max(0, r.Width - 2), r.Height), f);
				if (font != textFont && font != defaultFont)
					font.Dispose();
			}
			PaintBorder(g, r);
		}
	}

	/// <summary>A text cell drawn as a link (underlined); a click on it raises CellClick.</summary>
	public class LinkCell : TextCell
	{
		internal override Font PaintFont(Font defaultFont)
		{
			Font f = base.PaintFont(defaultFont);
			return new Font(f, f.Style | FontStyle.Underline);
		}

		internal override void Paint(Graphics g, Rectangle r, object data, Color defaultFore, Font defaultFont)
		{
			base.Paint(g, r, data, ForeColor != Color.Empty ? ForeColor : Color.Blue, defaultFont);
		}
	}

	/// <summary>Shows the image of its ImageList whose number is the cell's value (a boolean value: 0 or 1).</summary>
	public class ImageCell : Cell
	{
		private ImageList imageList;
		private bool autoTransparent;

		public ImageList ImageList { get { return imageList; } set { imageList = value; Changed(); } }
		public bool AutoTransparent { get { return autoTransparent; } set { autoTransparent = value; Changed(); } }

		internal override void Paint(Graphics g, Rectangle r, object data, Color defaultFore, Font defaultFont)
		{
			Image img = data as Image;
			if (img == null && imageList != null && data != null && data != DBNull.Value)
			{
				int index;
				if (data is bool)
					data = (bool)data ? 1 : 0;
				if (int.TryParse(Convert.ToString(data, CultureInfo.InvariantCulture), out index) && index >= 0 && index < imageList.Images.Count)
					img = imageList.Images[index];
			}
			if (img != null)
			{
				Size sz = img.Size;
				int x = r.X, y = r.Y + (r.Height - sz.Height) / 2;
				if (Alignment == Alignment.MiddleCenter || Alignment == Alignment.Center)
					x = r.X + (r.Width - sz.Width) / 2;
				else if (Alignment == Alignment.MiddleRight || Alignment == Alignment.Right || Alignment == Alignment.BottomRight)
					x = r.Right - sz.Width;
				if (Alignment == Alignment.BottomRight)
					y = r.Bottom - sz.Height;
				Rectangle ir = new Rectangle(x, y, sz.Width, sz.Height);
				if (autoTransparent && img is Bitmap)
				{
					Color key = ((Bitmap)img).GetPixel(0, 0);
					using (ImageAttributes ia = new ImageAttributes())
					{
						ia.SetColorKey(key, key);
						g.DrawImage(img, ir, 0, 0, sz.Width, sz.Height, GraphicsUnit.Pixel, ia);
					}
				}
				else
					g.DrawImage(img, ir);
			}
			PaintBorder(g, r);
		}
	}

	public class CellCollection : CollectionBase
	{
		internal RowTemplate Owner;

		public Cell this[int index] { get { return (Cell)List[index]; } }

		public int Add(Cell cell)
		{
			return List.Add(cell);
		}

		public void Insert(int index, Cell cell)
		{
			List.Insert(index, cell);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((Cell)value).Owner = this;
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((Cell)value).Owner = null;
			Changed();
		}

		protected override void OnClearComplete()
		{
			Changed();
		}

		internal void Changed()
		{
			if (Owner != null)
				Owner.Changed();
		}
	}

	public class RowTemplate
	{
		private string name = "";
		private int height = 16;
		private Color backColor = Color.Empty;
		private Color foreColor = Color.Empty;
		private CellCollection cellTemplates;
		internal AdvancedList Owner;

		public RowTemplate()
		{
			cellTemplates = new CellCollection();
			cellTemplates.Owner = this;
		}

		public string Name { get { return name; } set { name = value ?? ""; } }
		public int Height { get { return height; } set { height = value; Changed(); } }
		public Color BackColor { get { return backColor; } set { backColor = value; Changed(); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed(); } }
		public CellCollection CellTemplates { get { return cellTemplates; } }

		internal void Changed()
		{
			if (Owner != null)
				Owner.LayoutChanged();
		}
	}

	public class RowTemplateCollection : CollectionBase
	{
		private AdvancedList owner;

		internal RowTemplateCollection(AdvancedList owner)
		{
			this.owner = owner;
		}

		public RowTemplate this[int index] { get { return (RowTemplate)List[index]; } }

		/// <summary>The template with that Name, or null.</summary>
		public RowTemplate this[string name]
		{
			get
			{
				foreach (RowTemplate t in List)
					if (t.Name == name)
						return t;
				return null;
			}
		}

		public int Add(RowTemplate template)
		{
			return List.Add(template);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((RowTemplate)value).Owner = owner;
			owner.LayoutChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((RowTemplate)value).Owner = null;
			owner.LayoutChanged();
		}

		protected override void OnClearComplete()
		{
			owner.LayoutChanged();
		}
	}

	/// <summary>Column names of rows made in code: by a list of names or from a data reader's fields.</summary>
	public class Mapping
	{
		private string[] names;

		public Mapping(params string[] columnNames)
		{
			names = columnNames ?? new string[0];
		}

		public Mapping(IDataRecord record)
		{
			names = new string[record.FieldCount];
			for (int i = 0; i < names.Length; i++)
				names[i] = record.GetName(i);
		}

		internal int IndexOf(string name)
		{
			for (int i = 0; i < names.Length; i++)
				if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		internal int Count { get { return names.Length; } }
	}

	/// <summary>A line of the list: an item of the DataSource, or a row made in code with a Mapping.</summary>
	public class Row
	{
		private int templateIndex;
		private int selectedTemplateIndex;
		private Mapping mapping;
		private object[] values;
		private bool selected;
		internal object DataItem;
		internal AdvancedList Owner;

		public Row(int templateIndex, int selectedTemplateIndex, Mapping mapping)
		{
			this.templateIndex = templateIndex;
			this.selectedTemplateIndex = selectedTemplateIndex;
			this.mapping = mapping;
			values = new object[mapping == null ? 0 : mapping.Count];
		}

		internal Row(object dataItem)
			: this(-1, -1, null)
		{
			DataItem = dataItem;
		}

		/// <summary>Template while not selected; -1 uses the list's TemplateIndex.</summary>
		public int TemplateIndex { get { return templateIndex; } set { templateIndex = value; Changed(); } }

		/// <summary>Template while selected; -1 uses the list's SelectedTemplateIndex.</summary>
		public int SelectedTemplateIndex { get { return selectedTemplateIndex; } set { selectedTemplateIndex = value; Changed(); } }

		/// <summary>The template the row is drawn with now.</summary>
		public int CurrentTemplateIndex
		{
			get
			{
				int t = selected ? selectedTemplateIndex : templateIndex;
				if (t < 0 && Owner != null)
					t = selected ? Owner.SelectedTemplateIndex : Owner.TemplateIndex;
				return t;
			}
		}

		public bool Selected { get { return selected; } set { selected = value; Changed(); } }

		internal void SetSelected(bool value)
		{
			selected = value;
		}

		public object this[int index]
		{
			get
			{
				DataRow dr = DataItem as DataRow;
				if (dr != null)
					return Read(dr, dr.Table.Columns[index]);
				if (DataItem != null)
				{
					PropertyDescriptorCollection pds = TypeDescriptor.GetProperties(DataItem);
					return index < pds.Count ? pds[index].GetValue(DataItem) : null;
				}
				return index >= 0 && index < values.Length ? values[index] : null;
			}
			set
			{
				DataRow dr = DataItem as DataRow;
				if (dr != null)
				{
					dr[index] = value;
					return;
				}
				if (DataItem != null)
				{
					TypeDescriptor.GetProperties(DataItem)[index].SetValue(DataItem, value);
					return;
				}
				if (index >= values.Length)
					Array.Resize(ref values, index + 1);
				values[index] = value;
				Changed();
			}
		}

		/// <summary>The value of the named column, null when the row has no such column.</summary>
		public object this[string name]
		{
			get
			{
				DataRow dr = DataItem as DataRow;
				if (dr != null)
				{
					int i = dr.Table.Columns.IndexOf(name);
					return i < 0 ? null : Read(dr, dr.Table.Columns[i]);
				}
				if (DataItem != null)
				{
					PropertyDescriptor pd = TypeDescriptor.GetProperties(DataItem).Find(name, true);
					return pd == null ? null : pd.GetValue(DataItem);
				}
				int k = mapping == null ? -1 : mapping.IndexOf(name);
				return k >= 0 && k < values.Length ? values[k] : null;
			}
			set
			{
				DataRow dr = DataItem as DataRow;
				if (dr != null)
				{
					dr[name] = value;
					return;
				}
				if (DataItem != null)
				{
					TypeDescriptor.GetProperties(DataItem).Find(name, true).SetValue(DataItem, value);
					return;
				}
				this[mapping.IndexOf(name)] = value;
			}
		}

		private static object Read(DataRow dr, DataColumn col)
		{
			if (dr.RowState == DataRowState.Deleted)
				return dr[col, DataRowVersion.Original];
			if (dr.RowState == DataRowState.Detached && !dr.HasVersion(DataRowVersion.Default))
				return null;
			return dr[col];
		}

		internal void Changed()
		{
			if (Owner != null)
				Owner.LayoutChanged();
		}
	}

	/// <summary>The header (or footer) line: drawn with template TemplateIndex; texts of cells without ConstantData by cell position.</summary>
	public class HeaderRow : Row
	{
		private IList texts;

		public HeaderRow(int templateIndex, IList texts)
			: base(templateIndex, templateIndex, null)
		{
			this.texts = texts;
		}

		internal object HeaderText(int cellIndex)
		{
			if (texts == null || cellIndex < 0 || cellIndex >= texts.Count)
				return null;
			return texts[cellIndex];
		}
	}

	/// <summary>The rows of the list.</summary>
	public class RowCollection : CollectionBase
	{
		private AdvancedList owner;

		internal RowCollection(AdvancedList owner)
		{
			this.owner = owner;
		}

		public Row this[int index] { get { return (Row)List[index]; } }

		public void Insert(int index, Row row)
		{
			List.Insert(index, row);
		}

		internal int IndexOf(Row row)
		{
			return List.IndexOf(row);
		}

		internal ArrayList Inner { get { return InnerList; } }

		protected override void OnInsertComplete(int index, object value)
		{
			((Row)value).Owner = owner;
			owner.RowInserted(index);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((Row)value).Owner = null;
			owner.RowRemoved(index);
		}

		protected override void OnClear()
		{
			foreach (Row r in InnerList)
				r.Owner = null;
		}

		protected override void OnClearComplete()
		{
			owner.RowsCleared();
		}
	}

	public class AdvancedList : Control, ISupportInitialize
	{
		private RowTemplateCollection templates;
		private RowCollection rows;
		private HeaderRow headerRow;
		private HeaderRow footerRow;
		private bool showHeader;
		private bool showFooter;
		private int templateIndex;
		private int selectedTemplateIndex;
		private int activeRowIndex = -1;
		private object dataSource;
		private IList boundList;
		private IBindingList bindingList;
		private bool gridLines = true;
		private bool keyNavigation;
		private bool delayLoad;
		private bool multiSelect;
		private SelectionMode selectionMode;
		private BorderStyle borderStyle = BorderStyle.None;
		private int initCount;
		private int scrollTop;
		private VScrollBar scrollBar;
		private bool updatingScroll;

		public event EventHandler ActiveRowChanged;
		public event RowEventHandler RowSelect;
		public event CellEventHandler CellClick;
		public event CellEventHandler HeaderClick;
		public event CellEventHandler FooterClick;
		public event ValidateDataEventHandler ValidateData;
		public event EventHandler Scroll;

		public AdvancedList()
		{
			templates = new RowTemplateCollection(this);
			rows = new RowCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
			BackColor = SystemColors.Window;
			TabStop = true;
			scrollBar = new VScrollBar();
			scrollBar.Visible = false;
			scrollBar.TabStop = false;
			scrollBar.ValueChanged += new EventHandler(ScrollBar_ValueChanged);
			Controls.Add(scrollBar);
		}

		#region Properties

		public RowTemplateCollection Templates { get { return templates; } }
		public RowCollection DataRows { get { return rows; } }
		public HeaderRow HeaderRow { get { return headerRow; } set { SetOwner(headerRow, value); headerRow = value; LayoutChanged(); } }
		public HeaderRow FooterRow { get { return footerRow; } set { SetOwner(footerRow, value); footerRow = value; LayoutChanged(); } }
		public bool ShowHeader { get { return showHeader; } set { showHeader = value; LayoutChanged(); } }
		public bool ShowFooter { get { return showFooter; } set { showFooter = value; LayoutChanged(); } }
		public int TemplateIndex { get { return templateIndex; } set { templateIndex = value; LayoutChanged(); } }
		public int SelectedTemplateIndex { get { return selectedTemplateIndex; } set { selectedTemplateIndex = value; LayoutChanged(); } }
		public bool GridLines { get { return gridLines; } set { gridLines = value; Invalidate(); } }
		public bool KeyNavigation { get { return keyNavigation; } set { keyNavigation = value; } }
		public bool DelayLoad { get { return delayLoad; } set { delayLoad = value; } }
		public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; } }
		public SelectionMode SelectionMode { get { return selectionMode; } set { selectionMode = value; } }
		public BorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; LayoutChanged(); } }

		private void SetOwner(Row old, Row now)
		{
			if (old != null)
				old.Owner = null;
			if (now != null)
				now.Owner = this;
		}

		/// <summary>Index in DataRows of the active row, -1 when none. Setting it selects that row.</summary>
		public int ActiveRowIndex
		{
			get { return activeRowIndex; }
			set
			{
				if (value < -1 || value >= rows.Count)
					value = -1;
				if (!IsMulti)
				{
					for (int i = 0; i < rows.Count; i++)
						rows[i].SetSelected(i == value);
				}
				SetActive(value);
				if (value >= 0)
					EnsureVisible(value, false);
				Invalidate();
			}
		}

		/// <summary>The active row if it is selected, else the first selected row, else null.</summary>
		public Row SelectedRow
		{
			get
			{
				if (activeRowIndex >= 0 && activeRowIndex < rows.Count && rows[activeRowIndex].Selected)
					return rows[activeRowIndex];
				foreach (Row r in rows)
					if (r.Selected)
						return r;
				return null;
			}
		}

		public Row[] SelectedRows
		{
			get
			{
				List<Row> list = new List<Row>();
				foreach (Row r in rows)
					if (r.Selected)
						list.Add(r);
				return list.ToArray();
			}
		}

		private bool IsMulti { get { return multiSelect; } }

		/// <summary>A DataTable (or other IListSource) or an IList; each of its items becomes a row, none is active.</summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (bindingList != null)
					bindingList.ListChanged -= new ListChangedEventHandler(List_ListChanged);
				bindingList = null;
				boundList = null;
				dataSource = value;
				if (value is IListSource)
					boundList = ((IListSource)value).GetList();
				else if (value is IList)
					boundList = (IList)value;
				bindingList = boundList as IBindingList;
				if (bindingList != null)
					bindingList.ListChanged += new ListChangedEventHandler(List_ListChanged);

				foreach (Row r in rows.Inner)
					r.Owner = null;
				rows.Inner.Clear();
				List<Row> added = new List<Row>();
				if (boundList != null)
				{
					foreach (object item in boundList)
					{
						Row r = new Row(Key(item));
						r.Owner = this;
						rows.Inner.Add(r);
						added.Add(r);
					}
				}
				scrollTop = 0;
				// A new data source starts without an active row; no ActiveRowChanged is raised
				// (the callers' handlers look the data source up in the BindingContext, and it
				// may be null here).
				activeRowIndex = -1;
				Validate(added);
				LayoutChanged();
			}
		}

		#endregion

		#region Data source

		private static object Key(object item)
		{
			DataRowView drv = item as DataRowView;
			return drv != null ? drv.Row : item;
		}

		private sealed class SameObject : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
		}

		private void List_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.PropertyDescriptorAdded
				|| e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
			{
				Invalidate();
				return;
			}
			Sync();
		}

		/// <summary>Brings the rows in line with the items of the bound list, keeping the Row of each
		/// item that stays (and rows inserted in code after it) and making rows for new items.</summary>
		private void Sync()
		{
			if (boundList == null)
				return;
			Row active = activeRowIndex >= 0 && activeRowIndex < rows.Count ? rows[activeRowIndex] : null;
			Dictionary<object, Row> existing = new Dictionary<object, Row>(new SameObject());
			Dictionary<object, List<Row>> following = new Dictionary<object, List<Row>>(new SameObject());
			List<Row> head = new List<Row>();
			List<Row> current = head;
			foreach (Row r in rows.Inner)
			{
				if (r.DataItem != null)
				{
					if (!existing.ContainsKey(r.DataItem))
					{
						existing[r.DataItem] = r;
						current = new List<Row>();
						following[r.DataItem] = current;
						continue;
					}
				}
				current.Add(r);
			}
			List<Row> result = new List<Row>(head);
			List<Row> added = new List<Row>();
			foreach (object item in boundList)
			{
				object key = Key(item);
				Row r;
				if (!existing.TryGetValue(key, out r))
				{
					r = new Row(key);
					added.Add(r);
				}
				else
					existing.Remove(key);
				result.Add(r);
				List<Row> after;
				if (following.TryGetValue(key, out after))
					result.AddRange(after);
			}
			foreach (Row r in rows.Inner)
				r.Owner = null;
			rows.Inner.Clear();
			foreach (Row r in result)
			{
				r.Owner = this;
				rows.Inner.Add(r);
			}
			int idx = active == null ? -1 : rows.Inner.IndexOf(active);
			SetActive(idx);
			Validate(added);
			LayoutChanged();
		}

		private void Validate(List<Row> added)
		{
			if (ValidateData == null)
				return;
			foreach (Row r in added)
			{
				int i = rows.Inner.IndexOf(r);
				if (i >= 0)
					ValidateData(this, new ValidateDataArgs(r, i));
			}
		}

		internal void RowInserted(int index)
		{
			if (activeRowIndex >= index && activeRowIndex >= 0)
				activeRowIndex++;
			LayoutChanged();
		}

		internal void RowRemoved(int index)
		{
			if (activeRowIndex == index)
				SetActive(-1);
			else if (activeRowIndex > index)
				activeRowIndex--;
			LayoutChanged();
		}

		internal void RowsCleared()
		{
			scrollTop = 0;
			SetActive(-1);
			LayoutChanged();
		}

		#endregion

		#region Init

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0)
				initCount--;
			if (initCount == 0)
				LayoutChanged();
		}

		#endregion

		#region Geometry

		private int Inset { get { return borderStyle == BorderStyle.None ? 0 : 1; } }

		private RowTemplate TemplateOf(int index)
		{
			return index >= 0 && index < templates.Count ? templates[index] : null;
		}

		private int HeightOf(Row r)
		{
			RowTemplate t = TemplateOf(r.CurrentTemplateIndex);
			return t == null ? 0 : Math.Max(0, t.Height);
		}

		private int HeaderHeight
		{
			get { return showHeader && headerRow != null && TemplateOf(headerRow.TemplateIndex) != null ? Math.Max(0, TemplateOf(headerRow.TemplateIndex).Height) : 0; }
		}

		private int FooterHeight
		{
			get { return showFooter && footerRow != null && TemplateOf(footerRow.TemplateIndex) != null ? Math.Max(0, TemplateOf(footerRow.TemplateIndex).Height) : 0; }
		}

		private int ContentHeight
		{
			get
			{
				int h = 0;
				foreach (Row r in rows.Inner)
					h += HeightOf(r);
				return h;
			}
		}

		/// <summary>The part of the control where the rows scroll.</summary>
		private Rectangle BodyRect
		{
			get
			{
				int top = Inset + HeaderHeight;
				int bottom = ClientSize.Height - Inset - FooterHeight;
				return new Rectangle(Inset, top, RowWidth, Math.Max(0, bottom - top));
			}
		}

		private int RowWidth
		{
			get { return Math.Max(0, ClientSize.Width - 2 * Inset - (scrollBar.Visible ? scrollBar.Width : 0)); }
		}

		/// <summary>Top of the row inside the body before scrolling.</summary>
		private int RowTop(int index)
		{
			int y = 0;
			for (int i = 0; i < index && i < rows.Count; i++)
				y += HeightOf((Row)rows.Inner[i]);
			return y;
		}

		private static Rectangle CellRect(Cell c, Rectangle row)
		{
			Rectangle b = c.Bounds;
			int w = b.Width < 0 ? row.Width - b.X : b.Width;
			int h = b.Height < 0 ? row.Height - b.Y : b.Height;
			return new Rectangle(row.X + b.X, row.Y + b.Y, Math.Max(0, w), Math.Max(0, h));
		}

		internal void LayoutChanged()
		{
			if (initCount > 0)
				return;
			UpdateScrollBar();
			Invalidate();
		}

		private void UpdateScrollBar()
		{
			if (updatingScroll)
				return;
			updatingScroll = true;
			try
			{
				int inset = Inset;
				int bodyTop = inset + HeaderHeight;
				int bodyHeight = Math.Max(0, ClientSize.Height - inset - FooterHeight - bodyTop);
				int content = ContentHeight;
				bool need = content > bodyHeight && bodyHeight > 0;
				scrollBar.Visible = need;
				if (need)
				{
					scrollBar.SetBounds(ClientSize.Width - inset - scrollBar.Width, bodyTop, scrollBar.Width, bodyHeight);
					scrollBar.Minimum = 0;
					scrollBar.Maximum = content - 1;
					scrollBar.LargeChange = Math.Max(1, bodyHeight);
					scrollBar.SmallChange = 16;
				}
				int max = Math.Max(0, content - bodyHeight);
				scrollTop = Math.Max(0, Math.Min(scrollTop, max));
				if (need && scrollBar.Value != scrollTop)
					scrollBar.Value = scrollTop;
			}
			finally
			{
				updatingScroll = false;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBar();
		}

		private void ScrollBar_ValueChanged(object sender, EventArgs e)
		{
			if (updatingScroll)
				return;
			ScrollTo(scrollBar.Value);
		}

		private void ScrollTo(int y)
		{
			int max = Math.Max(0, ContentHeight - BodyRect.Height);
			y = Math.Max(0, Math.Min(y, max));
			if (y == scrollTop)
				return;
			scrollTop = y;
			UpdateScrollBar();
			Invalidate();
			if (Scroll != null)
				Scroll(this, EventArgs.Empty);
		}

		/// <summary>Scrolls the row into view; returns the row's top inside the list in pixels.</summary>
		public int EnsureVisible(int rowIndex, bool top)
		{
			if (rowIndex < 0 || rowIndex >= rows.Count)
				return 0;
			UpdateScrollBar();
			Rectangle body = BodyRect;
			int y = RowTop(rowIndex);
			int h = HeightOf(rows[rowIndex]);
			if (top || y < scrollTop)
				ScrollTo(y);
			else if (y + h > scrollTop + body.Height)
				ScrollTo(y + h - body.Height);
			return body.Top + y - scrollTop;
		}

		/// <summary>Scrolls the row into view; returns the row's top inside the list in pixels.</summary>
		public int EnsureVisible(Row row)
		{
			return EnsureVisible(rows.IndexOf(row), false);
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			int inset = Inset;
			int width = RowWidth;

			Rectangle body = BodyRect;
			Region old = g.Clip;
			g.SetClip(body, System.Drawing.Drawing2D.CombineMode.Intersect);
			int y = body.Top - scrollTop;
			for (int i = 0; i < rows.Count; i++)
			{
				Row r = (Row)rows.Inner[i];
				int h = HeightOf(r);
				if (h > 0 && y + h > body.Top && y < body.Bottom)
				{
					PaintRow(g, r, TemplateOf(r.CurrentTemplateIndex), new Rectangle(inset, y, width, h));
					if (gridLines)
					{
						using (Pen p = new Pen(SystemColors.ControlLight))
							g.DrawLine(p, inset, y + h - 1, inset + width - 1, y + h - 1);
					}
				}
				y += h;
				if (y >= body.Bottom)
					break;
			}
			g.Clip = old;

			int hh = HeaderHeight;
			if (hh > 0)
				PaintRow(g, headerRow, TemplateOf(headerRow.TemplateIndex), new Rectangle(inset, inset, width, hh));
			int fh = FooterHeight;
			if (fh > 0)
				PaintRow(g, footerRow, TemplateOf(footerRow.TemplateIndex), new Rectangle(inset, ClientSize.Height - inset - fh, width, fh));

			if (borderStyle != BorderStyle.None)
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
			if (Focused && ShowFocusCues && activeRowIndex >= 0 && activeRowIndex < rows.Count)
			{
				int top = body.Top + RowTop(activeRowIndex) - scrollTop;
				int h = HeightOf(rows[activeRowIndex]);
				if (h > 0 && top + h > body.Top && top < body.Bottom)
				{
					g.SetClip(body);
					ControlPaint.DrawFocusRectangle(g, new Rectangle(inset, top, width, h));
					g.Clip = old;
				}
			}
		}

		private void PaintRow(Graphics g, Row row, RowTemplate t, Rectangle r)
		{
			if (t == null)
				return;
			if (t.BackColor != Color.Empty)
			{
				using (Brush b = new SolidBrush(t.BackColor))
					g.FillRectangle(b, r);
			}
			Color fore = t.ForeColor != Color.Empty ? t.ForeColor : ForeColor;
			Region old = g.Clip;
			for (int i = 0; i < t.CellTemplates.Count; i++)
			{
				Cell c = t.CellTemplates[i];
				Rectangle cr = Rectangle.Intersect(CellRect(c, r), r);
				if (cr.Width <= 0 || cr.Height <= 0)
					continue;
				object data;
				try
				{
					data = c.GetData(row, i);
				}
				catch (Exception)
				{
					data = null;
				}
				g.SetClip(cr, System.Drawing.Drawing2D.CombineMode.Intersect);
				c.Paint(g, cr, data, fore, Font);
				g.Clip = old.Clone();
			}
			g.Clip = old;
		}

		#endregion

		#region Mouse and keyboard

		private enum Area { None, Header, Footer, Body }

		private Area HitTest(Point p, out int rowIndex, out Rectangle rowRect)
		{
			rowIndex = -1;
			rowRect = Rectangle.Empty;
			int inset = Inset;
			int width = RowWidth;
			if (p.X < inset || p.X >= inset + width)
				return Area.None;
			int hh = HeaderHeight;
			if (hh > 0 && p.Y >= inset && p.Y < inset + hh)
			{
				rowRect = new Rectangle(inset, inset, width, hh);
				return Area.Header;
			}
			int fh = FooterHeight;
			if (fh > 0 && p.Y >= ClientSize.Height - inset - fh && p.Y < ClientSize.Height - inset)
			{
				rowRect = new Rectangle(inset, ClientSize.Height - inset - fh, width, fh);
				return Area.Footer;
			}
			Rectangle body = BodyRect;
			if (!body.Contains(p))
				return Area.None;
			int y = body.Top - scrollTop;
			for (int i = 0; i < rows.Count; i++)
			{
				int h = HeightOf(rows[i]);
				if (h > 0 && p.Y >= y && p.Y < y + h)
				{
					rowIndex = i;
					rowRect = new Rectangle(inset, y, width, h);
					return Area.Body;
				}
				y += h;
			}
			return Area.None;
		}

		private static int HitCell(RowTemplate t, Rectangle rowRect, Point p)
		{
			if (t == null)
				return -1;
			// The cell drawn last lies on top.
			for (int i = t.CellTemplates.Count - 1; i >= 0; i--)
				if (Rectangle.Intersect(CellRect(t.CellTemplates[i], rowRect), rowRect).Contains(p))
					return i;
			return -1;
		}

		private CellEventArgs CellArgs(Row row, int rowIndex, RowTemplate t, int cellIndex, Rectangle rowRect)
		{
			Cell c = t.CellTemplates[cellIndex];
			object data = null;
			try
			{
				data = c.GetData(row, cellIndex);
			}
			catch (Exception)
			{
			}
			return new CellEventArgs(row, rowIndex, c, cellIndex, data ?? "", rowRect.Top);
		}

		private bool pressClick;

		protected override void OnClick(EventArgs e)
		{
			if (e is MouseEventArgs && !pressClick)
				return;
			base.OnClick(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			if (CanFocus && !Focused)
				Focus();
			if (e.Clicks == 1)
			{
				pressClick = true;
				try
				{
					OnClick(e);
				}
				finally
				{
					pressClick = false;
				}
			}
			int index;
			Rectangle rr;
			Area area = HitTest(e.Location, out index, out rr);
			if (area == Area.Header || area == Area.Footer)
			{
				HeaderRow hr = area == Area.Header ? headerRow : footerRow;
				RowTemplate t = TemplateOf(hr.TemplateIndex);
				int ci = HitCell(t, rr, e.Location);
				if (ci < 0)
					return;
				CellEventHandler h = area == Area.Header ? HeaderClick : FooterClick;
				if (h != null)
					h(this, CellArgs(hr, -1, t, ci, rr));
				return;
			}
			if (area != Area.Body)
				return;

			Row row = rows[index];
			RowTemplate rt = TemplateOf(row.CurrentTemplateIndex);
			int cell = HitCell(rt, rr, e.Location);
			if (cell >= 0 && CellClick != null)
			{
				CellClick(this, CellArgs(row, index, rt, cell, rr));
				index = rows.IndexOf(row);
				if (index < 0)
					return;
			}
			UserSelect(index, true);
		}

		/// <summary>A row chosen by the user: selected (MultiSelect: toggled), made active, RowSelect raised.</summary>
		private void UserSelect(int index, bool toggle)
		{
			Row row = rows[index];
			if (IsMulti)
			{
				if (toggle)
					row.SetSelected(!row.Selected);
				SetActive(index);
				Invalidate();
			}
			else
			{
				if (row.Selected)
				{
					SetActive(index);
					Invalidate();
					return;
				}
				for (int i = 0; i < rows.Count; i++)
					rows[i].SetSelected(i == index);
				SetActive(index);
				LayoutChanged();
				index = rows.IndexOf(row);
				if (index < 0)
					return;
				EnsureVisible(index, false);
			}
			if (RowSelect != null)
				RowSelect(this, new RowEventArgs(row, rows.IndexOf(row)));
			LayoutChanged();
		}

		private void SetActive(int index)
		{
			if (index == activeRowIndex)
				return;
			activeRowIndex = index;
			if (ActiveRowChanged != null)
				ActiveRowChanged(this, EventArgs.Empty);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			ScrollTo(scrollTop - Math.Sign(e.Delta) * 3 * 16);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Enter:
				case Keys.Escape:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || !keyNavigation || rows.Count == 0)
				return;
			int next = -2;
			switch (e.KeyCode)
			{
				case Keys.Down:
					next = Math.Min(rows.Count - 1, activeRowIndex + 1);
					break;
				case Keys.Up:
					next = Math.Max(0, activeRowIndex - 1);
					break;
				case Keys.PageDown:
					next = Math.Min(rows.Count - 1, Math.Max(0, activeRowIndex) + 5);
					break;
				case Keys.PageUp:
					next = Math.Max(0, activeRowIndex - 5);
					break;
			}
			if (next < 0)
				return;
			e.Handled = true;
			if (next != activeRowIndex || !rows[next].Selected)
				UserSelect(next, false);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		#endregion

		#region Layout files

		/// <summary>Reads row templates (and optionally header/footer and template indexes) from a layout file; see the format at the top of this file.</summary>
		public void LoadXml(string path)
		{
			string file = path;
			if (!File.Exists(file) && File.Exists(path.Replace('\\', '/')))
				file = path.Replace('\\', '/');
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlElement root = doc.DocumentElement;
			BeginInit();
			try
			{
				foreach (XmlNode n in root.ChildNodes)
				{
					XmlElement el = n as XmlElement;
					if (el == null)
						continue;
					switch (el.Name)
					{
						case "RowTemplate":
							LoadTemplate(el);
							break;
						case "HeaderRow":
							HeaderRow = new HeaderRow(IntAttr(el, "TemplateIndex", 0), new string[0]);
							break;
						case "FooterRow":
							FooterRow = new HeaderRow(IntAttr(el, "TemplateIndex", 0), new string[0]);
							break;
						default:
							throw new XmlException("Unknown element <" + el.Name + "> in " + path);
					}
				}
				if (root.HasAttribute("TemplateIndex"))
					TemplateIndex = IntAttr(root, "TemplateIndex", templateIndex);
				if (root.HasAttribute("SelectedTemplateIndex"))
					SelectedTemplateIndex = IntAttr(root, "SelectedTemplateIndex", selectedTemplateIndex);
				if (root.HasAttribute("ShowHeader"))
					ShowHeader = bool.Parse(root.GetAttribute("ShowHeader"));
				if (root.HasAttribute("ShowFooter"))
					ShowFooter = bool.Parse(root.GetAttribute("ShowFooter"));
			}
			finally
			{
				EndInit();
			}
		}

		private void LoadTemplate(XmlElement el)
		{
			string name = el.GetAttribute("Name");
			RowTemplate t = templates[name];
			bool isNew = t == null;
			if (isNew)
			{
				t = new RowTemplate();
				t.Name = name;
			}
			else
				t.CellTemplates.Clear();
			if (el.HasAttribute("Height"))
				t.Height = IntAttr(el, "Height", t.Height);
			if (el.HasAttribute("BackColor"))
				t.BackColor = ParseColor(el.GetAttribute("BackColor"));
			if (el.HasAttribute("ForeColor"))
				t.ForeColor = ParseColor(el.GetAttribute("ForeColor"));
			foreach (XmlNode n in el.ChildNodes)
			{
				XmlElement ce = n as XmlElement;
				if (ce == null)
					continue;
				Cell c;
				switch (ce.Name)
				{
					case "TextCell":
						c = new TextCell();
						break;
					case "LinkCell":
						c = new LinkCell();
						break;
					case "ImageCell":
						c = new ImageCell();
						break;
					default:
						throw new XmlException("Unknown cell <" + ce.Name + "> in template " + name);
				}
				c.Name = ce.GetAttribute("Name");
				if (ce.HasAttribute("Bounds"))
				{
					int[] b = ParseInts(ce.GetAttribute("Bounds"), 4);
					c.Bounds = new Rectangle(b[0], b[1], b[2], b[3]);
				}
				if (ce.HasAttribute("ConstantData"))
					c.CellSource.ConstantData = ce.GetAttribute("ConstantData");
				if (ce.HasAttribute("ColumnName"))
					c.CellSource.ColumnName = ce.GetAttribute("ColumnName");
				if (ce.HasAttribute("SourceType"))
					c.CellSource.SourceType = (CellSourceType)Enum.Parse(typeof(CellSourceType), ce.GetAttribute("SourceType"));
				if (ce.HasAttribute("Alignment"))
					c.Alignment = (Alignment)Enum.Parse(typeof(Alignment), ce.GetAttribute("Alignment"));
				if (ce.HasAttribute("ForeColor"))
					c.ForeColor = ParseColor(ce.GetAttribute("ForeColor"));
				if (ce.HasAttribute("Border"))
					c.Border = (BorderType)Enum.Parse(typeof(BorderType), ce.GetAttribute("Border"));
				TextCell tc = c as TextCell;
				if (tc != null)
				{
					if (ce.HasAttribute("FormatString"))
						tc.FormatString = ce.GetAttribute("FormatString");
					if (ce.HasAttribute("Font"))
						tc.TextFont = ParseFont(ce.GetAttribute("Font"));
				}
				ImageCell ic = c as ImageCell;
				if (ic != null && ce.HasAttribute("AutoTransparent"))
					ic.AutoTransparent = bool.Parse(ce.GetAttribute("AutoTransparent"));
				t.CellTemplates.Add(c);
			}
			if (isNew)
				templates.Add(t);
		}

		private static int IntAttr(XmlElement el, string name, int fallback)
		{
			string s = el.GetAttribute(name);
			return s.Length == 0 ? fallback : int.Parse(s.Trim(), CultureInfo.InvariantCulture);
		}

		private static int[] ParseInts(string s, int count)
		{
			string[] parts = s.Split(',');
			if (parts.Length != count)
				throw new XmlException("Expected " + count + " numbers: " + s);
			int[] r = new int[count];
			for (int i = 0; i < count; i++)
				r[i] = int.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
			return r;
		}

		private static Color ParseColor(string s)
		{
			s = s.Trim();
			if (s.IndexOf(',') > 0)
			{
				int[] c = ParseInts(s, 3);
				return Color.FromArgb(c[0], c[1], c[2]);
			}
			if (s.StartsWith("#"))
				return Color.FromArgb(int.Parse(s.Substring(1), NumberStyles.HexNumber) | unchecked((int)0xFF000000));
			Color named = Color.FromName(s);
			if (!named.IsKnownColor)
				throw new XmlException("Unknown colour: " + s);
			return named;
		}

		private static Font ParseFont(string s)
		{
			string[] parts = s.Split(',');
			string family = parts[0].Trim();
			float size = parts.Length > 1 ? float.Parse(parts[1].Trim(), CultureInfo.InvariantCulture) : 8.25F;
			FontStyle style = FontStyle.Regular;
			if (parts.Length > 2)
				foreach (string st in parts[2].Split('|', ' '))
					if (st.Trim().Length > 0)
						style |= (FontStyle)Enum.Parse(typeof(FontStyle), st.Trim());
			return new Font(family, size, style);
		}

		#endregion
	}
}
