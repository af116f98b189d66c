using System.Runtime.Serialization;

namespace SymeRo.AutoMAG.API.Types
{
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("Time: {Time};")]
    public class TimeMatrixData
    {
        [DataMember]
        public virtual double Time { get; set; }

        /// <summary>
        /// Rack contents expected at Time.
        /// </summary>
        [DataMember]
        public virtual RackContent[] PredictedState { get; set; }
    }
}
