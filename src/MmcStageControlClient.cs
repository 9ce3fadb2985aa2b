using System;
using System.Collections.Generic;
using System.ServiceModel;
using NORVOLOR.Mustang.MicroscopeControl.Interfaces;

namespace NORVOLOR.Mustang.MicroscopeControl.Proxy;

/// <summary>
/// Duplex client for the stage service; same port as the column client, told apart only by the path
/// in DefaultUri.
/// </summary>
public class MmcStageControlClient : DuplexClientBase<IMmcControl>, IMmcControl
{
    /// <summary>
    /// Default binding address
    /// </summary>
    public const string DefaultUri = "net.tcp://localhost:21202/microscope-control/stage";

    /// <summary>
    /// Create a service client
    /// </summary>
    /// <param name="callback"></param>
    public MmcStageControlClient(IMmcNotify callback)
        : this(callback, DefaultUri)
    {
    }
        
    /// <summary>
    /// Create a service client
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="address"></param>
    public MmcStageControlClient(IMmcNotify callback, string address)
        : this(callback, new Uri(address))
    {
    }
        
    /// <summary>
    /// Create a service client
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="address"></param>
    public MmcStageControlClient(IMmcNotify callback, Uri address)
        : base(callback, BindingHelper.GetBindingForAddress(address), new EndpointAddress(address))
    {
    }

    /// <inheritdoc />
    public string Connect()
    {
        // The first call on Channel opens the connection if Open was not called, so connection
        // errors can surface here.
        return Channel.Connect();
    }

    /// <inheritdoc />
    public void ReloadDriver()
    {
        Channel.ReloadDriver();
    }

    /// <inheritdoc />
    public string Name => Channel.Name;

    /// <inheritdoc />
    public IList<MmcParameter> GetParameters()
    {
        return Channel.GetParameters();
    }

    /// <inheritdoc />
    public IList<MmcValue> GetValues()
    {
        return Channel.GetValues();
    }

    /// <inheritdoc />
    public MmcValue GetValue(string name)
    {
        return Channel.GetValue(name);
    }

    /// <inheritdoc />
    public void SetValues(Guid commandId, IList<MmcValue> values)
    {
        // The command id is passed through unchanged, so the caller can match later notifications
        // to this change.
        Channel.SetValues(commandId, values);
    }
}
