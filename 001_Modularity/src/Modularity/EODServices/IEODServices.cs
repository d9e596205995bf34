namespace Modularity.EODServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://Microsoft.ServiceModel.Samples", ConfigurationName="EODServices.IEODServices")]
    public interface IEODServices {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Microsoft.ServiceModel.Samples/IEODServices/ComputeQueries", ReplyAction="http://Microsoft.ServiceModel.Samples/IEODServices/ComputeQueriesResponse")]
        Modularity.EODServices.TickerData[] ComputeQueries(Modularity.EODServices.EODQuery[] queries);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://Microsoft.ServiceModel.Samples/IEODServices/ComputeQueries", ReplyAction="http://Microsoft.ServiceModel.Samples/IEODServices/ComputeQueriesResponse")]
        System.Threading.Tasks.Task<Modularity.EODServices.TickerData[]> ComputeQueriesAsync(Modularity.EODServices.EODQuery[] queries);
    }
}
