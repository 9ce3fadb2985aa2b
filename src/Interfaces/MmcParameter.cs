using System.Runtime.Serialization;

namespace NORVOLOR.Mustang.MicroscopeControl.Interfaces;

/// <summary>A parameter of a device and its unit</summary>
[DataContract]
public class MmcParameter
{
    /// <summary>Name of the parameter</summary>
    [DataMember]
    public string Name { get; set; }

    /// <summary>Unit of its values</summary>
    [DataMember]
    public string Unit { get; set; }
}
