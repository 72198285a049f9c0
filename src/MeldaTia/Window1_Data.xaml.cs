using System;
using System.Collections.Generic;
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
using System.Deployment.Application;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Common;
using MeldaTia.Dataloggerch1;
using MeldaTia.FlowmeterData;
using Npgsql;
using Microsoft.EntityFrameworkCore;
using MeldaTia.Database;

namespace MeldaTia
{
    public partial class Window1:Window
    {
        #region DynamicPlotting 动态绘图类
            #region DynamicPlotting 参数
        private CompositeDataSource compositeDataSource1;
        private CompositeDataSource compositeDataSourceFO;
        private CompositeDataSource compositeDataSourceFF;
        IPointDataSource ds;
        LineAndMarker<ElementMarkerPointsGraph> chartOrign;
        #endregion
        NpgsqlConnection conn;
        NpgsqlCommand cmd;
        #region Dynamic 函数

        private void BDataLoggerNext_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedItem = TabItemPropertyEditor;

            plotter.Children.Remove(lineGraph);
            plotter.Children.Remove(lineGraph1);

            DataSelect();
        }

        string DataFileName;
        DateTime StartTime;
        DateTime NowTime;
        TimeSpan Period;

        #endregion
        #endregion
    }
}
