/*
 * Shows a live line chart fed by a DataGenerator ticking every 500 ms. The generator's collection
 * is the series' ItemsSource, with Date on the time axis and Value on the linear axis. Every Add,
 * Remove or Reset on that collection is also copied into a local range collection. The Start and
 * Stop buttons run or halt the timer, and each enables only the button that can act next.
 */
using System;
using System.Collections.Specialized;
using CommonHelpers.Collections;
using CommonHelpers.Models;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Telerik.UI.Xaml.Controls.Chart;

namespace QuavoTia
{
    public sealed partial class MainPage : Page
    {
        private readonly ObservableRangeCollection<ChartDataPoint> _localData;
        private readonly DataGenerator generator;

        public MainPage()
        {
            this.InitializeComponent();

            _localData = new ObservableRangeCollection<ChartDataPoint>();

            generator = new DataGenerator(TimeSpan.FromMilliseconds(500));
            generator.TheData.CollectionChanged += TheData_CollectionChanged;

            dataGraph.VerticalAxis = new LinearAxis();
	        dataGraph.HorizontalAxis = new DateTimeContinuousAxis()
	        {
		        LabelFormat = "HH:mm:ss"
	        };

	        var series = new LineSeries()
	        {
		        Stroke = new SolidColorBrush(Colors.Orange),
		        StrokeThickness = 2,
		        CategoryBinding = new PropertyNameDataPointBinding()
		        {
			        PropertyName = "Date"
		        },
		        ValueBinding = new PropertyNameDataPointBinding()
		        {
			        PropertyName = "Value"
		        }
	        };

	        dataGraph.Series.Add(series);

	        // The series reads its points straight from the generator's observable collection, so
	        // points added and trimmed on each tick appear in the chart.
	        series.ItemsSource = generator.TheData;
        }

        /// <summary>
        /// Adds arrive one per tick, and TrimOverflow's RemoveAt raises one Remove event per
        /// dropped point, so NewItems and OldItems each hold a single point here.
        /// </summary>
        private void TheData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                    _localData.Add((ChartDataPoint)item);
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                    _localData.Remove((ChartDataPoint)item);
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                _localData.Clear();
            }
        }

        /// <summary>
        /// Disabling Start while the timer runs keeps the two buttons in step with the timer state.
        /// </summary>
        private void StartButton_OnClick(object sender, RoutedEventArgs e)
        {
            generator.Start();
            StartButton.IsEnabled = false;
            StopButton.IsEnabled = true;
        }

        private void StopButton_OnClick(object sender, RoutedEventArgs e)
        {
            generator.Stop();
            StartButton.IsEnabled = true;
            StopButton.IsEnabled = false;
        }
    }
}
