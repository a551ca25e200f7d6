/*
 * Connects a Unity container to Web API dependency resolution, with each scope backed by a child
 * container. Also supplies a self-host configuration that turns on transport security for https
 * base addresses.
 */
using Unity;

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;
using System.Web.Http.Filters;
 
using Swashbuckle.Application;
using System.Web.Http.SelfHost;


public class UnityResolver : IDependencyResolver
{
    protected IUnityContainer container;

    public UnityResolver(IUnityContainer container)
    {
        if (container == null)
        {
            throw new ArgumentNullException("container");
        }
        this.container = container;
    }

    public object GetService(Type serviceType)
    {
        try
        {
            // A resolution failure yields null rather than an exception, which lets Web API fall
            // back to its own default for unregistered types.
            return container.Resolve(serviceType);
        }
        catch (ResolutionFailedException)
        {
            return null;
        }
    }

    public IEnumerable<object> GetServices(Type serviceType)
    {
        try
        {
            return container.ResolveAll(serviceType);
        }
        catch (ResolutionFailedException)
        {
            // On failure, an empty list is returned rather than an exception.
            return new List<object>();
        }
    }

    public IDependencyScope BeginScope()
    {
        // Each scope gets a child container, which sees the parent's registrations and is disposed
        // together with that scope's resolver.
        return new UnityResolver(container.CreateChildContainer());
    }

    public void Dispose()
    {
        // Disposes whichever container this resolver holds, which is the root container for the
        // top-level resolver.
        container.Dispose();
    }
}

public class ExtendedHttpSelfHostConfiguration : HttpSelfHostConfiguration
{
    public ExtendedHttpSelfHostConfiguration(string baseAddress)
        : base(baseAddress)
    {
    }

    public ExtendedHttpSelfHostConfiguration(Uri baseAddress)
        : base(baseAddress)
    {
    }
    protected override System.ServiceModel.Channels.BindingParameterCollection OnConfigureBinding(System.Web.Http.SelfHost.Channels.HttpBinding httpBinding)
    {
        // Lowercasing the address makes the scheme check case-insensitive. Only https addresses
        // switch the binding to transport security.
        if (BaseAddress.ToString().ToLower().Contains("https://"))
        {
             httpBinding.Security.Mode = System.Web.Http.SelfHost.Channels.HttpBindingSecurityMode.Transport;
        }
        return base.OnConfigureBinding(httpBinding);
    }
}
