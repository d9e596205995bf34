namespace Modularity.EODServices {
    /// <summary>
    /// One end-of-day price of one ticker. The grid makes a column of each property, in this order.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TickerData", Namespace="http://schemas.datacontract.org/2004/07/EODServices")]
    public partial class TickerData {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Market { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ticker { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Open { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double High { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Low { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Close { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Volume { get; set; }
    }
}
