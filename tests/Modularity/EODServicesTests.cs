using System;
using System.Linq;
using Modularity.EODServices;
using Xunit;

namespace AlroRia.Tests
{
    public class EODServicesTests
    {
        static EODQuery.TimeInterval Interval(DateTime begin, DateTime end)
        {
            return new EODQuery.TimeInterval { begin = begin, end = end };
        }

        [Fact]
        public void ComputeQueriesByMarketTickersAndInterval()
        {
            var client = new EODServicesClient();
            using (StandIn.Services.EODServices.Open(client.Endpoint.Address.Uri.ToString()))
            {
                var jan3 = new DateTime(2014, 1, 3);
                TickerData[] data = client.ComputeQueries(new[]
                {
                    // One ticker within an interval.
                    new EODQuery { Market = "NYSE", Tickers = new[] { "IBM" }, TimeIntervals = new[] { Interval(jan3, new DateTime(2014, 1, 6)) } },
                    // A whole market from a date on (open end).
                    new EODQuery { Market = "NASDAQ", FullMarketQuery = true, Tickers = new string[0], TimeIntervals = new[] { Interval(new DateTime(2014, 1, 8), default(DateTime)) } },
                    // No interval: every date; a ticker of another market: nothing.
                    new EODQuery { Tickers = new[] { "KO" }, TimeIntervals = new EODQuery.TimeInterval[0] },
                    new EODQuery { Market = "NASDAQ", Tickers = new[] { "IBM" }, TimeIntervals = new EODQuery.TimeInterval[0] },
                });

                Assert.Equal(new[] { "IBM 2014-01-03 186.64", "IBM 2014-01-06 186", "AAPL 2014-01-08 543.46", "MSFT 2014-01-08 35.76" },
                    data.Take(4).Select(d => d.Ticker + " " + d.Date.ToString("yyyy-MM-dd") + " " + d.Close.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                Assert.Equal(5, data.Skip(4).Count(d => d.Ticker == "KO" && d.Market == "NYSE"));
                Assert.Equal(9, data.Length);
                Assert.Equal(4063200, data[0].Volume);
                client.Close();
            }
        }
    }
}
