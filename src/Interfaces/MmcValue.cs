using System.Runtime.Serialization;

namespace NORVOLOR.Mustang.MicroscopeControl.Interfaces;

/// <summary>The value of one parameter</summary>
[DataContract]
public class MmcValue
{
    /// <summary>Name of the parameter</summary>
    [DataMember]
    public string Name { get; set; }

    /// <summary>Value, in the parameter's unit</summary>
    [DataMember]
    public double Value { get; set; }
}
