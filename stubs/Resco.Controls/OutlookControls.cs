// Stand-in for Resco.Controls.OutlookControls (Resco MobileForms Toolkit): the OutlookShortcutBar
// that NorteBex's frmMain uses as its main menu, as a plain WinForms control. It shows a title,
// the group buttons (the selected group's button on top of its shortcut list, the other groups
// above and below it) and the selected group's shortcuts with image and text. A click on a group
// button selects that group (SelectedGroupIndexChanged); a click on an enabled shortcut, or Enter
// on the highlighted one, raises ShortcutEntered with the group and shortcut index.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.OutlookControls
{
	public enum GroupStyle
	{
		ContentList
	}

	public delegate void SelectedIndexChangedEventHandler(object sender, SelectedIndexChangedEventArgs e);

	public class SelectedIndexChangedEventArgs : EventArgs
	{
		private int groupIndex;
		private int shortcutIndex;

		public SelectedIndexChangedEventArgs(int groupIndex, int shortcutIndex)
		{
			this.groupIndex = groupIndex;
			this.shortcutIndex = shortcutIndex;
		}

		public int GroupIndex { get { return groupIndex; } }
		public int ShortcutIndex { get { return shortcutIndex; } }
	}

	public class Shortcut
	{
		private string name = "";
		private string text = "";
		private int imageIndex = -1;
		private bool autoTransparent;
		private bool enabled = true;
		internal Group Owner;

		public string Name { get { return name; } set { name = value; } }
		public string Text { get { return text; } set { text = value; Changed(); } }
		public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Changed(); } }
		public bool AutoTransparent { get { return autoTransparent; } set { autoTransparent = value; Changed(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }

		private void Changed()
		{
			if (Owner != null)
				Owner.Changed();
		}
	}

	public class ShortcutList : CollectionBase
	{
		private Group owner;

		internal ShortcutList(Group owner)
		{
			this.owner = owner;
		}

		public Shortcut this[int index] { get { return (Shortcut)List[index]; } }

		public Shortcut this[string name]
		{
			get
			{
				foreach (Shortcut s in List)
					if (s.Name == name)
						return s;
				return null;
			}
		}

		public int Add(Shortcut shortcut)
		{
			return List.Add(shortcut);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((Shortcut)value).Owner = owner;
			owner.Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((Shortcut)value).Owner = null;
			owner.Changed();
		}

		protected override void OnClear()
		{
			foreach (Shortcut s in List)
				s.Owner = null;
		}

		protected override void OnClearComplete()
		{
			owner.Changed();
		}
	}

	public class Group
	{
		private string name = "";
		private string text = "";
		private Font shortcutsFont;
		private ImageList shortcutsImageList;
		private ShortcutList shortcuts;
		internal OutlookShortcutBar Owner;

		public Group()
		{
			shortcuts = new ShortcutList(this);
		}

		public string Name { get { return name; } set { name = value; } }
		public string Text { get { return text; } set { text = value; Changed(); } }
		public Font ShortcutsFont { get { return shortcutsFont; } set { shortcutsFont = value; Changed(); } }
		public ImageList ShortcutsImageList { get { return shortcutsImageList; } set { shortcutsImageList = value; Changed(); } }
		public ShortcutList Shortcuts { get { return shortcuts; } }

		internal void Changed()
		{
			if (Owner != null)
				Owner.GroupChanged();
		}
	}

	public class GroupList : CollectionBase
	{
		private OutlookShortcutBar owner;

		internal GroupList(OutlookShortcutBar owner)
		{
			this.owner = owner;
		}

		public Group this[int index] { get { return (Group)List[index]; } }

		public Group this[string name]
		{
			get
			{
				foreach (Group g in List)
					if (g.Name == name)
						return g;
				return null;
			}
		}

		public int Add(Group group)
		{
			return List.Add(group);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((Group)value).Owner = owner;
			owner.GroupChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((Group)value).Owner = null;
			owner.GroupChanged();
		}

		protected override void OnClearComplete()
		{
			owner.GroupChanged();
		}
	}

	public class OutlookShortcutBar : Control
	{
		private GroupList groups;
		private int selectedIndex;
		private int hotShortcut = -1;
		private int pressedShortcut = -1;
		private int scrollOffset;
		private Color groupsBackColor = SystemColors.Control;
		private Color groupsForeColor = SystemColors.ControlText;
		private Color selGroupsBackColor = SystemColors.ControlDark;
		private Color selGroupsForeColor = SystemColors.ControlText;
		private Color titleBackColor = SystemColors.ControlDark;
		private Color titleForeColor = SystemColors.ControlText;
		private Font groupsFont;
		private Font titleFont;
		private bool showTitle;
		private GroupStyle groupStyle = GroupStyle.ContentList;

		public event SelectedIndexChangedEventHandler ShortcutEntered;
		public event SelectedIndexChangedEventHandler SelectedGroupIndexChanged;

		public OutlookShortcutBar()
		{
			groups = new GroupList(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			TabStop = true;
		}

		public GroupList Groups { get { return groups; } }
		public Color GroupsBackColor { get { return groupsBackColor; } set { groupsBackColor = value; Invalidate(); } }
		public Color GroupsForeColor { get { return groupsForeColor; } set { groupsForeColor = value; Invalidate(); } }
		public Font GroupsFont { get { return groupsFont ?? Font; } set { groupsFont = value; Invalidate(); } }
		public GroupStyle GroupStyle { get { return groupStyle; } set { groupStyle = value; Invalidate(); } }
		public Color SelGroupsBackColor { get { return selGroupsBackColor; } set { selGroupsBackColor = value; Invalidate(); } }
		public Color SelGroupsForeColor { get { return selGroupsForeColor; } set { selGroupsForeColor = value; Invalidate(); } }
		public bool ShowTitle { get { return showTitle; } set { showTitle = value; Invalidate(); } }
		public Color TitleBackColor { get { return titleBackColor; } set { titleBackColor = value; Invalidate(); } }
		public Color TitleForeColor { get { return titleForeColor; } set { titleForeColor = value; Invalidate(); } }
		public Font TitleFont { get { return titleFont ?? Font; } set { titleFont = value; Invalidate(); } }

		/// <summary>Index of the selected group; a change raises SelectedGroupIndexChanged.</summary>
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value < 0 || value >= groups.Count || value == selectedIndex)
					return;
				selectedIndex = value;
				hotShortcut = -1;
				scrollOffset = 0;
				Invalidate();
				if (SelectedGroupIndexChanged != null)
					SelectedGroupIndexChanged(this, new SelectedIndexChangedEventArgs(selectedIndex, -1));
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		internal void GroupChanged()
		{
			if (selectedIndex >= groups.Count)
				selectedIndex = Math.Max(0, groups.Count - 1);
			Group g = SelectedGroup;
			if (g == null || hotShortcut >= g.Shortcuts.Count)
				hotShortcut = -1;
			Invalidate();
		}

		private Group SelectedGroup
		{
			get { return (selectedIndex >= 0 && selectedIndex < groups.Count) ? groups[selectedIndex] : null; }
		}

		#region Layout

		private int TitleHeight { get { return showTitle ? TitleFont.Height + 8 : 0; } }
		private int GroupHeight { get { return GroupsFont.Height + 8; } }

		private Rectangle GroupRect(int index)
		{
			int top;
			if (index <= selectedIndex)
				top = TitleHeight + index * GroupHeight;
			else
				top = ClientSize.Height - (groups.Count - index) * GroupHeight;
			return new Rectangle(0, top, ClientSize.Width, GroupHeight);
		}

		private Rectangle ContentRect
		{
			get
			{
				int top = TitleHeight + (selectedIndex + 1) * GroupHeight;
				int bottom = ClientSize.Height - (groups.Count - selectedIndex - 1) * GroupHeight;
				return new Rectangle(0, top, ClientSize.Width, Math.Max(0, bottom - top));
			}
		}

		private int ShortcutHeight(Group g)
		{
			int h = (g.ShortcutsFont ?? Font).Height + 8;
			if (g.ShortcutsImageList != null)
				h = Math.Max(h, g.ShortcutsImageList.ImageSize.Height + 6);
			return h;
		}

		private Rectangle ShortcutRect(Group g, int index)
		{
			Rectangle c = ContentRect;
			int h = ShortcutHeight(g);
			return new Rectangle(c.Left, c.Top + index * h - scrollOffset, c.Width, h);
		}

		private int HitGroup(Point p)
		{
			for (int i = 0; i < groups.Count; i++)
				if (GroupRect(i).Contains(p))
					return i;
			return -1;
		}

		private int HitShortcut(Point p)
		{
			Group g = SelectedGroup;
			if (g == null || !ContentRect.Contains(p))
				return -1;
			for (int i = 0; i < g.Shortcuts.Count; i++)
				if (ShortcutRect(g, i).Contains(p))
					return i;
			return -1;
		}

		private void ClampScroll()
		{
			Group g = SelectedGroup;
			int max = 0;
			if (g != null)
				max = Math.Max(0, g.Shortcuts.Count * ShortcutHeight(g) - ContentRect.Height);
			scrollOffset = Math.Max(0, Math.Min(scrollOffset, max));
		}

		private void EnsureShortcutVisible(int index)
		{
			Group g = SelectedGroup;
			if (g == null || index < 0)
				return;
			Rectangle c = ContentRect;
			Rectangle r = ShortcutRect(g, index);
			if (r.Top < c.Top)
				scrollOffset -= c.Top - r.Top;
			else if (r.Bottom > c.Bottom)
				scrollOffset += r.Bottom - c.Bottom;
			ClampScroll();
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics gr = e.Graphics;
			gr.Clear(BackColor);
			ClampScroll();

			if (showTitle)
			{
				Rectangle t = new Rectangle(0, 0, ClientSize.Width, TitleHeight);
				using (Brush b = new SolidBrush(titleBackColor))
					gr.FillRectangle(b, t);
				TextRenderer.DrawText(gr, Text, TitleFont, t, titleForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
			}

			Group sel = SelectedGroup;
			if (sel != null)
			{
				Rectangle c = ContentRect;
				Region old = gr.Clip;
				gr.SetClip(c);
				Font f = sel.ShortcutsFont ?? Font;
				for (int i = 0; i < sel.Shortcuts.Count; i++)
				{
					Rectangle r = ShortcutRect(sel, i);
					if (r.Bottom < c.Top || r.Top > c.Bottom)
						continue;
					Shortcut s = sel.Shortcuts[i];
					bool active = s.Enabled && Enabled;
					if (i == hotShortcut && active)
					{
						using (Brush b = new SolidBrush(SystemColors.Highlight))
							gr.FillRectangle(b, r);
					}
					int textLeft = r.Left + 6;
					ImageList il = sel.ShortcutsImageList;
					if (il != null)
					{
						if (s.ImageIndex >= 0 && s.ImageIndex < il.Images.Count)
						{
							Image img = il.Images[s.ImageIndex];
							Rectangle ir = new Rectangle(r.Left + 4, r.Top + (r.Height - il.ImageSize.Height) / 2, il.ImageSize.Width, il.ImageSize.Height);
							DrawImage(gr, img, ir, s.AutoTransparent, active);
						}
						textLeft = r.Left + il.ImageSize.Width + 10;
					}
					Color fc = !active ? SystemColors.GrayText : (i == hotShortcut ? SystemColors.HighlightText : ForeColor);
					TextRenderer.DrawText(gr, s.Text, f, new Rectangle(textLeft, r.Top, r.Right - textLeft - 2, r.Height), fc, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
				}
				gr.Clip = old;
			}

			for (int i = 0; i < groups.Count; i++)
			{
				Rectangle r = GroupRect(i);
				bool isSel = i == selectedIndex;
				using (Brush b = new SolidBrush(isSel ? selGroupsBackColor : groupsBackColor))
					gr.FillRectangle(b, r);
				ControlPaint.DrawBorder3D(gr, r, Border3DStyle.RaisedInner);
				Group g = groups[i];
				string text = string.IsNullOrEmpty(g.Text) ? g.Name : g.Text;
				Color fc = Enabled ? (isSel ? selGroupsForeColor : groupsForeColor) : SystemColors.GrayText;
				TextRenderer.DrawText(gr, text, GroupsFont, r, fc, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
			}

			if (Focused && sel != null && hotShortcut >= 0)
				ControlPaint.DrawFocusRectangle(gr, ShortcutRect(sel, hotShortcut));
		}

		private static void DrawImage(Graphics gr, Image img, Rectangle r, bool autoTransparent, bool enabled)
		{
			Bitmap copy = null;
			if (autoTransparent && img is Bitmap)
			{
				// The colour of the top-left pixel is taken as the transparent colour.
				copy = new Bitmap(img);
				copy.MakeTransparent(copy.GetPixel(0, 0));
				img = copy;
			}
			if (enabled)
				gr.DrawImage(img, r);
			else
				ControlPaint.DrawImageDisabled(gr, img, r.Left, r.Top, Color.Transparent);
			if (copy != null)
				copy.Dispose();
		}

		#endregion

		#region Mouse and keyboard

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			if (CanFocus)
				Focus();
			int gi = HitGroup(e.Location);
			if (gi >= 0)
			{
				SelectedIndex = gi;
				return;
			}
			int si = HitShortcut(e.Location);
			Group g = SelectedGroup;
			if (si >= 0 && g.Shortcuts[si].Enabled)
			{
				pressedShortcut = si;
				hotShortcut = si;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int pressed = pressedShortcut;
			pressedShortcut = -1;
			if (e.Button != MouseButtons.Left || pressed < 0)
				return;
			if (HitShortcut(e.Location) == pressed)
				EnterShortcut(pressed);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Group g = SelectedGroup;
			if (g == null)
				return;
			scrollOffset -= Math.Sign(e.Delta) * ShortcutHeight(g);
			ClampScroll();
			Invalidate();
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
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			Group g = SelectedGroup;
			switch (e.KeyCode)
			{
				case Keys.Left:
					SelectedIndex = selectedIndex - 1;
					e.Handled = true;
					break;
				case Keys.Right:
					SelectedIndex = selectedIndex + 1;
					e.Handled = true;
					break;
				case Keys.Up:
				case Keys.Down:
					if (g != null && g.Shortcuts.Count > 0)
					{
						int step = e.KeyCode == Keys.Down ? 1 : -1;
						int i = hotShortcut;
						for (int n = 0; n < g.Shortcuts.Count; n++)
						{
							i = i < 0 ? (step > 0 ? 0 : g.Shortcuts.Count - 1) : (i + step + g.Shortcuts.Count) % g.Shortcuts.Count;
							if (g.Shortcuts[i].Enabled)
								break;
						}
						hotShortcut = i;
						EnsureShortcutVisible(i);
						Invalidate();
					}
					e.Handled = true;
					break;
				case Keys.Enter:
					if (g != null && hotShortcut >= 0 && hotShortcut < g.Shortcuts.Count)
						EnterShortcut(hotShortcut);
					e.Handled = true;
					break;
			}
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

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		private void EnterShortcut(int index)
		{
			Group g = SelectedGroup;
			if (g == null || !Enabled || !g.Shortcuts[index].Enabled)
				return;
			if (ShortcutEntered != null)
				ShortcutEntered(this, new SelectedIndexChangedEventArgs(selectedIndex, index));
		}

		#endregion
	}
}
