// Stand-in for Microsoft.Research.DynamicDataDisplay, a WPF charting library that no package
// registry here serves. It holds the types and members the program calls: the plotters keep the
// graphs and data sources they are given and draw nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace Microsoft.Research.DynamicDataDisplay
{
    public class ChartPlotter : ContentControl
    {
        public ChartPlotter()
        {
            VerticalAxis = new VerticalAxis { Plotter = this };
        }

        public Collection<object> Children { get; } = new Collection<object>();
        public Viewport2D Viewport { get; } = new Viewport2D();
        public VerticalAxis VerticalAxis { get; }

        public LineGraph AddLineGraph(IPointDataSource pointSource, Color color, double thickness, string description)
        {
            var graph = new LineGraph { DataSource = pointSource, Stroke = new Pen(new SolidColorBrush(color), thickness), Description = new PenDescription(description) };
            Children.Add(graph);
            return graph;
        }

        public LineAndMarker<ElementMarkerPointsGraph> AddLineGraph(IPointDataSource pointSource, Pen linePen, PointMarkers.ShapeElementPointMarker marker, PenDescription description)
        {
            var chart = new LineAndMarker<ElementMarkerPointsGraph>
            {
                LineGraph = new LineGraph { DataSource = pointSource, Stroke = linePen, Description = description },
                MarkerGraph = new ElementMarkerPointsGraph { DataSource = pointSource, Marker = marker },
            };
            Children.Add(chart.LineGraph);
            Children.Add(chart.MarkerGraph);
            return chart;
        }
    }

    public class Viewport2D
    {
        /// <summary>
        /// FitToView leaves the view as it is in this stub, unlike the library, which fits the
        /// visible area to the plotted data.
        /// </summary>
        public void FitToView()
        {
        }
    }

    public class VerticalAxis
    {
        public ContentControl Plotter { get; set; }
    }

    public class Header : ContentControl
    {
    }

    public class PenDescription
    {
        public PenDescription(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }

    public class LineGraph
    {
        public IPointDataSource DataSource { get; set; }
        public Pen Stroke { get; set; }
        public PenDescription Description { get; set; }
    }

    public class ElementMarkerPointsGraph
    {
        public IPointDataSource DataSource { get; set; }
        public PointMarkers.ShapeElementPointMarker Marker { get; set; }
    }

    public class LineAndMarker<T>
    {
        public LineGraph LineGraph { get; set; }
        public T MarkerGraph { get; set; }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.Charts
{
    public abstract class AxisBase<T>
    {
        public Func<T, double> ConvertToDouble { get; set; }
    }

    public class DateTimeAxis : AxisBase<DateTime>
    {
        public DateTimeAxis()
        {
            ConvertToDouble = dateTime => (dateTime - DateTime.MinValue).TotalDays;
        }
    }

    public class HorizontalDateTimeAxis : DateTimeAxis
    {
    }
}

namespace Microsoft.Research.DynamicDataDisplay.DataSources
{
    public interface IPointDataSource
    {
    }

    public class EnumerableDataSource<T> : IPointDataSource
    {
        public EnumerableDataSource(IEnumerable<T> data)
        {
            Data = data;
        }

        public IEnumerable<T> Data { get; }
        public Func<T, double> XMapping { get; private set; }
        public Func<T, double> YMapping { get; private set; }
        public Dictionary<DependencyProperty, Func<T, object>> Mappings { get; } = new Dictionary<DependencyProperty, Func<T, object>>();

        public void SetXMapping(Func<T, double> mapping) => XMapping = mapping;
        public void SetYMapping(Func<T, double> mapping) => YMapping = mapping;
        public void AddMapping(DependencyProperty property, Func<T, object> mapping) => Mappings[property] = mapping;

        public event EventHandler DataChanged;
        public void RaiseDataChanged() => DataChanged?.Invoke(this, EventArgs.Empty);
    }

    public class CompositeDataSource : IPointDataSource
    {
        public CompositeDataSource(params IPointDataSource[] dataParts)
        {
            DataParts = dataParts;
        }

        public IPointDataSource[] DataParts { get; }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.PointMarkers
{
    public class ShapeElementPointMarker
    {
        public static readonly DependencyProperty ToolTipTextProperty =
            DependencyProperty.RegisterAttached("ToolTipText", typeof(string), typeof(ShapeElementPointMarker));

        public double Size { get; set; }
        public Brush Fill { get; set; }
    }

    public class CircleElementPointMarker : ShapeElementPointMarker
    {
    }
}
