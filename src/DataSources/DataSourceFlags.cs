/*
 * Bit flags that can be combined with |; for example Substitute | Unknown is 5, and None is 0.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
    [Flags]
    public enum DataSourceFlags
    {
        None = 0,

        Substitute = 1 << 0,

        Unconnected = 1 << 1,

        Unknown = 1 << 2
    }
}
