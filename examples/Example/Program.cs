/*
 * Connects the column and stage clients in turn with this program as the callback. For each
 * device, it sends in one SetValues call the Name=Value arguments that name that device's
 * parameters, then prints every parameter's current value and unit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NORVOLOR.Mustang.MicroscopeControl.Interfaces;
using NORVOLOR.Mustang.MicroscopeControl.Proxy;

namespace Example;

/// <summary>Sets each argument Name=Value on the device that has it, then prints both devices.</summary>
public class Program : IMmcNotify
{
    /// <inheritdoc />
    public void ValuesChanged(Guid commandId, IList<MmcValue> values)
    {
        Console.WriteLine($"notified {commandId}: " + string.Join(" ", values.Select(v => $"{v.Name}={v.Value}")));
    }

    public static void Main(string[] args)
    {
        var program = new Program();
        foreach (var client in new IMmcControl[] { new MmcColumnControlClient(program), new MmcStageControlClient(program) })
        {
            Console.WriteLine($"{client.Name}: session {client.Connect()}");
            var parameters = client.GetParameters();
            // An argument such as X=2.5 goes only to the device that lists X. One with no '=' or
            // with two is dropped, and the value is parsed in invariant culture.
            var values = args.Select(a => a.Split('=')).Where(a => a.Length == 2 && parameters.Any(p => p.Name == a[0]))
                .Select(a => new MmcValue { Name = a[0], Value = double.Parse(a[1], CultureInfo.InvariantCulture) }).ToList();
            if (values.Count > 0)
            {
                client.SetValues(Guid.NewGuid(), values);
            }

            foreach (var parameter in parameters)
            {
                Console.WriteLine($"  {parameter.Name} = {client.GetValue(parameter.Name).Value} {parameter.Unit}");
            }
        }
    }
}
