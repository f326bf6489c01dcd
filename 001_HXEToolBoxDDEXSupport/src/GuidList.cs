/*
 * Fixed GUIDs that identify the package, the data provider and the command set.
 */
using System;

namespace HXEToolBox.DDEXSupport
{
    static class GuidList
    {
        public static readonly Guid Package = new Guid("da4de2d0-6092-49ac-b4ac-5f3318d32d28");
        public static readonly Guid Provider = new Guid("4E22A574-D973-4A04-966E-0485A122B409");
        public static readonly Guid CmdSet = new Guid("E099EA13-CDF2-4C2C-A5E4-88348BFCE413");
    };
}
