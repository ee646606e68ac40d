/*
 * Service contract holding the current shape properties with their source string and type names;
 * Change takes a source with shape elements, Update applies properties for given types, and
 * Changed and Updated events are exposed.
 */
namespace BelraRio.Properties
{
    using System;
    using System.Collections.Generic;
    using BelraRio.Documents;
    using BelraRio.Framework;

    public interface IPropertyService : ISpareService
    {
        string PropertiesSource { get; }

        IEnumerable<string> PropertiesTypes { get; }

        ShapeProperties Properties { get; }

        event EventHandler Changed;

        event EventHandler Updated;

        void Change(string src, ShapeElement[] sps);

        void Update(IEnumerable<string> types, ShapeProperties prop);
    }
}
