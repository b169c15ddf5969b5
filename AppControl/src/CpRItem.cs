/*
 * Holds the data for one item as plain get/set properties over backing fields, with no logic or
 * validation in any accessor. It implements IItem, so code that works through that interface can
 * store and read the item's name, text, rectangle, value, selection, visibility, mouse state and
 * colour. The constructor is the only place that sets starting values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using AppHelper;

namespace AppControl
{
    public class CpRItem : IItem
    {
        public CpRItem()
        {
            this.Visible = true;
            // The alpha of 50 out of 255 makes the starting fill mostly transparent. The
            // DefaultValue attribute on BackColor does not change this runtime value.
            this.BackColor = Color.FromArgb(50, 192, 0, 192);
        }

        string _name;
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        bool _isSelect;
        public bool IsSelect
        {
            get { return this._isSelect; }
            set { this._isSelect = value; }
        }

        object _tag;
        public object Tag
        {
            get { return this._tag; }
            set { this._tag = value; }
        }

        string _text;
        [DefaultValue("CpRItem")]
        public string Text
        {
            get { return this._text; }
            set { this._text = value; }
        }

        RectangleF _rect;
        public RectangleF Rectangle
        {
            get { return this._rect; }
            set { this._rect = value; }
        }

        ControlState _mousestate;
        public ControlState MouseState
        {
            get { return this._mousestate; }
            set { this._mousestate = value; }
        }

        /// <summary>
        /// Value starts at 0 and takes any float, because no range check is made.
        /// </summary>
        float _value = 0.0F;
        public float Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        bool _visible;
        [DefaultValue(true)]
        public bool Visible
        {
            get { return this._visible; }
            set { this._visible = value; }
        }

        Color _backcolor;
        [DefaultValue(typeof(Color),"Red")]
        public Color BackColor
        {
            get { return this._backcolor; }
            set { this._backcolor = value; }
        }
	}
}
