/*
 * A synchronizer manager that also reports whether it supports saving and whether it is enabled.
 */
namespace BelraRio.Properties
{

    public interface ICategory : ISynchronizerManager
    {
        bool IsSupportSave { get; }
        bool IsEnabled { get; }
    }
}
