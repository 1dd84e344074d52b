/*
 * Produces a rolling window of random chart points. Once started, each DispatcherTimer tick
 * appends a point with the current time and a Random.NextDouble value in [0,1), then trims the
 * oldest points so at most maxItems remain. Start and Stop only toggle the timer, so the
 * collection keeps its points between runs.
 */
using System;
using System.Collections.ObjectModel;
using CommonHelpers.Models;
using Windows.UI.Xaml;

namespace QuavoTia
{
    public class DataGenerator
    {
	    private readonly DispatcherTimer timer;
	    private readonly Random rand;
		private readonly int maximumDataPoints;

		public DataGenerator(TimeSpan tickInterval, int maxItems = 30)
		{
			rand = new Random();
			TheData = new ObservableCollection<ChartDataPoint>();

			timer = new DispatcherTimer { Interval = tickInterval };
			timer.Tick += Timer_Tick;

			maximumDataPoints = maxItems;
		}

		public ObservableCollection<ChartDataPoint> TheData { get; }

		private void Timer_Tick(object sender, object e)
		{
			TheData.Add(new ChartDataPoint { Date = DateTime.Now, Value = rand.NextDouble() });
			TrimOverflow();
		}

		private void TrimOverflow()
		{
            if (TheData.Count > maximumDataPoints)
            {
                // With the default limit of 30 and one point per tick, the count reaches 31, so
                // difference is 1 and only the oldest point at index 0 is removed.
                int difference = TheData.Count - maximumDataPoints;
                for (int i = 0; i < difference; i++)
                {
                    TheData.RemoveAt(0);
                }
            }

        }

		public void Start()
        {
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

    }
}
