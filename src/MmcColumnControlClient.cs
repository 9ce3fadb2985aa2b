using System;
using System.Collections.Generic;
using System.ServiceModel;
using NORVOLOR.Mustang.MicroscopeControl.Interfaces;

namespace NORVOLOR.Mustang.MicroscopeControl.Proxy;

/// <summary>
/// Duplex client for the column service; notifications arrive on the IMmcNotify callback passed in,
/// which must stay alive as long as the client.
/// </summary>
public class MmcColumnControlClient : DuplexClientBase<IMmcControl>, IMmcControl
{
    /// <summary>
    /// Default binding address
    /// </summary>
    public const string DefaultUri = "net.tcp://localhost:21202/microscope-control/column";

    /// <summary>
    /// Create a service client
    /// </summary>
    /// <param name="callback"></param>
    public MmcColumnControlClient(IMmcNotify callback)
        : this(callback, DefaultUri)
    {
    }
        
    /// <summary>
    /// Create a service client
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="address"></param>
    public MmcColumnControlClient(IMmcNotify callback, string address)
        : this(callback, new Uri(address))
    {
    }
        
    /// <summary>
    /// Create a service client
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="address"></param>
    public MmcColumnControlClient(IMmcNotify callback, Uri address)
        : base(callback, BindingHelper.GetBindingForAddress(address), new EndpointAddress(address))
    {
    }

    /// <inheritdoc />
    public string Connect()
    {
        // Calls go through the WCF channel, so a faulted or closed channel throws here instead of
        // returning a result.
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
