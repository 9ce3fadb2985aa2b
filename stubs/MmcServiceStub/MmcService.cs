// Stand-in for the microscope control service and its devices.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using NORVOLOR.Mustang.MicroscopeControl.Interfaces;

namespace NORVOLOR.Mustang.MicroscopeControl.Stub;

/// <summary>Holds the devices in memory; a call is for the device named last in its address.</summary>
[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
public class MmcService : IMmcControl
{
    private static readonly Dictionary<string, (string Name, string Unit, double Value)[]> Devices = new()
    {
        ["column"] = new[] { ("HighVoltage", "kV", 20.0), ("Magnification", "x", 1000.0) },
        ["stage"] = new[] { ("X", "mm", 0.0), ("Y", "mm", 0.0), ("Tilt", "deg", 0.0) },
    };

    private readonly Dictionary<string, Dictionary<string, double>> values = Devices.Keys.ToDictionary(d => d, Startup);
    private readonly List<(string Device, IMmcNotify Callback)> callbacks = new();

    private static string Device => OperationContext.Current.IncomingMessageHeaders.To.Segments.Last();

    /// <summary>Opens both endpoints on one binding and one listen URI, as Mono needs.</summary>
    public static ServiceHost Start(string baseUri)
    {
        var host = new ServiceHost(new MmcService());
        var binding = new NetTcpBinding(SecurityMode.None);
        foreach (var device in Devices.Keys)
        {
            host.AddServiceEndpoint(typeof(IMmcControl), binding, $"{baseUri}/microscope-control/{device}", new Uri(baseUri));
        }

        host.Open();
        return host;
    }

    public static void Main(string[] args)
    {
        var baseUri = args.FirstOrDefault() ?? "net.tcp://localhost:21202";
        Start(baseUri);
        Console.WriteLine($"Stand-in service at {baseUri}/microscope-control/");
        Thread.Sleep(Timeout.Infinite);
    }

    public string Connect()
    {
        callbacks.Add((Device, OperationContext.Current.GetCallbackChannel<IMmcNotify>()));
        return OperationContext.Current.SessionId;
    }

    public void ReloadDriver() => values[Device] = Startup(Device);

    public string Name => Device;

    public IList<MmcParameter> GetParameters() => Devices[Device].Select(p => new MmcParameter { Name = p.Name, Unit = p.Unit }).ToList();

    public IList<MmcValue> GetValues() => Devices[Device].Select(p => GetValue(p.Name)).ToList();

    public MmcValue GetValue(string name) => new() { Name = name, Value = values[Device][name] };

    public void SetValues(Guid commandId, IList<MmcValue> values)
    {
        foreach (var value in values)
        {
            this.values[Device][value.Name] = value.Value;
        }

        foreach (var callback in callbacks.Where(c => c.Device == Device).ToList())
        {
            try
            {
                callback.Callback.ValuesChanged(commandId, values);
            }
            catch (Exception e) when (e is CommunicationException or ObjectDisposedException)
            {
                callbacks.Remove(callback); // its client went away without closing
            }
        }
    }

    private static Dictionary<string, double> Startup(string device) => Devices[device].ToDictionary(p => p.Name, p => p.Value);
}
