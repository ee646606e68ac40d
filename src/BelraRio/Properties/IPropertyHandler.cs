/*
 * Handlers declare which type strings they support and copy or merge shape properties from source
 * into target.
 */
using BelraRio.Documents;
namespace BelraRio.Properties
{
    public interface IPropertyHandler
    {
        bool IsSupport(string type);

        void Copy(ShapeProperties source, ShapeProperties target);

        void Merge(ShapeProperties source, ShapeProperties target);
    }
}
