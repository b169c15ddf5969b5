/*
 * Defines a button entry and a horizontal strip control that lays out visible entries left to
 * right, paints each one as a rounded gradient shape or an image, and tracks hover, press and
 * selection from mouse input. OnPaint assigns each entry's Rectangle, and the mouse handlers later
 * hit-test against those rectangles, so an entry has no clickable area until it has been painted
 * once. Selection state is held in three fields, _selectedIndex, _selectedItem and _selectedName,
 * which SelectedIndex, SelectedName and OnMouseDown each update together. In multi-select mode,
 * each entry's IsSelect flag, which OnMouseUp toggles, decides its colour in place of the single
 * selected item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl;
#region Button Item

/// <summary>
/// 按钮项
/// </summary>
public class ButtonItem {

	/// <summary>
	/// 项的名称
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	/// 正常状态时的图片
	/// </summary>
	public Image ImageNormal { get; set; } = null;

	/// <summary>
	/// 鼠标进入时的图片
	/// </summary>
	public Image ImageHover { get; set; } = null;

	/// <summary>
	/// 鼠标按下时的图片
	/// </summary>
	public Image ImagePressed { get; set; } = null;

	/// <summary>
	/// 某个项被选中时的图片
	/// </summary>
	public Image ImageSelected { get; set; } = null;

	/// <summary>
	/// 某个项被禁用时的图片
	/// </summary>
	public Image ImageEnable { get; set; } = null;


	/// <summary>
	/// Per-item enabled flag. When it is false, the item is painted in ControlDark, or with
	/// ImageEnable when drawing images. The mouse handlers also force its state back to Normal and
	/// ignore clicks on it.
	/// </summary>
	bool _enable = true;

	/// <summary>
	/// 是否被启用
	/// </summary>
	public bool Enable {
		get { return _enable; }
		set { _enable = value; }
	}
	/// <summary>
	/// Hidden items are skipped in OnPaint, so they take no horizontal slot and the next visible
	/// item moves left into their place.
	/// </summary>
	bool _visible = true;

	public bool Visible {
		get { return _visible; }

		set { _visible = value; }
	}

	/// <summary>
	/// 是否被选中（多选情况下）
	/// </summary>
	public bool IsSelect { get; set; } = false;

	/// <summary>
	/// 附加属性
	/// </summary>
	public object Tag { get; set; }

	/// <summary>
	/// 项上的文字
	/// </summary>
	[System.ComponentModel.DefaultValue("ButtonItem")]
	public string Text { get; set; }

	/// <summary>
	/// 项的呈现区域
	/// </summary>
	internal Rectangle Rectangle { get; set; }

	/// <summary>
	/// 当前项的鼠标状态
	/// </summary>
	internal ControlState MouseState { get; set; }

}
#endregion

#region MyButtonList
[System.ComponentModel.DefaultProperty("Items")]
[System.ComponentModel.DefaultEvent("SelectedIndexChanged")]
public class MyButtonList : Control {
	/// <summary>
	/// These are keys into the control's Events list for the two selection events. Each object is
	/// unique by reference, so handlers added through the event accessors are found again by
	/// OnSelectedItemChanged and OnSelectedIndexChanged.
	/// </summary>
	private static readonly object EventSelectedIndexChanged = new object();
	private static readonly object EventSelectedItemChanged = new object();

	private ButtonItemCollection _items = null;

	/// <summary>
	/// Every item is laid out at this one size. The width, together with _itemSpace, sets the
	/// horizontal step, and the height also becomes the control's height through ItemSize and
	/// OnSizeChanged.
	/// </summary>
	private Size _itemSize = new Size(30, 20);
	private Size _imageSize = new Size(48, 48);
	private int _itemSpace = 5;

	/// <summary>
	/// The index starts at 0 while _selectedItem starts null, so OnPaint highlights no item until a
	/// selection is made or SelectedItem is read.
	/// </summary>
	private int _selectedIndex = 0; // -1 时不显示选中任何一项
	private Color _selectColor = Color.FromArgb(50, 208, 50); // 选中时的背景色
	private Color _normalColor = Color.FromArgb(128, 208, 255); // 正常状态时的背景色		
	private RoundStyle _roundStyle = RoundStyle.All; //路径的style
	private int _radius = 4; //定义对象圆角的半径
	/// <summary>
	/// This only changes which flag OnPaint uses to pick the highlight colour. The mouse handlers
	/// toggle IsSelect and move _selectedItem in both modes.
	/// </summary>
	private bool _multiSelect = false;
	private ButtonItem _selectedItem = null;
	private string _selectedName = "";
	/// <summary>
	/// When true, OnPaint draws the item images instead of the gradient shape, and item text is
	/// still drawn on top.
	/// </summary>
	private bool _drawImage = false; //是否按照图片呈现
	public MyButtonList() {
		// UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes OnPaint draw
		// everything through a buffer. SupportsTransparentBackColor must be on before Initialize
		// sets BackColor to Transparent, because Windows Forms rejects a transparent back colour
		// without it.
		SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
					ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor |
					ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		SetStyle(ControlStyles.Opaque, false);
		UpdateStyles();

		this.Initialize();
	}

	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
	[System.ComponentModel.Description("按钮")]
	[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Always)]
	public ButtonItemCollection Items {
		get {
			// The collection is created on first access, so the designer and code share one
			// instance. The SelectedIndex and SelectedName setters read the field directly and do
			// nothing while it is still null.
			if (_items == null) {
				_items = new ButtonItemCollection(this);
			}
			return this._items;
		}
	}

	/// <summary>
	/// 获取或设置按钮的大小
	/// </summary>
	[System.ComponentModel.Description("Item 的大小")]
	public Size ItemSize {
		get {
			return this._itemSize;
		}
		set {
			this._itemSize = value;
			// Height follows the item height, so the strip is always exactly one item tall.
			this.Height = _itemSize.Height;
			this.Invalidate();
		}
	}

	/// <summary>
	/// 获取或设置两项之间的距离
	/// </summary>
	[System.ComponentModel.Description("项与项之间的间隔")]
	public int ItemSpace {
		get {
			return this._itemSpace;
		}
		set {
			this._itemSpace = value;
			this.Invalidate();
		}
	}
	/// <summary>
	/// 获取或设置路径的圆角样式
	/// </summary>
	[System.ComponentModel.Description("圆角路径样式")]
	[System.ComponentModel.DefaultValue(RoundStyle.All)]
	[System.ComponentModel.Category("附加属性")]
	public RoundStyle RoundStyle {
		get {
			return this._roundStyle;
		}
		set {
			if (this._roundStyle != value) {
				this._roundStyle = value;
				this.Invalidate();
			}
		}
	}
	/// <summary>
	/// 获取或设置角的半径
	/// </summary>
	[System.ComponentModel.Category("附加属性")]
	[System.ComponentModel.DefaultValue(4)]
	[System.ComponentModel.Description("圆弧大小")]
	public int Radius {
		get {
			return this._radius;
		}
		set {
			if (this._radius != value) {
				// Values below 1 are clamped, so setting 0 or -3 stores a radius of 1.
				this._radius = value < 1 ? 1 : value;
				this.Invalidate();
			}
		}
	}
	/// <summary>
	/// 获取或设置背景颜色
	/// </summary>
	[System.ComponentModel.DefaultValue(typeof(Color))]
	[System.ComponentModel.Description("正常背景颜色")]
	[System.ComponentModel.Category("附加属性")]
	public virtual Color NormalColor {
		get {
			return this._normalColor;
		}
		set {
			this._normalColor = value;
			this.Invalidate();
		}
	}

	/// <summary>
	/// 获取或设置鼠标落下时的背景颜色
	/// </summary>
	[System.ComponentModel.Category("附加属性")]
	[System.ComponentModel.Description("选中背景颜色")]
	[System.ComponentModel.DefaultValue(typeof(Color))]
	public virtual Color SelectColor {
		get {
			return this._selectColor;
		}
		set {
			this._selectColor = value;
			this.Invalidate();
		}
	}

	/// <summary>
	/// 当前选中的 Item
	/// </summary>
	[System.ComponentModel.Description("当前选中的 Item")]
	[System.ComponentModel.Browsable(false)]
	public ButtonItem SelectedItem {
		get {
			// This falls back to the first item and stores it. Reading this property, as the mouse
			// handlers do, therefore turns the first item into the painted selection when none was
			// chosen. With no items it stays null.
			if (_selectedItem == null && this.Items.Count != 0)
				_selectedItem = this.Items[0];
			return _selectedItem;
		}
	}

	/// <summary>
	/// 获取或设置选中 Item 的索引
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	[System.ComponentModel.Description("选中 Item 的索引")]
	public int SelectedIndex {
		get {
			return this._selectedIndex;
		}
		set {
			if (this._items == null)
				return;

			// An index equal to or above Count is ignored; with 3 items, setting 3 leaves the
			// selection unchanged. Neither setter raises a selection event or invalidates, so a
			// new highlight appears only on the next repaint.
			if (value >= _items.Count)
				return;

			if (value < 0) {
				this._selectedIndex = -1;
				this._selectedItem = null;
				this._selectedName = "";
				return;
			}

			this._selectedIndex = value;
			this._selectedItem = this._items[_selectedIndex];
			this._selectedName = this._items[_selectedIndex].Name;
		}
	}

	/// <summary>
	/// 获取或设置选中 Item 的索引
	/// </summary>
	[System.ComponentModel.Description("选中 Item 的索引")]
	[System.ComponentModel.Browsable(false)]
	public string SelectedName {
		get {
			return this._selectedName;
		}
		set {
			if (this._items == null)
				return;

			// This picks the first item whose Name equals the value, using ordinal string
			// equality. An unmatched name leaves all three selection fields unchanged.
			for (int i = 0; i < this._items.Count; i++) {
				if (this._items[i].Name == value) {
					this._selectedName = value;
					this._selectedIndex = i;
					this._selectedItem = this._items[i];
					break;
				}
			}
		}
	}

	/// <summary>
	/// 获取或设置是否支持多选
	/// </summary>
	[System.ComponentModel.DefaultValue(false)]
	[System.ComponentModel.Description("是否允许多选")]
	[System.ComponentModel.Category("附加属性")]
	public bool MutiSelect {
		get {
			return this._multiSelect;
		}
		set {
			this._multiSelect = value;
		}
	}

	[System.ComponentModel.Description("边框颜色")]
	[System.ComponentModel.Category("附加属性")]
	private Color _borderColor = Color.FromArgb(200, 255, 255, 255);
	public Color BorderColor {
		get { return this._borderColor; }
		set { this._borderColor = value; this.Invalidate(); }
	}


	/// <summary>
	/// 获取或设置是否按照图片呈现
	/// </summary>
	[System.ComponentModel.Description("对于按钮的项，是否采用画图片的形式呈现")]
	[System.ComponentModel.Category("附加属性")]
	public bool DrawImage {
		get {
			return this._drawImage;
		}
		set {
			this._drawImage = value;
			// Passing false repaints this control without invalidating child controls.
			this.Invalidate(false);
		}
	}

	/// <summary>
	/// This is the initial size. OnSizeChanged forces the height back to ItemSize.Height, which is
	/// 20 by default, so only the 300 width is freely kept.
	/// </summary>
	protected override Size DefaultSize => new Size(300, 20);

	/// <summary>
	/// 当前选中项改变时发生
	/// </summary>
	public event EventHandler SelectedIndexChanged {
		// Handlers live in the shared Events list rather than in a delegate field, so no storage
		// is used until one is attached.
		add { this.Events.AddHandler(EventSelectedIndexChanged, value); }
		remove { this.Events.RemoveHandler(EventSelectedIndexChanged, value); }
	}

	/// <summary>
	/// 当前选中项改变时发生
	/// </summary>
	public event EventHandler SelectedItemChanged {
		add { this.Events.AddHandler(EventSelectedItemChanged, value); }
		remove { this.Events.RemoveHandler(EventSelectedItemChanged, value); }
	}

	private void Initialize() {
		this.BackColor = Color.Transparent;
	}

	/// <summary>
	/// 重写的 OnPaint 方法
	/// </summary>
	/// <param name="e">绘画事件</param>
	protected override void OnPaint(PaintEventArgs e) {
		base.OnPaint(e);
		var g = e.Graphics;
		g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
		// x starts at the left padding and advances by item width plus _itemSpace after each
		// visible item. With padding 0, width 30 and space 5, items sit at x = 0, 35 and 70.
		int x = Padding.Left;
		int y = Padding.Top;

		foreach (var item in Items) {
			if (!item.Visible) continue; //如果被隐藏，就不用绘制了
			var rect = new Rectangle(x, y, _itemSize.Width, _itemSize.Height);
			// The mouse handlers hit-test against this stored rectangle, so layout and hit areas
			// agree only after a paint.
			item.Rectangle = rect;


			if (_drawImage) {
				DrawItemWithImage(g, item);
			} else {
				Color borderColor = this._borderColor;
				Color baseColor;
				Color secondColor;
				// A selected item (or an IsSelect item in multi-select mode) uses SelectColor, and
				// every other item uses NormalColor. On hover the gradient start colour is
				// adjusted by RenderHelper.GetColor with offsets (0, -13, -8, -3), and on press
				// with (0, -35, -24, -9). The end colour stays the plain base colour, and any
				// other state draws a flat fill.
				if (Enabled) { //判断控件是否被启用
					if (this._multiSelect == false) //单选控件时
					{

						if (item == _selectedItem) {
							switch (item.MouseState) {
								case ControlState.Hover: {
										baseColor = RenderHelper.GetColor(this._selectColor, 0, -13, -8, -3);
										secondColor = this._selectColor;
										break;
									}
								case ControlState.Pressed: {
										baseColor = RenderHelper.GetColor(this._selectColor, 0, -35, -24, -9);
										secondColor = this._selectColor;
										break;
									}
								default: {
										baseColor = this._selectColor;
										secondColor = this._selectColor;
										break;
									}
							}

						} else {
							switch (item.MouseState) {
								case ControlState.Hover: {
										baseColor = RenderHelper.GetColor(this._normalColor, 0, -13, -8, -3);
										secondColor = this._normalColor;
										break;
									}
								case ControlState.Pressed: {
										baseColor = RenderHelper.GetColor(this._normalColor, 0, -35, -24, -9);
										secondColor = this._normalColor;
										break;
									}
								default: {
										baseColor = this._normalColor;
										secondColor = this._normalColor;
										break;
									}
							}
						}
					} else { //否则是多选控件时
						if (item.IsSelect == true) {
							switch (item.MouseState) {
								case ControlState.Hover: {
										baseColor = RenderHelper.GetColor(this._selectColor, 0, -13, -8, -3);
										secondColor = this._selectColor;
										break;
									}
								case ControlState.Pressed: {
										baseColor = RenderHelper.GetColor(this._selectColor, 0, -35, -24, -9);
										secondColor = this._selectColor;
										break;
									}
								default: {
										baseColor = this._selectColor;
										secondColor = this._selectColor;
										break;
									}
							}

						} else {
							switch (item.MouseState) {
								case ControlState.Hover: {
										baseColor = RenderHelper.GetColor(this._normalColor, 0, -13, -8, -3);
										secondColor = this._normalColor;
										break;
									}
								case ControlState.Pressed: {
										baseColor = RenderHelper.GetColor(this._normalColor, 0, -35, -24, -9);
										secondColor = this._normalColor;
										break;
									}
								default: {
										baseColor = this._normalColor;
										secondColor = this._normalColor;
										break;
									}
							}
						}
					}
				} else { //处于禁用状态
					baseColor = SystemColors.ControlDark;
					secondColor = SystemColors.ControlDark;
				}
				// This runs after the control-level choice, so a disabled item draws in
				// ControlDark even while the control itself is enabled.
				if (item.Enable == false) //子项禁用
				{
					baseColor = SystemColors.ControlDark;
					secondColor = SystemColors.ControlDark;
				}
				RenderHelper.RenderBackgroundInternal(g, item.Rectangle, baseColor, secondColor, borderColor,
								this.RoundStyle, this.Radius, 1F, true, false,
								System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			}

			if (!string.IsNullOrEmpty(item.Text)) {

				var size = g.MeasureString(item.Text, Font);
				int w = (int)size.Width; var h = (int)size.Height;
				// The text band is as wide as the item and as tall as the measured text, and
				// TextRenderer centres the text within it. An item height of 20 and a measured
				// height of 13 give Y = item top + 3.
				Rectangle textRect = new Rectangle();
				textRect.X = item.Rectangle.X;
				textRect.Y = item.Rectangle.Y + (item.Rectangle.Height - h) / 2;
				textRect.Height = h;
				textRect.Width = item.Rectangle.Width;

				TextFormatFlags flags1 = TextFormatFlags.HorizontalCenter
					| TextFormatFlags.VerticalCenter;
				TextRenderer.DrawText(g, item.Text, this.Font, textRect, this.ForeColor, flags1);
			}
			// The advance happens for both drawing modes. Hidden items never reach this line, so
			// they leave no gap.
			x += rect.Width + _itemSpace;

		}
	}

	private void DrawItemWithImage(Graphics g, ButtonItem item) {
		// The image is chosen from selection and enabled state only, not from MouseState. A null
		// image for the chosen state leaves the slot blank, while OnPaint still draws the text.
		if (item.Enable) {
			//selectitem 唯一
			if (item == _selectedItem) {
				if (item.ImageSelected != null) {
					DrawHelper.RendererBackground(g, item.Rectangle, item.ImageSelected, false);
				}
			} else {
				if (item.ImageNormal != null) {
					DrawHelper.RendererBackground(g, item.Rectangle, item.ImageNormal, false);
				}
			}
		} else {
			if (item.ImageEnable != null) {
				DrawHelper.RendererBackground(g, item.Rectangle, item.ImageEnable, false);
			}
		}
	}

	/// <summary>
	/// 重写的 OnMouseMove 方法
	/// </summary>
	/// <param name="e">鼠标事件</param>

	protected override void OnMouseMove(MouseEventArgs e) {
		base.OnMouseMove(e);
		if (this.DesignMode)
			return;

		var Location = e.Location;
		// Every item is revisited on each move. Disabled items reset to Normal, and a Pressed item
		// keeps its state until mouse up. The rest become Hover or Normal by hit-testing, and each
		// one invalidates only its own rectangle.
		foreach (var item in this.Items) {
			if (!item.Enable) {
				item.MouseState = ControlState.Normal;
				this.Invalidate(item.Rectangle);
				continue;
			}
			if (item.MouseState == ControlState.Pressed) continue;
			if (item.Rectangle.Contains(Location)) {
				item.MouseState = ControlState.Hover;
				this.Invalidate(item.Rectangle);

			} else {
				item.MouseState = ControlState.Normal;
				this.Invalidate(item.Rectangle);
			}
		}
	}

	/// <summary>
	/// 重写的 OnMouseLeave 方法
	/// </summary>
	/// <param name="e">事件参数</param>
	protected override void OnMouseLeave(EventArgs e) {
		base.OnMouseLeave(e);
		if (this.DesignMode)
			return;
		foreach (var item in this.Items) {
			// The enabled selected item keeps its current state, such as Focused after a click.
			// Reading SelectedItem here can also make the first item the selection.
			if (item == this.SelectedItem && item.Enable) {
				continue;
			}
			item.MouseState = ControlState.Normal;
			this.Invalidate(item.Rectangle);
		}
	}

	/// <summary>
	/// 重写的 OnMouseDown 方法
	/// </summary>
	/// <param name="e">鼠标事件</param>
	protected override void OnMouseDown(MouseEventArgs e) {
		base.OnMouseDown(e);
		if (this.DesignMode)
			return;

		var Location = e.Location;
		// The index counts every item, including disabled ones, so it matches the collection
		// position. A hit on a new item updates the selection fields and raises
		// SelectedItemChanged, then SelectedIndexChanged, before the repaint. A hit on the item
		// that is already selected only marks it Pressed.
		int index = 0;
		foreach (var item in this.Items) {
			if (!item.Enable) {
				item.MouseState = ControlState.Normal;
				this.Invalidate(item.Rectangle);
				index++;
				continue;
			}
			if (item.Rectangle.Contains(Location)) {
				if (item != this.SelectedItem) {
					this._selectedItem = item;
					this._selectedName = item.Name;
					this._selectedIndex = index;
					this.OnSelectedItemChanged(EventArgs.Empty);

					// This gives the same value that index already holds, unless the same item
					// object was added twice, in which case it returns the first position.
					this._selectedIndex = _items.GetIndexOfRange(item);
					this.OnSelectedIndexChanged(EventArgs.Empty);
					this.Invalidate();
				} else {
					//选中项
					item.MouseState = ControlState.Pressed;
					this.Invalidate();
				}

			} else {
				item.MouseState = ControlState.Normal;
				this.Invalidate(item.Rectangle);
			}

			index++;
		}
	}

	/// <summary>
	/// 按钮单击事件
	/// </summary>
	[System.ComponentModel.Description("单击按钮时触发")]
	[System.ComponentModel.Category("附加属性")]
	public event EventHandler ButtonClick;

	/// <summary>
	/// 重写的 OnMouseUp 方法
	/// </summary>
	/// <param name="e">鼠标事件</param>
	protected override void OnMouseUp(MouseEventArgs e) {
		base.OnMouseUp(e);
		if (this.DesignMode)
			return;

		var Location = e.Location;
		// The item under the cursor has its IsSelect toggled and ButtonClick raised with the mouse
		// arguments in either mode. A release outside every item raises nothing, and other items
		// that are hit get Hover.
		foreach (var item in this.Items) {
			if (!item.Enable) {
				continue;
			}
			if (item != this.SelectedItem) {
				if (item.Rectangle.Contains(Location)) {
					item.MouseState = ControlState.Hover;
					if (item.IsSelect) {
						item.IsSelect = false;
					} else {
						item.IsSelect = true;
					}
					if (ButtonClick != null) {
						ButtonClick(this, e);//按钮单击事件调用
					}
					this.Invalidate(item.Rectangle);
				}
			} else {
				if (item.Rectangle.Contains(Location)) {
					if (item.IsSelect) {
						item.IsSelect = false;
					} else {
						item.IsSelect = true;
					}
					if (ButtonClick != null) {
						ButtonClick(this, e);//按钮单击事件调用
					}
				}
				// The selected item always becomes Focused on release, even when the cursor is
				// elsewhere. Focused falls to OnPaint's default case, so it is drawn in plain
				// SelectColor.
				item.MouseState = ControlState.Focused;
				this.Invalidate(item.Rectangle);
			}
		}
	}

	public virtual void OnSelectedItemChanged(EventArgs e) {
		// The handler is looked up by key when the event is raised, and nothing happens when none
		// is attached.
		EventHandler handler = (EventHandler)(this.Events[EventSelectedItemChanged]);
		if (handler != null) handler(this, e);
	}

	public virtual void OnSelectedIndexChanged(EventArgs e) {
		EventHandler handler = (EventHandler)(this.Events[EventSelectedIndexChanged]);
		if (handler != null) handler(this, e);
	}

	protected override void OnSizeChanged(EventArgs e) {
		base.OnSizeChanged(e);
		// Assigning Height re-enters this method once. The second pass sets the same height, which
		// raises no further size change, so the recursion stops there.
		this.Height = _itemSize.Height;
	}
}
#endregion
