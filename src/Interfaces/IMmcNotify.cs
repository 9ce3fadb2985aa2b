using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace NORVOLOR.Mustang.MicroscopeControl.Interfaces;

/// <summary>Callback on which a connected client is notified of changes.</summary>
public interface IMmcNotify
{
    /// <summary>Values were changed by the command with the given id.</summary>
    [OperationContract(IsOneWay = true)]
    void ValuesChanged(Guid commandId, IList<MmcValue> values);
}
