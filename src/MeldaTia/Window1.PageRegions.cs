using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;
using System.Windows.Markup;
using System.Windows.Interop;
using System.Security.AccessControl;
using System.Drawing.Printing;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace MeldaTia
{
    public partial class Window1 : Window
    {
        #region 用户功能管理界面
        #endregion

        #region 通讯设置界面
        #endregion

        #region 测量界面
        #endregion

        #region 属性编辑界面
        #endregion

    }
}
