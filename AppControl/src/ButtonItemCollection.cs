/*
 * A list of ButtonItem that keeps a reference to its owning control and finds an item's position
 * by reference identity, returning -1 when the item is absent.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace AppControl;

/// <summary>
/// 	<para>
/// 		一组按钮的集合类
/// 	</para>
/// </summary>
[System.ComponentModel.ListBindable(false)]
public class ButtonItemCollection : List<ButtonItem> {
	private Control _owner = null;

	public ButtonItemCollection(Control owner) {
		this._owner = owner;
	}
	public int GetIndexOfRange(ButtonItem item) {
		int ret = -1;
		for (int i = 0; i < this.Count; i++) {
			if (item == this[i]) {
				ret = i;
				break;
			}
		}
		return ret;
	}
}
