/*
 * An updater reports whether it matches a property item and can update one.
 */
namespace BelraRio.Properties
{
    public interface IPropertyItemUpdater
    {
        bool IsMatch(IPropertyItem item);

        void Update(IPropertyItem item);
    }
}
