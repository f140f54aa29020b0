using System;
using System.Windows.Forms;
using System.Security.Permissions;

namespace MelviNia.CommonControls
{
 /// <summary>
 /// 控件绘制item事件
 /// </summary>
 /// <param name="sender"></param>
 /// <param name="e"></param>
 public delegate void CustomCboDrawItemEventHandler(Object sender, DrawItemEventArgs e);

 /// <summary>
 /// 控件绘制item前事件
 /// </summary>
 /// <param name="sender"></param>
 /// <param name="e"></param>
 public delegate void CustomCboMeasureItemEventHandler(Object sender, MeasureItemEventArgs e);
 /// <summary>
 /// 控件下拉列表弹出
 /// </summary>
 /// <param name="sender"></param>
 /// <param name="e"></param>
 public delegate void CustomCboDroppedDownEventHandler(Object sender, EventArgs e);
}
