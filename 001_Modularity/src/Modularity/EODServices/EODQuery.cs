namespace Modularity.EODServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EODQuery", Namespace="http://schemas.datacontract.org/2004/07/EODServices")]
    public partial class EODQuery {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FullMarketQuery { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FullTimeLine { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Market { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Tickers { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Modularity.EODServices.EODQuery.TimeInterval[] TimeIntervals { get; set; }
        
        /// <summary>
        /// A bound left at its default (DateTime.MinValue) is open.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="EODQuery.TimeInterval", Namespace="http://schemas.datacontract.org/2004/07/EODServices")]
        public partial struct TimeInterval {
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public System.DateTime begin;
            
            [System.Runtime.Serialization.DataMemberAttribute()]
            public System.DateTime end;
        }
    }
}
