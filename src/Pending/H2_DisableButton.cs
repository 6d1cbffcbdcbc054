// PLACEHOLDER ONLY so that the rest compiles while this part is written; delete it when the real classes land.
using System;
using System.Windows.Forms;
namespace ValnoNo
{
	public class DataGridViewDisableButtonCell : DataGridViewButtonCell
	{
		public dynamic Enabled;
	}
	public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
	{
	}
}
