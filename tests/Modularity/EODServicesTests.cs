using System;
using System.Linq;
using Modularity.EODServices;
using Xunit;

namespace AlroRia.Tests
{
    public class EODServicesTests
    {
        [Fact]
        public void ComputeQueriesHandsBackTheServiceAnswer()
        {
            var client = new EODServicesClient();
            using (StandIn.Services.EODServices.Open(client.Endpoint.Address.Uri.ToString()))
            {
                var jan3 = new DateTime(2014, 1, 3);
                TickerData[] data = client.ComputeQueries(new[]
                {
                    new EODQuery { Market = "NYSE", Tickers = new[] { "IBM" }, TimeIntervals = new[] { new EODQuery.TimeInterval { begin = jan3, end = jan3 } } },
                });

                // The close is formatted with the invariant culture so that its decimal point does
                // not depend on the machine's culture.
                Assert.Equal(new[] { "NYSE IBM 2014-01-03 186.64 4063200" },
                    data.Select(d => d.Market + " " + d.Ticker + " " + d.Date.ToString("yyyy-MM-dd") + " " + d.Close.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + d.Volume));
                client.Close();
            }
        }
    }
}
