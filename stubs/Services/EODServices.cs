// Stands in for the end-of-day market data service: answers each query from the price file it ships,
// EODPrices.csv (Market,Ticker,Date,Open,High,Low,Close,Volume, copied beside the program), by
// market, tickers and time intervals.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;

namespace StandIn.Services
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class EODServices : IEODServices
    {
        readonly List<TickerData> _prices;

        public EODServices(string priceFile)
        {
            var inv = CultureInfo.InvariantCulture;
            _prices = File.ReadLines(priceFile).Skip(1).Where(line => line.Trim().Length > 0).Select(line => line.Split(',')).Select(f => new TickerData
            {
                Market = f[0], Ticker = f[1], Date = DateTime.Parse(f[2], inv),
                Open = double.Parse(f[3], inv), High = double.Parse(f[4], inv), Low = double.Parse(f[5], inv),
                Close = double.Parse(f[6], inv), Volume = long.Parse(f[7], inv)
            }).ToList();
        }

        /// <summary>Opens the service on the given address with a BasicHttpBinding endpoint, serving the price file beside the program.</summary>
        public static ServiceHost Open(string address)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EODPrices.csv");
            var host = new ServiceHost(new EODServices(file), new Uri(address));
            host.AddServiceEndpoint(typeof(IEODServices), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }

        /// <summary>
        /// The prices of each query in turn, by ticker and date. A query takes the market's prices
        /// when it has a market, and of them its tickers unless FullMarketQuery; every date under
        /// FullTimeLine or without intervals, else those within any interval.
        /// </summary>
        public TickerData[] ComputeQueries(EODQuery[] queries)
        {
            return (queries ?? new EODQuery[0]).SelectMany(query => _prices.Where(price =>
                (string.IsNullOrEmpty(query.Market) || string.Equals(price.Market, query.Market, StringComparison.OrdinalIgnoreCase))
                && (query.FullMarketQuery || (query.Tickers ?? new string[0]).Contains(price.Ticker, StringComparer.OrdinalIgnoreCase))
                && (query.FullTimeLine || query.TimeIntervals == null || query.TimeIntervals.Length == 0
                    || query.TimeIntervals.Any(i => price.Date >= i.begin && (i.end == DateTime.MinValue || price.Date <= i.end))))
                .OrderBy(price => price.Ticker).ThenBy(price => price.Date)).ToArray();
        }
    }
}
