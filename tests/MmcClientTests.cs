using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NORVOLOR.Mustang.MicroscopeControl.Interfaces;
using NORVOLOR.Mustang.MicroscopeControl.Stub;
using Xunit;

namespace NORVOLOR.Mustang.MicroscopeControl.Proxy.Tests;

/// <summary>Drives the clients against the stand-in, started on its own port for each test.</summary>
public class MmcClientTests : IMmcNotify, IDisposable
{
    private const string Base = "net.tcp://localhost:21212";
    private readonly IDisposable host = MmcService.Start(Base);
    private Guid notifiedId;

    void IMmcNotify.ValuesChanged(Guid commandId, IList<MmcValue> values) => notifiedId = commandId;

    public void Dispose() => host.Dispose();

    [Fact]
    public void ColumnClientConnectsAndReads()
    {
        var client = new MmcColumnControlClient(this, Base + "/microscope-control/column");
        Assert.NotEmpty(client.Connect());
        Assert.Equal("column", client.Name);
        Assert.Equal(new[] { "HighVoltage kV", "Magnification x" }, client.GetParameters().Select(p => $"{p.Name} {p.Unit}"));
        Assert.Equal(client.GetValues()[1].Value, client.GetValue("Magnification").Value);
    }

    [Fact]
    public void StageClientSetsIsNotifiedAndReloads()
    {
        var client = new MmcStageControlClient(this, new Uri(Base + "/microscope-control/stage"));
        client.Connect();
        var id = Guid.NewGuid();
        client.SetValues(id, new[] { new MmcValue { Name = "X", Value = 2.5 }, new MmcValue { Name = "Tilt", Value = -9 } });
        Assert.Equal(new[] { 2.5, -9 }, new[] { client.GetValue("X").Value, client.GetValue("Tilt").Value });
        // ValuesChanged is a one-way call, so the notification may arrive after SetValues returns.
        // The test waits up to 9 seconds for the callback to record this command's id.
        Assert.True(SpinWait.SpinUntil(() => notifiedId == id, 9000));
        client.ReloadDriver();
        // X, Y and Tilt all start at 0, so after ReloadDriver every stage value must read 0 again,
        // undoing the 2.5 and -9 set above.
        Assert.All(client.GetValues(), v => Assert.Equal(0, v.Value));
    }

    [Fact]
    public void ClientsRefuseOtherSchemes()
    {
        Assert.Throws<NotSupportedException>(() => new MmcColumnControlClient(this, "http://localhost/"));
        Assert.Throws<NotSupportedException>(() => new MmcStageControlClient(this, new Uri("http://localhost/")));
    }
}
