using System;

namespace OblaLio
{
    /// <summary>
    /// Shows enum values in the grid as the texts given by AddMapping, turns those texts back into
    /// the values, and offers the mapped values, in the order added, as the drop-down list.
    /// </summary>
    public class MappedEnumConverter : MappedItemConverter<Enum>
    {
    }
}
