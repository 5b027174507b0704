using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cremation
{
	/// <summary>
	/// 일일판매입력 그리드의 읽기전용 칸(품목, 물품명, 가격, 금일재고, 이익금): 편집상자를 띄우지 않습니다.
	/// </summary>
	public class MyDataGridTextBoxColumn : System.Windows.Forms.DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
		}
	}
}
