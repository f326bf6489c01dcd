/*
 * Holds only a resource group's name, which the form supplies trimmed.
 */
using System;

namespace HXEToolBox.DDEXSupport.AzureSupport
{
    public class AzureResourceGroup
    {
        public String Name { get; set; }
    }
}
