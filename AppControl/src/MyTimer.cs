/*
 * Extends the System.Timers timer with four settable values: a channel name, an equaliser point
 * index, a filter-type string and a free object tag, so these values travel with the timer object.
 * The properties store values exactly as given, with no checks, and EqIndex stays 0 until it is
 * set.
 */
using System.Timers;
using System.ComponentModel;

namespace AppControl
{
    public class MyTimer : Timer
    {
        private string _channel;
        private int _eqIndex;
        private string _hlpfType;
        private object _tag;

        public MyTimer()
        {
        }

        #region Channel 属性
        [Category("附加属性")]
        [Description("通道名称")]
        public string Channel
        {
            get { return this._channel; }
            set { this._channel = value; }
        }
        #endregion

        #region EqIndex 属性
        [Category("附加属性")]
        [Description("Eq控点序号")]
        public int EqIndex
        {
            get { return this._eqIndex; }
            set { this._eqIndex = value; }
        }
        #endregion

        #region HlpfType 属性
        [Category("附加属性")]
        [Description("高低通类型，H高通，L低通")]
        public string HlpfType
        {
            get { return _hlpfType; }
            set { _hlpfType = value; }
        }
        #endregion

        #region Tag 属性
        /// <summary>
        /// Component has no Tag of its own, so this property supplies one.
        /// </summary>
        [Category("附加属性")]
        [Description("与对象关联的用户定义数据")]
        public object Tag
        {
            get { return this._tag; }
            set { this._tag = value; }
        }
        #endregion
    }
}
