/*
 * Holds the window's live-chart and logging state as fields only: Dynamic Data Display composite
 * and enumerable sources, line graphs and a header, the DateTime and float lists behind the
 * series, a float filter, the PostgreSQL connection and command with their query text, and timing
 * fields for a data file. Nothing here runs by itself, so any reading or writing of these fields
 * happens in the window's methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Npgsql;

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
        LineAndMarker<ElementMarkerPointsGraph> chartOrigin;
        // The data log and the chart series. The velocity series has the X list vardatetime, the
        // origin and filter series DisplayOriginX; each Y list grows in step with its X list.
        private ObservableCollection<DisplayData> DataList = new ObservableCollection<DisplayData>();
        private List<DateTime> vardatetime = new List<DateTime>();
        private List<float> DisplayData = new List<float>();
        private List<float> DisplayOriginData = new List<float>();
        private List<float> DisplayFilterData = new List<float>();
        private List<DateTime> DisplayOriginX = new List<DateTime>();
        private EnumerableDataSource<DateTime> datesDataSource;
        private EnumerableDataSource<DateTime> datesDataSourceFO;
        private EnumerableDataSource<DateTime> datesDataSourceFF;
        private EnumerableDataSource<float> DisplayDataSource;
        private EnumerableDataSource<float> DisplayOriginDataSource;
        private EnumerableDataSource<float> DisplayFilterDataSource;
        private CompositeDataSource dataSource;
        private LineGraph graphOrigin;
        private LineGraph graphFilter;
        private Header chartHeader = new Header();
        private TextBlock headerContents = new TextBlock();
        /// <summary>
        /// This is a read-only property, not a stored field, so each read returns whatever OriginX
        /// holds at that moment. Before OriginX is assigned, it returns null.
        /// </summary>
        private HorizontalDateTimeAxis dateAxis => OriginX;
        /// <summary>
        /// The filter is created with the window, so a single instance, with any state it keeps,
        /// serves the window for its whole life.
        /// </summary>
        private Filter<float> GetFilterData = new Filter<float>();
        /// <summary>
        /// DataloggingType and RealTimeFilter are ints that read 0 until something assigns them.
        /// </summary>
        private int DataloggingType;
        private int RealTimeFilter;
        #endregion
        NpgsqlConnection conn;
        NpgsqlCommand cmd;
        /// <summary>
        /// This is a field initializer, so the connection string is read once, when the window is
        /// constructed. Later changes to NetworkHelper.ConnectionString do not reach this field.
        /// </summary>
        private string connstring = AlroLia.NetworkHelper.ConnectionString;
        /// <summary>
        /// The query text is null until something assigns it.
        /// </summary>
        private string sql = null;
        private int LoginCount = 0;
        #region Dynamic 函数


        string DataFileName;
        DateTime StartTime;
        DateTime NowTime;
        TimeSpan Period;

        #endregion
        #endregion
    }
}
