/*
 * Holds list-box entries: Item is a plain record of display text, icon, value, tag and
 * checked/enabled flags, and ItemCollection is a List<Item> tied to an owning control that adds
 * two linear lookups returning the first matching index or -1.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace AppControl
{
    #region ItemCollection
    /// <summary>
    /// ListBox 条目集合类
    /// </summary>
    [System.ComponentModel.ListBindable(false)]
    public class ItemCollection : List<Item>
    {
        /// <summary>
        /// Set once by the constructor.
        /// </summary>
        private Control _owner = null;
        /// <summary>
        /// 创建所属控件为 owner 的条目集合实例
        /// </summary>
        public ItemCollection(Control owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// 返回指定条目的的序号
        /// </summary>
        public int GetIndexOfRange(Item item)
        {
            // Compares with == on a class that defines no operator, so this matches the same
            // instance rather than an equal-looking item; returns the first match, or -1 when
            // absent or the list is empty.
            int num = -1;
            for (int i = 0; i < this.Count; i++)
            {
                if (item == this[i])
                {
                    num = i;
                    break;
                }
            }
            return num;
        }

        /// <summary>
        /// 返回 Text 属性为指定字符串的条目的序号
        /// </summary>
        public int GetIndexOfRange(string itemText)
        {
            // Uses ordinal string equality on Text, so the match is case-sensitive; a null
            // itemText matches the first item whose Text is null.
            int num = -1;
            for (int i = 0; i < this.Count; i++)
            {
                if (itemText == this[i].Text)
                {
                    num = i;
                    break;
                }
            }
            return num;
        }
    }
    #endregion

    #region Item
    /// <summary>
    /// DefaultValue("Item") on Text only informs the designer; an Item built in code starts with
    /// Text null, Value null and Enable true.
    /// </summary>
    public class Item
    {
        #region 属性

        /// <summary>
        /// 条目的名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 条目显示的图标
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// 获取或设置条目是否被选中
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// 获取或设置与条目关联的数据
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 获取或设置条目的值
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// 获取或设置条目的文本
        /// </summary>
        [DefaultValue("Item")]
        public string Text { get; set; }
        #endregion

        #region 字段

        /// <summary>
        /// Value and Enable are backed by these fields, while the other properties are
        /// auto-implemented.
        /// </summary>
        private object _value = null;
        private bool _enable = true;
        #endregion

        /// <summary>
        /// 获取或设置条目是否可用
        /// </summary>
        public bool Enable
        {
            get
            {
                return _enable;
            }
            set
            {
                _enable = value;
            }
        }
    }
    #endregion
}
