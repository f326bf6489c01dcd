/*
 * Decides whether two connection property sets point at the same HANA target, and offers a message
 * box for reporting a duplicate connection.
 */
using System;

using System.Windows;
using Microsoft.VisualStudio.Data.Framework;
using Microsoft.VisualStudio.Data.Services;
using Microsoft.VisualStudio.Data.Services.SupportEntities;
using System.Data.Common;
using Sap.Data.Hana;



namespace HXEToolBox.DDEXSupport
{
    class HANAsqlConnectionEquivalencyComparer : DataConnectionEquivalencyComparer
    {
        protected static bool clickedOk;

        /// <summary>
        /// Two connections are equivalent when Server, Database and Username all match after
        /// upper-casing. For example, "hxehost:39013" and "HXEHOST:39013" count as equal. Other
        /// properties such as the password are ignored.
        /// </summary>
        protected override bool AreEquivalent(IVsDataConnectionProperties connectionProperties1, IVsDataConnectionProperties connectionProperties2)
        {
            if ((connectionProperties1["Server"].ToString().ToUpper() == connectionProperties2["Server"].ToString().ToUpper()) &&
                    (connectionProperties1["Database"].ToString().ToUpper() == connectionProperties2["Database"].ToString().ToUpper()) &&
                    (connectionProperties1["Username"].ToString().ToUpper() == connectionProperties2["Username"].ToString().ToUpper()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The static flag is shared by all instances and alternates. The first call shows the box
        /// and sets the flag; the next call clears it without showing anything. Both paths return
        /// true.
        /// </summary>
        protected bool showDuplicatedConnectionMessageBox()
        {
            if (!clickedOk)
            {
                System.Windows.Forms.MessageBox.Show("Connection Already Existed", "Add HANA Connection", System.Windows.Forms.MessageBoxButtons.OK);
                clickedOk = true;
                return true;
            }
            else
            {
                clickedOk = false;
                return true;
            }
        }

    }
}
