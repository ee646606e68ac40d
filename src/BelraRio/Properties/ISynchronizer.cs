/*
 * A disposable synchronizer, identified by Id, that checks whether it supports a workshop, is
 * initialized with one, lists property names, binds and takes updates carrying an object and a
 * type string.
 */
namespace BelraRio.Properties
{
    using System;
    using BelraRio.Framework;
    using System.Collections.Generic;

    public interface ISynchronizer : IDisposable
    {
        string Id { get; }

        bool IsSupport(IWorkshop workshop);

        void Initialize(IWorkshop workshop);

        IEnumerable<string> GetProperties();

        void Bind();

        void Update(object prop, string type);
    }
}
