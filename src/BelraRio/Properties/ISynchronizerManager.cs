/*
 * A disposable, named owner of synchronizers with one active; it is initialized with a workshop
 * and can sort its synchronizers.
 */
namespace BelraRio.Properties
{
    using System;
    using BelraRio.Framework;
    using System.Collections.Generic;

    public interface ISynchronizerManager : IDisposable
    {
        string Name { get; }

        IEnumerable<ISynchronizer> Synchronizers { get; }

        ISynchronizer ActiveSynchronizer { get; }

        void Initialize(IWorkshop workshop);

        void Sort();

    }
}
