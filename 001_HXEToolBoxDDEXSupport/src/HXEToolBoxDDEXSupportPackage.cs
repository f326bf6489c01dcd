using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using HXEToolBox.DDEXSupport.CloudSupport;
using Microsoft.VisualStudio.Shell;

namespace HXEToolBox.DDEXSupport
{
    /// <summary>
    /// The package of the Server Explorer provider: it offers the provider's object factory as the
    /// service that the provider's registration (HANAsqlProvider.pkgdef) names, the command table
    /// of the provider's context-menu commands, and the command that adds a cloud connection.
    /// </summary>
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [ProvideService(typeof(HANAsqlProviderObjectFactory), ServiceName = "HANA Provider Object Factory")]
    [Guid(GuidStrings.PACKAGE)]
    public sealed class HXEToolBoxDDEXSupportPackage : Package
    {
        protected override void Initialize()
        {
            base.Initialize();
            ((IServiceContainer)this).AddService(typeof(HANAsqlProviderObjectFactory), (container, serviceType) => new HANAsqlProviderObjectFactory(), true);
            AddCloudConnectionCommand.Initialize(this);
        }
    }
}
