// Stands in for the server side contract of the end-of-day market data service that Modularity's
// EODServicesClient calls: same contract name, namespace, action and data contract names.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace StandIn.Services
{
    [ServiceContract(Namespace = "http://Microsoft.ServiceModel.Samples")]
    public interface IEODServices
    {
        [OperationContract]
        TickerData[] ComputeQueries(EODQuery[] queries);
    }

    [DataContract(Namespace = EODQuery.DataNamespace)]
    public class EODQuery
    {
        public const string DataNamespace = "http://schemas.datacontract.org/2004/07/EODServices";

        [DataMember] public bool FullMarketQuery { get; set; }
        [DataMember] public bool FullTimeLine { get; set; }
        [DataMember] public string Market { get; set; }
        [DataMember] public string[] Tickers { get; set; }
        [DataMember] public TimeInterval[] TimeIntervals { get; set; }

        /// <summary>A bound left at DateTime.MinValue is open.</summary>
        [DataContract(Name = "EODQuery.TimeInterval", Namespace = DataNamespace)]
        public struct TimeInterval
        {
            [DataMember] public DateTime begin;
            [DataMember] public DateTime end;
        }
    }

    [DataContract(Namespace = EODQuery.DataNamespace)]
    public class TickerData
    {
        [DataMember] public string Market { get; set; }
        [DataMember] public string Ticker { get; set; }
        [DataMember] public DateTime Date { get; set; }
        [DataMember] public double Open { get; set; }
        [DataMember] public double High { get; set; }
        [DataMember] public double Low { get; set; }
        [DataMember] public double Close { get; set; }
        [DataMember] public long Volume { get; set; }
    }
}
