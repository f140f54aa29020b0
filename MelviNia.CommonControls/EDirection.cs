using System.Windows.Forms;

namespace MelviNia.CommonControls
{
 public enum EDirection
 {
  TopLeft,//左上
  TopCenter,//上中
  TopRight,//右上

  DownLeft,//左下
  DownCenter,//下中
  DownRight,//右下

  LeftTop,//左上
  LeftMiddle,//左中
  LeftBottom,//左下

  RightTop,//右上
  RightMiddle,//右中
  RightBottom,//右下

 }
}
