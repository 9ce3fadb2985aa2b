using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace NORVOLOR.Mustang.MicroscopeControl.Interfaces;

/// <summary>
/// Control of one microscope device; notifications come back on the IMmcNotify callback.
/// </summary>
[ServiceContract(CallbackContract = typeof(IMmcNotify))]
public interface IMmcControl
{
    /// <summary>Registers the caller's callback; returns the session id.</summary>
    [OperationContract]
    string Connect();

    /// <summary>Reloads the driver, which restores the startup values.</summary>
    [OperationContract]
    void ReloadDriver();

    /// <summary>Name of the device</summary>
    string Name { [OperationContract] get; }

    /// <summary>Parameters, with their units</summary>
    [OperationContract]
    IList<MmcParameter> GetParameters();

    /// <summary>All current values</summary>
    [OperationContract]
    IList<MmcValue> GetValues();

    /// <summary>One current value</summary>
    [OperationContract]
    MmcValue GetValue(string name);

    /// <summary>Sets values; callbacks are notified with the command id.</summary>
    [OperationContract]
    void SetValues(Guid commandId, IList<MmcValue> values);
}
