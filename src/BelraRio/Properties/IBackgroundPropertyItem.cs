/*
 * Extends the property item contract with one call that passes a boolean background-extendable
 * flag.
 */
namespace BelraRio.Properties
{
    public interface IBackgroundPropertyItem : IPropertyItem
    {
        void UpdateBackgroundIsExtendable(bool value);
    }
}
