/*
 * Maps each baseline option to a localized label and derives the option for an offset relationship
 * as seen from a given face.
 */
using OblaLio.Commands;

namespace OblaLio
{
    public class BaselineOptionsConverter : MappedEnumConverter
    {
        public BaselineOptionsConverter()
        {
            AddMapping(BaselineOptions.None, OblaLio.Properties.Resources.None);
            AddMapping(BaselineOptions.WhereThis, OblaLio.Properties.Resources.ThisFace);
            AddMapping(BaselineOptions.OtherFace, OblaLio.Properties.Resources.OtherFace);
            AddMapping(BaselineOptions.Center, OblaLio.Properties.Resources.Center);
        }

        public static BaselineOptions GetBaselineOptionsFromRelationship(
            IOffsetRelationship relationship,
            INominalFace nomFace
        )
        {
            Argument.IsNotNull(nameof(relationship), relationship);
            Argument.IsNotNull(nameof(nomFace), nomFace);

            switch (relationship.Baseline)
            {
                case OffsetRelationshipBaseline.None:
                    return BaselineOptions.None;
                case OffsetRelationshipBaseline.ThisFace:
                case OffsetRelationshipBaseline.OtherFace:
                    // Stored ThisFace and OtherFace are both resolved by comparing the baseline
                    // face with nomFace, so the result is relative to the face being viewed: a
                    // relationship stored as ThisFace whose baseline face is not nomFace yields
                    // OtherFace.
                    if (relationship.BaselineFace != nomFace)
                        return BaselineOptions.OtherFace;
                    return BaselineOptions.WhereThis;
                case OffsetRelationshipBaseline.MidSurface:
                    return BaselineOptions.Center;
                // Any baseline value not listed above falls back to None.
                default:
                    return BaselineOptions.None;
            }
        }
    }
}
