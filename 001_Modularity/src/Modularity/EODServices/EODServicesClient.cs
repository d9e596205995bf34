namespace Modularity.EODServices {
    /// <summary>
    /// Client of the end-of-day service; the endpoint comes from the configuration entry for the
    /// contract EODServices.IEODServices.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class EODServicesClient : System.ServiceModel.ClientBase<Modularity.EODServices.IEODServices>, Modularity.EODServices.IEODServices {
        
        public EODServicesClient() {
        }
        
        public Modularity.EODServices.TickerData[] ComputeQueries(Modularity.EODServices.EODQuery[] queries) {
            return base.Channel.ComputeQueries(queries);
        }
        
        public System.Threading.Tasks.Task<Modularity.EODServices.TickerData[]> ComputeQueriesAsync(Modularity.EODServices.EODQuery[] queries) {
            return base.Channel.ComputeQueriesAsync(queries);
        }
    }
}
