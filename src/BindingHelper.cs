/*
 * Picks the WCF binding for a service address: net.tcp gets an unsecured NetTcpBinding, and every
 * other scheme throws.
 */
using System;
using System.Globalization;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using NORVOLOR.Mustang.MicroscopeControl.Interfaces;

namespace NORVOLOR.Mustang.MicroscopeControl.Proxy;

internal static class BindingHelper
{
    public static Binding GetBindingForAddress(Uri address)
    {
        if (address.Scheme == Uri.UriSchemeNetTcp)
        {
            return new NetTcpBinding(SecurityMode.None);
        }

        // An http address lands here, so the client constructors fail before any channel exists.
        throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Scheme not supported: {0}", address.Scheme));
    }
}
