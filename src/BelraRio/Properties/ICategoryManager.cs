/*
 * Service contract over a collection of categories with one active at a time; it exposes Changed
 * and Updated events and offers property-name queries, binding and updates that carry an object
 * with a type string.
 */
namespace BelraRio.Properties
{
    using System;
    using System.Collections.Generic;
    using BelraRio.Documents;
    using BelraRio.Framework;

    public interface ICategoryManager : ISpareService
    {
        IEnumerable<ICategory> Categorys { get; }

        ICategory ActiveCategory { get; }

        bool IsSupportSave { get; }

        event EventHandler Changed;

        event EventHandler Updated;

        string[] GetProperties();

        void Bind();

        void Update(object prop, string type);
    }
}
